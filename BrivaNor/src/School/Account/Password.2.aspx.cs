/*
 * Changes the logged-in school account's password. On the first request, the page shows the
 * username. The click handler passes the username and the trimmed old, new and confirmation
 * passwords to Account.UpdatePassword, which returns a success flag and a message through an out
 * parameter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.School;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.School.Account
{
    public class Password : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected LeftMenu LeftMenu1;
        protected System.Web.UI.WebControls.Label l_username;
        protected System.Web.UI.WebControls.TextBox t_oldPwd;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.TextBox t_newPwd;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.TextBox t_newPwd2;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected System.Web.UI.WebControls.LinkButton btn_submit;

        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.School.Account.CheckLogin();

            if (!this.Page.IsPostBack)
            {
                FillData();
            }
        }
         //====================================实现方法 开始====================

        /// <summary>
        /// 页面数据初始化
        /// </summary>
        private void FillData()
        {
            // Only displayed here; the click handler reads the username again instead of using
            // this label.
            string slname = BrivaNor.BLL.School.Account.GetCurrentUserUsername();
            l_username.Text = slname;
        }

        //====================================实现方法 结束====================
        protected void btn_submit_Click(object sender, EventArgs e)
        {
       

            // Receives UpdatePassword's out message, which is shown only when it returns false.
            string Message = "";

            string slname = BrivaNor.BLL.School.Account.GetCurrentUserUsername();
            // All three passwords are trimmed, so leading and trailing spaces are dropped before
            // they reach UpdatePassword.
            if (BrivaNor.BLL.School.Account.UpdatePassword(slname, t_oldPwd.Text.Trim(), t_newPwd.Text.Trim(), t_newPwd2.Text.Trim(), out Message))
            {
                Js.RichJsWindows(this, "密码已经修改！");
            }
            else
            {
                Js.RichJsWindows(this, Message);
            }
        }
    }
}
