/*
 * Displays the photo path, exam number and name that the login page stored in Session, without
 * checking that those entries exist.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.VisualBasic.CompilerServices;

public partial class showPhoto : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        imgStu.ImageUrl = Conversions.ToString(Session["stuPhoto"]);
        labStuNo.Text = Conversions.ToString(Session["stuKsNo"]);
        labStuName.Text = Conversions.ToString(Session["stuName"]);
    }
}
