/*
 * Mobile page that lets the logged-in company account change its password. Page_Load requires a
 * login first; on the first load it shows the current username, or redirects to the mobile home
 * when no account row is found. The button handler passes the trimmed old and new passwords to
 * BLL.Company.Account.ChangePassword and shows the outcome in a popup inside UpdatePanel1.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.M.Company.Account
{
    public partial class Password : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin4Mobile();
            if (!Page.IsPostBack)
            {
                string username = BLL.Company.Account.GetCurrentUserUsername();
                System.Data.DataTable dr = BLL.Company.Account.GetAccountDetails(username);

                if (dr.Rows.Count > 0)
                {
                    string proction = dr.Rows[0]["question"].ToString();
                    this.l_username.Text = username;
                }
                else
                    Response.Redirect("~/m/");
            }
        }


        /// <summary>
        /// 确认修改密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_change_password_click(object sender, EventArgs e)
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();
            string old_password = this.t_old_passsword.Text.Trim();
            string new_password = this.t_new_passsword.Text.Trim();
            string error = "";

            // On failure ChangePassword fills error through the ref parameter, and that text is
            // appended after a line break in the failure popup.
            if (BLL.Company.Account.ChangePassword(username, new_password, old_password, ref error))
            {
                Js.AjaxJsWindows4Mobile(this.UpdatePanel1, "密码修改成功！");
                // The password boxes are cleared only after a successful change.
                this.t_old_passsword.Text = "";
                this.t_new_passsword.Text = "";
            }
            else
                Js.AjaxJsWindows4Mobile(this.UpdatePanel1, "密码修改失败！<br>" + error);
        }
    }
}
