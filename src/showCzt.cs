/*
 * Shows the cztQuestion text from tb_czt in lit1 for the row whose cztID is the id query value. A
 * missing or non-numeric id leaves lit1 unchanged.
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

public partial class showCzt : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Information.IsNumeric(Request.QueryString["id"]))
        {
            CMyDbCtrl dal1 = new CMyDbCtrl();
            lit1.Text = dal1.ExecuteScalar("select cztQuestion from tb_czt where cztID=" + Request.QueryString["id"]).ToString();
        }
    }
}
