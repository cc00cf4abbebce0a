/*
 * Mobile login page. On first load it copies the returnurl value from the raw request URL into the
 * hidden field rurl. The login button checks the inputs and signs in through the person or company
 * account layer, depending on the radio choice. It then redirects to rurl when IsLocalReturnUrl
 * accepts it, and otherwise to that user type's mobile home. Validation errors and sign-in
 * failures are shown through a script window on UpdatePanel1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
namespace BrivaNor.M
{
    public partial class Login : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["returnurl"]))
                {
                    // The value is cut from the URL text, not taken from Request["returnurl"], so
                    // any &-pairs after it stay part of the address. The +10 skips the ten
                    // characters of "returnurl=". For example, "returnurl=%2Fm%2Fa%3Fx%3D1&y=2"
                    // becomes "/m/a?x=1&y=2".
                    string str = Request.Url.ToString();
                    rurl.Value = Server.UrlDecode(str.Substring(str.IndexOf("returnurl=", StringComparison.OrdinalIgnoreCase) + 10));
                }
            }
        }

        /// <summary>
        /// Both fields are trimmed, and an empty result stops before any sign-in call. Only the
        /// radio values "个人" and "企业" lead to a sign-in; any other selected value does nothing.
        /// </summary>
        protected void btn_login_click(object sender, EventArgs e)
        {
            string username = t_Username.Text.Trim();
            string pwd = t_Pwd.Text.Trim();
            if (username == "")
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel1, "请填写用户名");
                return;
            }
            if (pwd == "")
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel1, "请填写密码");
                return;
            }
            string userType = rb_user_type.SelectedValue;
            if (userType == "个人")
            {
                string msg = "";
                // On failure Signin fills msg, and that text is shown to the user.
                bool isLogsucc = BLL.Person.Account.Signin(username, pwd, true, out msg);
                if (isLogsucc)
                {
                    // When IsLocalReturnUrl rejects the stored address, the user goes to the
                    // person home. This includes an empty rurl on a login that had no returnurl.
                    if (!IsLocalReturnUrl(rurl.Value))
                    {
                        Response.Redirect("~/m/person/");
                    }
                    else
                    {
                        Response.Redirect(rurl.Value);
                    }
                }
                else
                {
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, msg);
                }
            }
            else if (userType == "企业")
            {
                string msg = "";
                bool isLogsucc = BLL.Company.Account.Signin(username, pwd, true, out msg);
                if (isLogsucc)
                {
                    if (!IsLocalReturnUrl(rurl.Value))
                    {
                        Response.Redirect("~/m/company/");
                    }
                    else
                    {
                        Response.Redirect(rurl.Value);
                    }
                }
                else
                {
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, msg);
                }
            }
        }

        private bool IsLocalReturnUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            // Protocol-relative and backslash-led forms are refused before parsing, because
            // browsers can read them as addresses on another host even though they parse as
            // relative.
            if (url.StartsWith("//") || url.StartsWith("\\") || url.StartsWith("/\\"))
            {
                return false;
            }
            Uri target;
            if (Uri.TryCreate(url, UriKind.Absolute, out target))
            {
                return (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)
                    && string.Equals(target.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
            }
            // Anything that did not parse as absolute is accepted if it forms a relative URI.
            return Uri.TryCreate(url, UriKind.Relative, out target);
        }
    }
}
