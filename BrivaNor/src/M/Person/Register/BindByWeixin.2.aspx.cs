/*
 * Links an existing personal account to the WeChat login record named by the id query string. The
 * first load looks that record up and sends the visitor to the mobile login page if there is none.
 * On submit, the username and password are checked. When they match, the record is fetched again,
 * marked as a personal user with that username and saved. The user is then signed in and sent to
 * the person area.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Person;
using BrivaNor.Model.User.Enums;
using BrivaNor.BLL.WeiXin;
using BrivaNor.Model.Weixin;
using System.Web.Services;
using System.Data.OleDb;

namespace BrivaNor.M.Person.Register
{
    public partial class BindByWeixin : BrivaNor.M.Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                var user = BrivaNor.BLL.WeiXin.Login.Get(Request.QueryString["id"]);
                if (user == null)
                {
                    Response.Redirect("~/m/login.aspx");
                }
            }
        }

        protected void btn_login_click(object sender, EventArgs e)
        {
            string Pname = t_Username.Text.Trim();
            string Password = t_Pwd.Text.Trim();
            // Empty fields are checked in order, so only the first missing one is reported.
            if (Pname == "")
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请填写用户名");
                return;
            }
            else if (Password == "")
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请填写密码");
                return;
            }
            else
            {
                string result="";
                // CheckUserNameAndPassword writes its message into result through ref, and that
                // message is what the alert shows when the check fails.
                if(Account.CheckUserNameAndPassword(Pname, Password,ref result))
                {
                    var user = BrivaNor.BLL.WeiXin.Login.Get(Request.QueryString["id"]);
                    user.UserType = UserType.personal;
                    user.UserPname=Pname;
                    BrivaNor.BLL.WeiXin.Login.Update(user);
                    Account.SigninAndGoPage(Pname, "~/m/person/");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, result);
                }
            }
        }
    }
}
