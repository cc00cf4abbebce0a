/*
 * Shows the password-change page for a logged-in company account and applies the change. Page_Load
 * requires a login, marks the Account tab in the navigation, and on the first request shows the
 * current username. The page sends the user back to the site root when no account row is found.
 * The save button checks that the two new-password entries match before calling the account layer,
 * and reports the result in a script popup.
 */
using System;
using System.Data;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Company.Account
{
    public class Password : System.Web.UI.Page
    {
        protected UserControls.Nav Nav2;
        protected Menu Menu1;
        protected Label l_username;
        protected TextBox t_old_passsword;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox t_new_passsword;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox t_new_passsword2;
        protected CompareValidator CompareValidator1;
        protected ImageButton btn_save;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so the login check also guards the save
            // handler.
            BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = UserControls.NavItem.Account;
            if (!this.Page.IsPostBack)
            {
                string UserName = BLL.Company.Account.GetCurrentUserUsername();
                DataTable dt = BLL.Company.Account.GetAccountDetails(UserName);
                // An empty result means the current username has no account record, so the page
                // leaves instead of showing a blank form.
                if (dt.Rows.Count > 0)
                {
                    string question = dt.Rows[0]["question"].ToString();
                    l_username.Text = UserName;
                }
                else
                {
                    Response.Redirect("~/");
                }
            }
        }
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            string UserName = BLL.Company.Account.GetCurrentUserUsername();
            // All three inputs are trimmed, so spaces at either end are never part of a stored
            // password.
            string old_passsword = t_old_passsword.Text.Trim();
            string new_passsword = t_new_passsword.Text.Trim();
            string new_passsword2 = t_new_passsword2.Text.Trim();
            string msg = "";
            // This comparison repeats the page's CompareValidator on the server, so a mismatch is
            // caught even if client-side checks did not run.
            if (new_passsword2 == new_passsword)
            {
                // msg is passed by ref so the account layer can return a reason, which is added to
                // the failure popup after a line break.
                if (BLL.Company.Account.ChangePassword(UserName, new_passsword, old_passsword, ref msg))
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "密码修改成功！");
                    // After success only the old and new password boxes are emptied.
                    t_old_passsword.Text = "";
                    t_new_passsword.Text = "";
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "密码修改失败！<br>" + msg);
                }
            }
            else
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "两次密码不一样啊！");
            }
        }
    }
}
