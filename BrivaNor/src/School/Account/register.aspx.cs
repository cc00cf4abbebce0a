/*
 * Registers a new account whose username is an email. Page_Load also answers a username check:
 * when jsaction is present in the query string, it writes the result of IsUsernameExists for that
 * value and ends the response before rendering. On submit, the typed verification code must match
 * a cookie value and the username must be an email; only then is Register called, and a true
 * result redirects to the success page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace BrivaNor.School.Account
{
    public partial class Register : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //如果有传递检测用户名参数 验证用户名存在性
            if (!string.IsNullOrEmpty(Request.QueryString["jsaction"]))
            {
                Response.Write(BLL.School.Account.IsUsernameExists(Request.QueryString["jsaction"]));
                Response.End();
            }
        }
        /// <summary>
        /// 注册
        /// </summary>
        protected void btn_register_Click(object sender, ImageClickEventArgs e)
        {
            // The typed code is lowercased, so it matches only if the cookie value is also
            // lowercase.
            string inputCode = ucode.Text.ToLower();
            if (Request.Cookies["yzmCookiestr"] == null || inputCode != Request.Cookies["yzmCookiestr"]["ImgCode"].ToString())
            {
                l_vcode.Text = "验证码错误！";

            }
            else
            {
                string error = "";
                if (!BLL.CommonFunction.Str.RegexUtil.IsEmail(uname.Text.Trim()))
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows("email格式不正确！");
                }
                else
                { 
                    if (BLL.School.Account.Register(uname.Text.Trim(), pwd.Text.Trim(), ref error))
                    {
                        Response.Redirect("RegisterSuccessfully.aspx");
                    }
                    else
                    {
                        BLL.CommonFunction.WebPage.Js.JsWindows(error);
                    }
                }
            }
        }
    }
}
