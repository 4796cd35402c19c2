using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

// Runs the pages' SQL on the site's SQLite database (web.config, connection string "db").
public class CMyDbCtrl
{
    // The pages' SQL is of the Access kind: a leading "select top n ..." becomes SQLite's "... limit n".
    SqliteCommand Command(string sql)
    {
        SqliteConnection cn = new SqliteConnection(ConfigurationManager.ConnectionStrings["db"].ConnectionString);
        cn.Open();
        return new SqliteCommand(Regex.Replace(sql, @"^\s*select\s+top\s+(\d+)\s+(.*)$", "select $2 limit $1", RegexOptions.IgnoreCase | RegexOptions.Singleline), cn);
    }

    public DataTable getDataTable(string sql)
    {
        DataTable dt = new DataTable();
        using (SqliteCommand cmd = Command(sql))
        using (cmd.Connection)
            new SqliteDataAdapter(cmd).Fill(dt);
        return dt;
    }

    public object ExecuteScalar(string sql)
    {
        using (SqliteCommand cmd = Command(sql))
        using (cmd.Connection)
            return cmd.ExecuteScalar();
    }

    public int ExecuteNonQuery(string sql)
    {
        using (SqliteCommand cmd = Command(sql))
        using (cmd.Connection)
            return cmd.ExecuteNonQuery();
    }
}
