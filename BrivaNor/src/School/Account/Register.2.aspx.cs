/*
 * Registration page for school accounts, which also serves a username-exists check. When the query
 * string carries jsaction, Page_Load writes IsUsernameExists for that value and ends the response,
 * so the page itself never renders. The register button checks the captcha against the
 * yzmCookiestr cookie and requires an email-shaped username. It then calls Account.Register,
 * redirecting to RegisterSuccessfully.aspx on success and showing the returned message otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.School;

using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.School.Account
{
    public class Register : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected System.Web.UI.WebControls.TextBox uname;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox pwd;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox pwd1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected System.Web.UI.WebControls.TextBox ucode;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.Label l_vcode;
        protected System.Web.UI.WebControls.ImageButton btn_register;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["jsaction"]))
            {
                // Writes only the result of IsUsernameExists for the jsaction value as the
                // response body.
                Response.Write(BrivaNor.BLL.School.Account.IsUsernameExists(Request.QueryString["jsaction"]));
                // Response.End stops processing here, so no click handler or page markup follows.
                Response.End();
            }
        }
        protected void btn_register_Click(object sender, ImageClickEventArgs e)
        {
            // The input is lower-cased, for example "AbC1" becomes "abc1", while the cookie value
            // is compared as stored; the stored code must already be lower case to match.
            string code = ucode.Text.ToLower();
            // The null check comes first, so the cookie is only indexed when it exists.
            if (Request.Cookies["yzmCookiestr"] == null || code !=Request.Cookies["yzmCookiestr"]["ImgCode"].ToString())
            {
                l_vcode.Text = "验证码错误！";
            
            }
            else
            {
                string Message = "";
                string Username=uname.Text.Trim();
                // The trimmed username must pass RegexUtil.IsEmail before Register is called.
                if (BrivaNor.BLL.CommonFunction.Str.RegexUtil.IsEmail(Username))
                {
                    if (BrivaNor.BLL.School.Account.Register(uname.Text.Trim(), pwd.Text.Trim(), out Message))
                    {
                        // Redirect ends the response on success.
                        Response.Redirect("RegisterSuccessfully.aspx");
                    
                    }
                    else
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows(Message);
                    }
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("email格式不正确！");
                }
            
            }
 

        }



    }
}
