/*
 * Lets a signed-in mobile user change their password. Page_Load runs the mobile login check on
 * every request and, on first load only, looks up the account for the current username, showing
 * the name or leaving for the mobile root if no row comes back. The button handler trims and
 * validates the three text boxes in a fixed order, then calls ChangePassword and reports every
 * outcome as a script popup raised through UpdatePanel1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL;
using BrivaNor.BLL.Web.EmailSend;
using BrivaNor.Model.Common;
using BrivaNor.Model.PersonCustom.MyAccountCertify.Enums;

namespace BrivaNor.M.Person.Account
{
    public partial class Password : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Called before the IsPostBack test, so the login check also guards the
            // password-change postback, not just the first view.
            BrivaNor.BLL.Person.Account.CheckLogin4Mobile();

            if (!Page.IsPostBack)
            {
                string un = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                System.Data.DataTable dt_user = BrivaNor.BLL.Person.Account.GetAccountDetails(un);
                // An empty result for the current username means there is no account to show, so
                // the user is sent to the mobile root instead of seeing a blank form.
                if (dt_user.Rows.Count > 0)
                {
                    string pwdq = dt_user.Rows[0]["question"].ToString();
                    l_username.Text = un;
                }
                else
                {
                    Response.Redirect("~/m/");
                }
            }
        }

        protected void btn_change_password_click(object sender, EventArgs e)
        {
            string un = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            string pwdq = "";
            // All three values are trimmed, so leading or trailing spaces are dropped before the
            // comparison and before ChangePassword sees them.
            string pwd_old = t_old_passsword.Text.Trim();
            string pwd1 = t_new_passsword.Text.Trim();
            string pwd2 = t_new_passsword2.Text.Trim();
            string result = "";
            // Only the first failing check is reported. An empty confirmation field is caught by
            // the mismatch test unless the new password is empty too.
            if (pwd_old == "")
            {
                BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1
                    , "请填写旧密码！");
            }
            else if (pwd1 == "")
            {
                BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1
                    , "请填写新密码！");
            }
            else if (pwd1 != pwd2)
            {
                BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1
                    , "两次填写密码不一致！");
            }
            else
            {
                // The question argument goes in as an empty string. ChangePassword fills result by
                // ref, and on failure that text follows a <br> in the popup.
                if (BrivaNor.BLL.Person.Account.ChangePassword(un, pwdq, pwd1,pwd_old, ref result))
                {
                    BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1
                        , "密码修改成功！");
                    // Only the old and first new password boxes are cleared after success.
                    t_old_passsword.Text = "";
                    t_new_passsword.Text = "";
                }
                else
                {
                    BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1
                        , "密码修改失败！<br>" + result);
                }
            }
        }
    }
}
