/*
 * Links an existing seeker account to the WeChat login record named by the "id" query value. On
 * first load the visitor is sent to the login page when no record matches. The login button checks
 * the name and password, writes the user type and username into the record, and only then signs
 * the user in and goes to the seeker home page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.M.Person.Register
{
    using Account = BrivaNor.BLL.Person.Account;
    public class BindByWeixin : Class1// System.Web.UI.Page
    {
        protected UpdatePanel UpdatePanel1;
        protected TextBox t_Username;
        protected TextBox t_Pwd;
        protected UpdateProgress UpdateProgress1;
        protected Button btn_login;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.IsPostBack == false)
            {
                Model.Weixin.Weixin_Login_Model model = BLL.WeiXin.Login.Get(this.Request.QueryString["id"]);
                if (model == null)
                {
                    this.Response.Redirect("~/m/login.aspx");
                }
            }
        }
        protected void btn_login_click(object sender, EventArgs e)
        {
            string name = this.t_Username.Text.Trim();
            string pwd = this.t_Pwd.Text.Trim();

            // Both fields are trimmed before these checks, so input of only spaces counts as
            // empty.
            if (name == "")
            {
                Js.JsWindows4Mobile(this, "请填写用户名");
                return;
            }

            if (pwd == "")
            {
                Js.JsWindows4Mobile(this, "请填写密码");
                return;
            }



            string pError = "";
            // pError is filled by reference when the check fails, and the alert shows it
            // unchanged.
            if (Account.CheckUserNameAndPassword(name, pwd, ref pError))
            {
                //保存关系
                Model.Weixin.Weixin_Login_Model model = BLL.WeiXin.Login.Get(this.Request.QueryString["id"]);
                if (model == null)
                {
                    this.Response.Redirect("~/m/login.aspx");
                    return;
                }
                model.UserType = Model.User.Enums.UserType.Person;
                model.UserPname = name;
                BLL.WeiXin.Login.Update(model);

                // Sign-in happens only after the link has been saved.
                Account.SigninAndGoPage(name, "~/m/person/");
            }
            else
            {
                Js.JsWindows4Mobile(this, pError);
            }
        }
    }
}
