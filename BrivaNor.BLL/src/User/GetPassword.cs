/*
 * Sends password-recovery emails and resolves recovery codes back to a user. Each send first has
 * the data layer create a code for the user, builds a link to GetPwd.aspx (or the mobile /m/ page)
 * on the site root, fills the loaded email template's placeholders and sends it to the username,
 * which is used as the email address. Both senders read the site title and URL from the
 * application state.
 */
using System;
using BrivaNor.Model;
using Enums = BrivaNor.Model.User.Enums;
using System.Web;
using System.IO;
using BrivaNor.BLL.Email;
using System.Web.UI.WebControls;

namespace BrivaNor.BLL.User
{
    public class GetPassword
    {
        public static bool SendEmail(string username, Enums.UserType user_type, ref string msg)
        {
            string code = "";
            // The code is returned through the ref parameter and becomes the query string of the
            // link in the email.
            DAL.User.GetPassword.Create(username, user_type, ref code);
            string url = SiteRoot() + "/GetPwd.aspx?code=" + code;

            string email = username;
            string titlename = HttpContext.Current.Application["PageTitle"].ToString();
            string pageurl = HttpContext.Current.Application["PageUrl"].ToString();
            EmailConfig emailconfig = new EmailConfig();
            emailconfig.LoadXML();
            emailconfig.Title = "找回您在" + titlename + "的密码";
            // The body starts from the template field of the loaded config and each {…}
            // placeholder is replaced in turn; placeholders absent from the template are simply
            // left out.
            emailconfig.Body = emailconfig.Emailtext_email_getpassword;
            emailconfig.Body = emailconfig.Body.Replace("{User}", username);
            emailconfig.Body = emailconfig.Body.Replace("{url}", url);
            emailconfig.Body = emailconfig.Body.Replace("{time}", DateTime.Now.ToString());
            emailconfig.Body = emailconfig.Body.Replace("{PageName}", titlename);
            emailconfig.Body = emailconfig.Body.Replace("{PageUrl}", pageurl);
            // An empty string from sendEmail means success; msg is only written on failure, so on
            // success it keeps whatever the caller passed in.
            if (emailconfig.sendEmail(email) == "")
                return true;
            else
            {
                msg = "找回密码邮件发送失败";
                return false;
            }
        }
        /// <summary>
        /// Same flow as SendEmail, differing only in pointing the link at the /m/ recovery page.
        /// </summary>
        public static bool SendEmail4Mobile(string username, Enums.UserType user_type, ref string msg)
        {
            string code = "";
            DAL.User.GetPassword.Create(username, user_type, ref code);
            string url = SiteRoot() + "/m/GetPwd.aspx?code=" + code;

            string email = username;
            string titlename = HttpContext.Current.Application["PageTitle"].ToString();
            string pageurl = HttpContext.Current.Application["PageUrl"].ToString();
            EmailConfig emailconfig = new EmailConfig();
            emailconfig.LoadXML();
            emailconfig.Title = "找回您在" + titlename + "的密码";
            emailconfig.Body = emailconfig.Emailtext_email_getpassword;
            emailconfig.Body = emailconfig.Body.Replace("{User}", username);
            emailconfig.Body = emailconfig.Body.Replace("{url}", url);
            emailconfig.Body = emailconfig.Body.Replace("{time}", DateTime.Now.ToString());
            emailconfig.Body = emailconfig.Body.Replace("{PageName}", titlename);
            emailconfig.Body = emailconfig.Body.Replace("{PageUrl}", pageurl);
            if (emailconfig.sendEmail(email) == "")
                return true;
            else
            {
                msg = "找回密码邮件发送失败";
                return false;
            }
        }

        private static string SiteRoot()
        {
            string root = HttpContext.Current.Application["PageUrl"].ToString().Trim();
            if (root.IndexOf("://") < 0)
                root = "http://" + root;
            return new Uri(root).GetLeftPart(UriPartial.Authority);
        }

        static void Create(string username, Enums.UserType user_type, ref string code)
        {
            // The username is trimmed, run through FormatStr, then trimmed again before the code
            // is created.
            username = CommonFunction.Str.StrEncode.FormatStr(username.Trim()).Trim();
            DAL.User.GetPassword.Create(username, user_type, ref code);
        }
        /// <summary>
        /// Returns whether the code is recognised; on success the data layer fills the username and
        /// user type through the ref parameters.
        /// </summary>
        public static bool Get(string code, ref string username, ref Enums.UserType user_type)
        {
            code = CommonFunction.Str.StrEncode.FormatStr(code.Trim()).Trim();
            return DAL.User.GetPassword.Get(code, ref username, ref user_type);
        }
    }
}
