/*
 * Lets a signed-in user change their password. The first load shows the current username, or sends
 * the user to the site root when no account row is found. The save button checks that the two new
 * entries match, then hands the old and new passwords to the account layer. Every result, success
 * or failure, is reported in a script popup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.Person;

using BrivaNor.BLL.CommonFunction.Safe.DataValid;
using BrivaNor.BLL.CommonFunction.Safe;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Person.Account
{
    public partial class Password : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Called before the username is read, and it runs on postbacks as well as on the first
            // load.
            BrivaNor.BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                string userPname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                DataTable dt = BrivaNor.BLL.Person.Account.GetAccountDetails(userPname);

                if (dt.Rows.Count > 0)
                {
                    string q = dt.Rows[0]["question"].ToString();

                    l_username.Text = userPname;
                }
                else
                {
                    // An empty result means no account row exists for the current username, so the
                    // form is never shown.
                    Response.Redirect("~/");
                }

            }
        }

        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            String userPname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();

            String question = "";
            String old_password = t_old_passsword.Text.Trim();
            String newpassword = t_new_passsword.Text.Trim();
            String newrpassword = t_new_passsword2.Text.Trim();

            string err = "";

            // All three entries are trimmed first, so two new passwords that differ only in outer
            // spaces count as equal.
            if (newrpassword == newpassword)
            {
                // The security question is passed as an empty string. On failure, err carries the
                // reason that is appended to the popup.
                if (BrivaNor.BLL.Person.Account.ChangePassword(userPname, question, newpassword, old_password, out err))
                {
                    Js.RichJsWindows(this, "密码修改成功！");

                    t_old_passsword.Text = "";
                    t_new_passsword.Text = "";
                }
                else
                {
                    Js.RichJsWindows(this, "密码修改失败！<br>" + err);

                }
            }
            else
            {
                Js.RichJsWindows(this, "两次密码不一样啊！");
            }
        }
    }
}
