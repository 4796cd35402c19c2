using System;
using System.Web;

// Small helpers that the pages share.
public class CMyFs
{
    // Makes text safe inside a quoted SQL literal.
    public static string chgString(string s)
    {
        return s.Replace("'", "''");
    }

    public static string getClientIP()
    {
        return HttpContext.Current.Request.UserHostAddress;
    }

    public static string ToStr(object o)
    {
        return o == null || o is DBNull ? "" : o.ToString();
    }
}
