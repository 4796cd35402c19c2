#!/usr/bin/env bash
# Drives the real site (start.sh: nginx and Mono) over HTTP on loopback, on a fresh database made from
# schema.sql and data.sql; the last line says "N passed, N failed".
cd "$(dirname "$0")/.."
t=$(mktemp -d) pass=0 fail=0 u=http://127.0.0.1:${TEST_PORT:=18080}
cp -r src "$t/site" && rm -f "$t/site/App_Data/ks.db"
cat src/App_Data/schema.sql tests/data.sql | sqlite3 "$t/site/App_Data/ks.db"
PORT=$TEST_PORT SITE="$t/site" ./start.sh > "$t/log" 2>&1 & pid=$!
for i in $(seq 60); do curl -sfo /dev/null $u/default.aspx && break; sleep 1; done

db() { sqlite3 "$t/site/App_Data/ks.db" "$1"; }
get() { curl -s -i -b "$t/jar" -c "$t/jar" "$u/$1" > "$t/out"; }
has() { grep -qF "$1" "$t/out"; }
check() { if eval "$2"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
# post PAGE BUTTON [NAME=VALUE...]: posts PAGE back as a click on its image button BUTTON
post() {
    local page=$1 btn=$2 f args=(); shift 2
    get "$page"
    for f in __VIEWSTATE __EVENTVALIDATION; do args+=(--data-urlencode "$f=$(sed -n "s/.*id=\"$f\" value=\"\([^\"]*\)\".*/\1/p" "$t/out")"); done
    for f in "$@"; do args+=(--data-urlencode "$f"); done
    curl -s -i -b "$t/jar" -c "$t/jar" "${args[@]}" -d "$btn.x=1" -d "$btn.y=1" "$u/$page" > "$t/out"
}
login() { rm -f "$t/jar"; post default.aspx ibtnLg "txtStuNo=$1" "txtStuName=$2" hidCName=pc1; }

login 1001 张三
check "login goes on to confirm.aspx" 'has "Location: /confirm.aspx"'
check "login is recorded, no IP bound" '[ "$(db "select loginIP, loginHost, lockIP is null from tb_ksCcToStu where stuID = 1")" = "127.0.0.1|pc1|1" ]'
get confirm.aspx
check "confirm.aspx shows the card, leads to wait.aspx" 'has "src=\"showPhoto.aspx\"" && has "href=\"wait.aspx\""'
get showPhoto.aspx
check "showPhoto.aspx without a photo" 'has ">1001<" && has ">张三<" && has "src=\"images/nophoto.jpg\""'
get wait.aspx
check "wait.aspx shows start and instructions" 'has "开考时间：09:00:00" && has "\"01-02-2030 09:00:00\"" && has "第一条<br/>第二条"'
post wait.aspx ibtnStart
check "start goes on to main.aspx" 'has "Location: /main.aspx"'
rm -f "$t/jar"; get wait.aspx
check "wait.aspx without a login goes to default.aspx" 'has "Location: /default.aspx"'

get "showCzt.aspx?id=1"
check "showCzt.aspx shows the question" 'has "<body><p>打开 <b>a.doc</b></p></body>"'
get "showCzt.aspx?id=1%20or%201=1"
check "showCzt.aspx shows none for an id that is no number" 'has "<body></body>"'

db "update tb_option set isAutoBindIP = true"
login 1002 李四
check "isAutoBindIP binds the login IP" '[ "$(db "select lockIP from tb_ksCcToStu where stuID = 2")" = 127.0.0.1 ]'
get showPhoto.aspx
check "showPhoto.aspx with a photo" 'has "src=\"upload/stuPhotos/li.jpg\""'

refused() { login "$1" "$2"; want="<script type=\"text/javascript\">alert('$3"; check "refused $1 $2: $3" 'has "$want" && ! has Location:'; }
refused "" 张三 请填写好准考证号
refused 1001 "" 请填写好考生姓名
refused 1001 李四 输入的准考号码错误
refused 1003 王五 对不起，您在之前已经交卷完毕
refused 1004 赵六 "对不起，本台机器IP为127.0.0.1，该考生不能在本台机器登录，请到IP为192.0.2.9的机器登录"
db "update tb_ksCc set isActive = false"
refused 1001 张三 当前没有科目开考

kill $pid; wait $pid
rm -rf "$t"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
