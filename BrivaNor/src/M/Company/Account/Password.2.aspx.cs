/*
 * Lets a logged-in mobile company user change the password. On first load it shows the current
 * username, or redirects to the mobile home when no account row is found. The button handler
 * passes the old and new passwords to the account layer and reports the outcome in a popup raised
 * through UpdatePanel1.
 */
using BrivaNor.BLL.CommonFunction.WebPage;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;

namespace BrivaNor.M.Company.Account
{
    /// <summary>
    /// Password继承Page基类
    /// </summary>
    [Serializable]
    public partial class Password : Class1
    {
        #region 事件

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, before any account data is read.
            BrivaNor.BLL.Company.Account.CheckLogin4Mobile();
            if (!Page.IsPostBack)
            {
                string UserName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                DataTable dt = BrivaNor.BLL.Company.Account.GetAccountDetails(UserName);
                // Only the username label is filled from the row. An empty table means there is no
                // account to edit.
                if (dt.Rows.Count > 0)//获取到数据
                {
                    string question = dt.Rows[0]["question"].ToString();

                    l_username.Text = UserName;
                }
                else//无数据
                {
                    Response.Redirect("~/m/");
                }
            }
        }

        protected void btn_change_password_click(object sender, EventArgs e)
        {
            string username = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            string oldpassword = t_old_passsword.Text.Trim();
            string newpassword = t_new_passsword.Text.Trim();
            string errinfo = "";

            // Arguments are passed new password before old. On failure errinfo carries the reason,
            // which is appended after a line break in the popup.
            if (BrivaNor.BLL.Company.Account.ChangePassword(username, newpassword, oldpassword, ref errinfo))
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel1, "密码修改成功！");
                // The boxes are cleared only on success, so a failed attempt leaves the typed
                // values in place.
                t_old_passsword.Text = "";
                t_new_passsword.Text = "";
            }
            else
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel1, "密码修改失败！<br>" + errinfo);
            }
        }
        #endregion

    }
}
