/*
 * Shows the logged-in username and changes that user's password. The submit handler passes the
 * trimmed old, new and confirmation values to BLL.School.Account.UpdatePassword. That call reports
 * failure by returning false and filling the ref error text, and either outcome is shown in a
 * script alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.School.Account
{
    public partial class Password : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.School.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                FillData();
            }
        }

        #region 填充数据
        private void FillData()
        {
            string Username = BLL.School.Account.GetCurrentUserUsername();
            l_username.Text = Username;
        }
        #endregion

        protected void btn_submit_Click(object sender, EventArgs e)
        {
            string error = "";
            // The inputs are trimmed, so leading or trailing spaces in a password are dropped
            // before they reach UpdatePassword.
            if (BLL.School.Account.UpdatePassword(BLL.School.Account.GetCurrentUserUsername(), t_oldPwd.Text.Trim(), t_newPwd.Text.Trim(), t_newPwd2.Text.Trim(), ref error))
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "密码已经修改！");
            }
            else
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, error);
            }
        }
    }
}
