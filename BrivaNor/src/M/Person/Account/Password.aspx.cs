/*
 * Lets the logged-in person account change its password from a mobile page. Page_Load first runs
 * the login check. On the first request it looks up the current username's account details and
 * shows the username, or redirects to the mobile root when no row comes back. The button handler
 * checks the three text boxes in a fixed order, calls ChangePassword, and reports the outcome in
 * an AJAX popup tied to UpdatePanel1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.M.Person.Account
{
    public class Password : Class1
    {
        protected System.Web.UI.WebControls.Panel p_step1;
        protected System.Web.UI.WebControls.Label l_username;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.TextBox t_old_passsword;
        protected System.Web.UI.WebControls.TextBox t_new_passsword;
        protected System.Web.UI.WebControls.TextBox t_new_passsword2;
        protected System.Web.UI.UpdateProgress UpdateProgress2;
        protected System.Web.UI.WebControls.Button btn_change_password;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs on every request, including the button's postback, before the
            // page does anything else.
            BLL.Person.Account.CheckLogin4Mobile();
            // The account lookup and label fill happen only on the first load, not when the change
            // button posts back.
            if (!Page.IsPostBack)
            {
                string username = BLL.Person.Account.GetCurrentUserUsername();
                DataTable dt = BLL.Person.Account.GetAccountDetails(username);
                // An empty result means there is no account row for this username, so the page
                // redirects away instead of rendering the form.
                if (dt.Rows.Count > 0)
                {
                    string question = dt.Rows[0]["question"].ToString();
                    this.l_username.Text = username;
                }
                else
                {
                    Response.Redirect("~/m/");
                    return;
                }
            }
        }

        /// <summary>
        /// The checks stop at the first failure: an empty old password, then an empty new password,
        /// then two new entries that differ. Each text is trimmed first, so input made only of
        /// spaces counts as empty.
        /// </summary>
        protected void btn_change_password_click(object sender, EventArgs e)
        {
            string username = BLL.Person.Account.GetCurrentUserUsername();
            string old_password = "";
            string new_password = this.t_new_passsword.Text.Trim();
            string new_password2 = this.t_new_passsword2.Text.Trim();
            string error_msg = "";
            if (t_old_passsword.Text.Trim() == "")
            {
                BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "请填写旧密码！");
                return;
            }
            if (t_new_passsword.Text.Trim() == "")
            {
                BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "请填写新密码！");
                return;
            }
            // The comparison uses the trimmed values, so two entries that differ only in leading
            // or trailing spaces still match.
            if (new_password != new_password2)
            {
                BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "两次填写密码不一致！");
                return;
            }
            // The typed old password goes in as the fourth argument. error_msg is passed by
            // reference, and whatever it holds after the call is added to the failure popup after
            // a line break.
            if (BLL.Person.Account.ChangePassword(username, old_password, new_password, this.t_old_passsword.Text.Trim(), ref error_msg))
            {
                BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "密码修改成功！");
                // On success only the old-password box and the first new-password box are cleared.
                this.t_old_passsword.Text = "";
                this.t_new_passsword.Text = "";
            }
            else
            {
                BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "密码修改失败！<br>" + error_msg);
            }
        }
    }
}
