#!/usr/bin/env bash
# Starts the site in the foreground on http://127.0.0.1:$PORT/ (default 8080): nginx in front of
# Mono's FastCGI server, both on loopback; SITE names the web root (default src/). Ctrl-C stops both.
cd "$(dirname "$0")"
PORT=${PORT:-8080} site=$(realpath "${SITE:-src}") run=$(mktemp -d)
[ -f "$site/App_Data/ks.db" ] || sqlite3 "$site/App_Data/ks.db" < "$site/App_Data/schema.sql" || exit 1
cat > "$run/nginx.conf" <<CONF
user root; daemon off; pid $run/nginx.pid; error_log stderr;
events {}
http {
  access_log off; client_body_temp_path $run; fastcgi_temp_path $run;
  server {
    listen 127.0.0.1:$PORT; root $site;
    location = / { rewrite ^ /default.aspx last; }
    location ^~ /App_Data/ { return 403; }
    location / { include /etc/nginx/fastcgi.conf; fastcgi_param PATH_INFO ""; fastcgi_pass unix:$run/fcgi.sock; }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=unix /filename="$run/fcgi.sock" & fcgi=$!
nginx -c "$run/nginx.conf" -p "$run" & web=$!
trap 'kill $fcgi $web 2>/dev/null; wait; rm -rf "$run"' EXIT
trap exit INT TERM
echo "site: http://127.0.0.1:$PORT/"
wait
