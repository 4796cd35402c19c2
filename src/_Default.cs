/*
 * Checks a student's login against the currently active exam session and, if it passes, sets up
 * their exam state. The button handler checks that both text boxes are filled, takes the first
 * active row of viw_ksCc, then looks for a matching row in viw_KsCcToStu. On success it fills
 * Session and the "stuInfo" cookie, records the login IP and host in tb_ksCcToStu, and redirects
 * to confirm.aspx. On every failure path it only sets jsInfo to an alert script and lets the page
 * render. Session must be filled before the cookie, because the cookie values are read back from
 * Session.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

public partial class _Default : System.Web.UI.Page
{
    /// <summary>
    /// Holds a JavaScript alert statement for the page to emit; it stays empty when there is
    /// nothing to report.
    /// </summary>
    public string jsInfo = "";

    protected void ibtnLg_Click(object sender, ImageClickEventArgs e)
    {
        if (txtStuNo.Text.Trim() == "")
        {
            jsInfo = "alert('请填写好准考证号！');";
        }
        else if (txtStuName.Text.Trim() == "")
        {
            jsInfo = "alert('请填写好考生姓名！');";
        }
        else
        {
            CMyDbCtrl dal1 = new CMyDbCtrl();
            // Only row 0 is used later, so if several rows have isActive true, the others are
            // ignored.
            DataTable dt = dal1.getDataTable("select * from viw_ksCc where isActive=true");
            if (dt.Rows.Count == 0)
            {
                jsInfo = "alert('当前没有科目开考！');";
            }
            else
            {
                // A match needs ksCcID, stuKsNo and stuName to all agree; both text values go
                // through CMyFs.chgString before being joined into the query.
                DataTable dt2 = dal1.getDataTable("select * from viw_KsCcToStu where ksCcID=" + dt.Rows[0]["ksCcID"] + " and stuKsNo='" + CMyFs.chgString(txtStuNo.Text) + "' and stuName='" + CMyFs.chgString(txtStuName.Text) + "'");
                if (dt2.Rows.Count > 0)
                {
                    // A student whose isFinished flag is true cannot enter the paper again.
                    if (Conversions.ToBoolean(dt2.Rows[0]["isFinished"]))
                    {
                        jsInfo = "alert('对不起，您在之前已经交卷完毕，不能再进入试卷！');";
                    }
                    else
                    {
                        string requestIP = CMyFs.getClientIP();
                        if (dt2.Rows[0]["LockIP"].ToString() != "" && dt2.Rows[0]["LockIP"].ToString() != requestIP)
                        {
                            jsInfo = "alert('对不起，本台机器IP为" + requestIP + "，该考生不能在本台机器登录，请到IP为" + dt2.Rows[0]["LockIP"] + "的机器登录！');";
                        }
                        else
                        {
                            Session["stuID"] = dt2.Rows[0]["stuID"];
                            Session["stuName"] = dt2.Rows[0]["stuName"];
                            Session["stuKsNo"] = dt2.Rows[0]["stuKsNo"];
                            // A missing or empty stuPhoto falls back to the default image;
                            // otherwise the file name is placed under the upload folder.
                            if (CMyFs.ToStr(dt2.Rows[0]["stuPhoto"]) == "")
                            {
                                Session["stuPhoto"] = "~/images/nophoto.jpg";
                            }
                            else
                            {
                                Session["stuPhoto"] = "~/upload/stuPhotos/" + dt2.Rows[0]["stuPhoto"];
                            }
                            Session["ksCcID"] = dt.Rows[0]["ksCcID"];
                            Session["ksjID"] = dt.Rows[0]["ksjID"];
                            Session["ksjName"] = dt.Rows[0]["ksjName"];
                            Session["ksCcName"] = dt.Rows[0]["ksCcName"];
                            Session["kcName"] = dt.Rows[0]["kcName"];
                            Session["beginTime"] = dt.Rows[0]["beginTime"];
                            Session["minutes"] = dt.Rows[0]["minutes"];
                            Session["ksjXz"] = dt.Rows[0]["ksjXz"];

                            // Expires is set in the past first, then the values are written, and
                            // Expires is set again below. The last assignment wins, so the cookie
                            // that is sent lasts one day.
                            Response.Cookies["stuInfo"].Expires = DateAndTime.Now.AddDays(-1);
                            // The key is spelled "stuiD" here, unlike the Session key, so readers
                            // of this cookie must use this exact spelling.
                            Response.Cookies["stuInfo"]["stuiD"] = Session["stuID"].ToString();
                            Response.Cookies["stuInfo"]["stuName"] = Session["stuName"].ToString();
                            Response.Cookies["stuInfo"]["stuKsNo"] = Session["stuKsNo"].ToString();
                            Response.Cookies["stuInfo"]["stuPhoto"] = Session["stuPhoto"].ToString();
                            Response.Cookies["stuInfo"]["ksCcID"] = Session["ksCcID"].ToString();
                            Response.Cookies["stuInfo"]["ksjID"] = Session["ksjID"].ToString();
                            Response.Cookies["stuInfo"]["ksjName"] = Session["ksjName"].ToString();
                            Response.Cookies["stuInfo"]["ksCcName"] = Session["ksCcName"].ToString();
                            Response.Cookies["stuInfo"]["kcName"] = Session["kcName"].ToString();
                            Response.Cookies["stuInfo"]["beginTime"] = Session["beginTime"].ToString();
                            Response.Cookies["stuInfo"]["minutes"] = Session["minutes"].ToString();
                            Response.Cookies["stuInfo"]["ksjXz"] = Session["ksjXz"].ToString();
                            Response.Cookies["stuInfo"].Expires = DateAndTime.Now.AddDays(1);

                            // Reads the first row of tb_option. When isAutoBindIP is true, lockIP
                            // is also set to this client, so later logins from another IP fail the
                            // check above.
                            if (Conversions.ToBoolean(dal1.ExecuteScalar("select top 1 isAutoBindIP from tb_option")))
                            {
                                dal1.ExecuteNonQuery("update tb_ksCcToStu set loginIP='" + CMyFs.getClientIP() + "',lockIP='" + CMyFs.getClientIP() + "',loginHost='" + CMyFs.chgString(hidCName.Value) + "' where stuID=" + Session["stuID"] + " and ksCcID=" + Session["ksCcID"]);
                            }
                            else
                            {
                                dal1.ExecuteNonQuery("update tb_ksCcToStu set loginIP='" + CMyFs.getClientIP() + "', loginHost='" + CMyFs.chgString(hidCName.Value) + "' where stuID=" + Session["stuID"] + " and ksCcID=" + Session["ksCcID"]);
                            }
                            // Redirect ends the response here, so jsInfo stays empty on success.
                            Response.Redirect("confirm.aspx");
                        }
                    }
                }
                else
                {
                    // Reached when no student row matches the number, the name and the active
                    // ksCcID.
                    jsInfo = "alert('输入的准考号码错误或该考生没有参加本次考试，请重新输入！');";
                }
            }
        }
    }
}
