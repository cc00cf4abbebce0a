/*
 * Creates a seeker account from the form after checking an image code against a cookie, then sends
 * the new user to the seeker home page. The code check comes first, so no account is attempted
 * with a wrong or absent code. Registration errors come back through a message string and show as
 * an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person;

namespace BrivaNor.M.Person.Register
{
    public class Default : Class1 // System.Web.UI.Page
    {
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox t_Username;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected TextBox T_Email;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox t_Pwd;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected CompareValidator CompareValidator2;
        protected TextBox t_Pwd2;
        protected Label l_vcode;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected TextBox ucode;
        protected Button btn_register;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.IsPostBack)
            {
                return;
            }
        }
        /// <summary>
        /// 注册
        /// </summary>
        protected void btn_register_Click1(object sender, EventArgs e)
        {
            //检查验证码
            string code = ucode.Text.ToLower();
            // The typed code is lowercased and must exactly equal the ImgCode value of the
            // yzmCookiestr cookie. A missing cookie counts as a wrong code, and the error goes
            // into l_vcode instead of an alert.
            if (Request.Cookies["yzmCookiestr"] == null
                || code != Request.Cookies["yzmCookiestr"]["ImgCode"].ToString())
            {
                this.l_vcode.Text = "验证码错误！";
                return;
            }

            // Register fills pError by reference when it returns false, and that text is what the
            // alert shows.
            string pError = "";
            //注册账户
            if (BrivaNor.BLL.Person.Account.Register(t_Username.Text.Trim(), t_Pwd.Text.Trim(), T_Email.Text.Trim(), ref pError, null, ""))
            {
                Response.Redirect("~/m/person/");

            }
            else
            {
                Js.JsWindows4Mobile(this, pError);
            }
        }
    }
}
