/*
 * Serves the waiting page before an exam starts. A request with no stuKsNo in Session goes back to
 * default.aspx; otherwise the page builds time strings for its markup and script and loads the
 * instructions text. The start button moves on to main.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

public partial class wait : System.Web.UI.Page
{
    public string jsInfo = "";
    public string fnowInfo = "";
    public string nowInfo = "";
    public string stInfo = "";
    public string fstInfo = "";
    public string ksSmInfo = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["stuKsNo"] == null)
        {
            // Redirect ends the response, so the Session reads below run only for logged-in
            // students.
            Response.Redirect("default.aspx");
        }
        // Uses month-day-year order with 24-hour time, the same pattern as fstInfo, so the two
        // strings can be compared on the page.
        fnowInfo = Strings.Format(DateAndTime.Now, "MM-dd-yyyy HH:mm:ss");
        stInfo = Strings.Format(Conversions.ToDate(Session["beginTime"]), "HH:mm:ss");
        fstInfo = Strings.Format(Conversions.ToDate(Session["beginTime"]), "MM-dd-yyyy HH:mm:ss");
        CMyDbCtrl dal1 = new CMyDbCtrl();
        // Turns Windows line breaks in the ksSm text into HTML breaks so that the lines show in
        // the browser.
        ksSmInfo = dal1.ExecuteScalar("select ksSm from tb_option").ToString().Replace("\r\n", "<br/>");

    }
    protected void ibtnStart_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("main.aspx");
    }
}
