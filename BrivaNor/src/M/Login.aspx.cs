/*
 * Signs a job seeker or a company in from the mobile login form, then redirects to the requested
 * page or the account home. On the first GET the return URL is cut from the raw request URL and
 * kept in a hidden field, so it survives the update panel's partial postback. IsLocalReturnUrl
 * decides whether that value may be used for the redirect.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.User;

namespace BrivaNor.M
{
    public class Login : Class1
    {
        protected UpdatePanel UpdatePanel1;
        protected RadioButtonList rb_user_type;
        protected TextBox t_Username;
        protected TextBox t_Pwd;
        protected UpdateProgress UpdateProgress1;
        protected Button btn_login;
        protected HiddenField rurl;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["returnurl"]))
                {
                    // Everything after the first "returnurl=" is taken, as typed, including any later
                    // query parameters. For example, ?returnurl=%2fm%2fperson%2f gives /m/person/.
                    var current = Request.Url.ToString();

                    rurl.Value = Server.UrlDecode(current.Substring(current.IndexOf("returnurl=", StringComparison.OrdinalIgnoreCase) + 10));

                }
            }



            
        }

        protected void btn_login_click(object sender, EventArgs e)
        {
            var username = t_Username.Text.Trim();

            var password = t_Pwd.Text.Trim();

            if (username == "")
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel1, "请填写用户名");
                return;
            }

            if (password == "")
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel1, "请填写密码");
                return;
            }

            var usertype = rb_user_type.SelectedValue;


            // Only the values 个人 and 企业 start a sign-in; any other selection ends without a
            // message.
            if (usertype == "个人")
            {
                //验证个人登陆
                var msg = "";
                // On failure, msg holds the text that is shown to the user.
                if (BrivaNor.BLL.Person.Account.Signin(username, password, true, ref msg))
                {
                    // Response.Redirect ends the response by default, so the return after it is
                    // not reached.
                    if (!IsLocalReturnUrl(rurl.Value))
                        Response.Redirect("~/m/person/");
                    else
                        Response.Redirect(rurl.Value);

                    return;
                }
                else
                {
                    Js.AjaxJsWindows4Mobile(UpdatePanel1,   msg);
                    return;
                }

            }

            else if (usertype == "企业")
            {
                //验证企业登陆
                var msg = "";
                if (BrivaNor.BLL.Company.Account.Signin(username, password, true, ref msg))
                {
                    if (!IsLocalReturnUrl(rurl.Value))
                        Response.Redirect("~/m/company/");
                    else
                        Response.Redirect(rurl.Value);

                    return;
                }
                else
                {
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, msg);
                    return;
                }

            }


        }

        /// <summary>
        /// Accepts app-relative ~/ paths and root-relative / paths, but not protocol-relative //
        /// forms. Absolute URLs pass only with http or https and the same host as this request. A
        /// backslash is always refused, and any other string passes only if it has no colon, so
        /// "person/" is accepted and "javascript:x" is not. Empty input returns false, and the
        /// caller then uses its default page.
        /// </summary>
        private bool IsLocalReturnUrl(string url)
        {
            if (string.IsNullOrEmpty(url) || url.Contains("\\"))
                return false;

            if (url.StartsWith("~/"))
                return true;

            if (url.StartsWith("/"))
                return !url.StartsWith("//");

            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                    && string.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
            }

            return !url.Contains(":");
        }
    }
}
