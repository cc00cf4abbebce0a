/*
 * Page that lets a logged-in company account change its password. Page_Load requires a login and
 * marks the Account nav item. On first load it shows the username, or redirects to the site root
 * when no account row is found. The save handler passes the current username and both passwords to
 * the account BLL and shows the result.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Company.Account
{
    public partial class Password : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = UserControls.NavItem.Account;
            if (!Page.IsPostBack)
            {
                string username = BLL.Company.Account.GetCurrentUserUsername();
                System.Data.DataTable dt = BLL.Company.Account.GetAccountDetails(username);
                if (dt.Rows.Count>0)
                {
                    string emailremind = dt.Rows[0]["question"].ToString();
                    l_username.Text = username;

                }
                else
                {
                    Response.Redirect("~/");
                }
            }
        }

        protected void btn_save_Click1(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // IsValid reflects the page's validators, so input they reject never reaches
            // ChangePassword.
            if (!Page.IsValid)
            {
                return;
            }
            string cookie_username=BLL.Company.Account.GetCurrentUserUsername();
            string old_password = t_old_passsword.Text.Trim();
            string new_password = t_new_passsword.Text.Trim();
            string msg = "";

            // ChangePassword fills msg through ref; on failure it is shown after a line break, and
            // the boxes are cleared only on success.
            if (BLL.Company.Account.ChangePassword(cookie_username, new_password, old_password, ref msg))
            {
                Js.RichJsWindows(this, "密码修改成功！");
                t_old_passsword.Text = "";
                t_new_passsword.Text = "";
            }
            else {
                Js.RichJsWindows(this, "密码修改失败！<br>" + msg);
            }

        }
    }
}
