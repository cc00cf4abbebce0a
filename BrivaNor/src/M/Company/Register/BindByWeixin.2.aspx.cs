/*
 * Lets a visitor who arrives with a WeChat login record, named by the id query value, attach that
 * record to an existing company account. Page_Load redirects to the mobile login page when no
 * record matches the id. The login button checks the entered user name and password, writes the
 * company user type and user name onto the same record, and then calls Account.SigninAndGoPage
 * with the company home path.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.WeiXin;
using BrivaNor.BLL.Company;
using BrivaNor.Model.User.Enums;
using BrivaNor.Model.Weixin;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.M.Company.Register
{
    public partial class BindByWeixin : Class1
    {

        #region PAGE_LOAD
        protected void Page_Load(object sender, EventArgs e)
        {
            // The record is checked only on the first request, so postbacks reach the button
            // handler without this check.
            if (!IsPostBack)
            {
                Weixin_Login_Model weixinModel = Login.Get(Request.QueryString["id"]);
                if (weixinModel == null)
                {
                    Response.Redirect("~/m/login.aspx");
                }
            }
        }
        #endregion

        #region 登录
        protected void btn_login_click(object sender, EventArgs e)
        {
            string username = this.t_Username.Text.Trim();
            string password = this.t_Pwd.Text.Trim();


            if (username == "")
            {
                Js.JsWindows4Mobile(this, "请填写用户名");
                return;
            }

            if (password == "")
            {
                Js.JsWindows4Mobile(this, "请填写密码");
                return;
            }

            string msg = "";
            // Account.CheckUserNameAndPassword fills msg, and the page shows it unchanged when the
            // check fails.
            if (Account.CheckUserNameAndPassword(username, password, ref msg))
            {
                //绑定微信用户ID
                Weixin_Login_Model weixinModel = Login.Get(Request.QueryString["id"]);
                weixinModel.UserType = UserType.Company;
                weixinModel.UserPname = username;
                Login.Update(weixinModel);

                //页面跳转
                Account.SigninAndGoPage(username, "~/m/company/");
            }
            else
            {
                Js.JsWindows4Mobile(this, msg);
                return;
            }
        }
        #endregion
    }
}
