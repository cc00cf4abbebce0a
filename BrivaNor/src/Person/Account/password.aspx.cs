/*
 * Lets a logged-in person change their password. Page_Load requires a login on every request. On
 * the first request it also looks up the current user's account row and shows the username, or
 * leaves the page when no row exists. The save button passes the trimmed old and new passwords to
 * the account layer, with an empty email, and reports the outcome in a popup. On failure the popup
 * adds the text the account layer returned through its ref argument.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Person.Account
{
    public class Password : System.Web.UI.Page
    {
        protected Label l_username;
        protected TextBox t_old_passsword;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox t_new_passsword;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox t_new_passsword2;
        protected CompareValidator CompareValidator1;
        protected ImageButton btn_save;
        #region page event
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too, so the save handler is only reached by a logged-in user.
            BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                string userName = BLL.Person.Account.GetCurrentUserUsername();
                // The row is read only to confirm that an account exists for this name before the
                // form is shown.
                DataTable data = BLL.Person.Account.GetAccountDetails(userName);
                if (data.Rows.Count > 0)
                {
                    string question = data.Rows[0]["question"].ToString();
                    l_username.Text = userName;
                }
                else
                {
                    // With no account row for the current name, the user is sent to the site root
                    // instead of seeing an empty form.
                    Response.Redirect("~/");
                }
            }
        }
        #region 换密码
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            string userName = BLL.Person.Account.GetCurrentUserUsername();
            string userEmail = "";
            string newPwd = t_new_passsword.Text.Trim();
            string oldPwd = t_old_passsword.Text.Trim();
            // ChangePassword fills this through ref; the text is only shown when it returns false.
            string msg = "";
            if (BLL.Person.Account.ChangePassword(userName, userEmail, newPwd, oldPwd, ref msg))
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "密码修改成功！");
                // Only the old and new password boxes are cleared after a success.
                t_old_passsword.Text = "";
                t_new_passsword.Text = "";
                return;
            }
            BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "密码修改失败！<br>" + msg);
        }
        #endregion

        #endregion


      
    }
}
