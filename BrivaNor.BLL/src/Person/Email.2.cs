/*
 * Builds and sends two kinds of notice mail to person users. Each method fills a new EmailConfig's
 * Title, takes one of its body templates, replaces the {…} placeholders with the arguments and the
 * current local time, sets Body, and reports success when sendEmail returns a non-empty string.
 */
using System;
using System.Web;

using BrivaNor.BLL.Email;

namespace BrivaNor.BLL.Person
{
    /// <summary>
    /// 类,负责个人用户相关邮件发送。
    /// </summary>
    public class Email
    {
        /// <summary>
        /// 个人注册成功，发送邮件信息
        /// </summary>
        /// <param name="_userName">用户名</param>
        /// <param name="_logName">登录名</param>
        /// <param name="_pwd">登录密码</param>
        /// <param name="_PageName">网站名称</param>
        /// <param name="_PageUrl">站点网址</param>
        /// <param name="_send">邮件接受人</param>
        /// <returns></returns>
        static public bool Reg_SendEmail(string _userName, string _logName, string _pwd, object _PageName, object _PageUrl, string _send)
        {
            EmailConfig EmailNotice = new EmailConfig();
            // The title joins _PageName through its ToString, but the body below casts it to
            // string, so a non-string value throws InvalidCastException at the cast.
            EmailNotice.Title = _userName + "您好，欢迎您在" + _PageName + "的账号信息。";

            string body = EmailNotice.Emailtext_P;
            body = body.Replace("{PageName}", (string)_PageName);
            body = body.Replace("{PageUrl}", (string)_PageUrl);
            body = body.Replace("{User}", _logName);
            body = body.Replace("{Pass}", _pwd);
            // The timestamp is the server's local time in the current culture's default format.
            body = body.Replace("{time}", DateTime.Now.ToString());

            EmailNotice.Body = body;

            // The string from sendEmail is only tested for emptiness, so any non-empty value
            // counts as sent.
            if (!string.IsNullOrEmpty(EmailNotice.sendEmail(_send)))
            {
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// 企业关注个人，通知个人。
        /// </summary>
        /// <param name="_pname"></param>
        /// <param name="_zpzw"></param>
        /// <param name="_Pagetitle"></param>
        /// <param name="_Pageurl"></param>
        /// <param name="_send"></param>
        /// <returns></returns>
        static public bool Send_PersonEmail(string _pname, string _zpzw, string _Pagetitle, string _Pageurl, string _send)
        {
            // Loads the config from its XML before the Emailtext_CtoP template is read.
            EmailConfig EmailNotice = new EmailConfig();
            //初始化数据对像类
            EmailNotice.LoadXML();

            //标题
            EmailNotice.Title = _pname + "您好，您的求职意向有企业感兴趣，快来看看吧。";

            //模板
            string eBody = EmailNotice.Emailtext_CtoP;
            //替换网站名称
            eBody = eBody.Replace("{User}", _pname);

            // These arguments are already strings, so no cast is needed; a null value removes its
            // placeholder, because string.Replace drops matches when the replacement is null.
            eBody = eBody.Replace("{PageName}", _Pagetitle);
            eBody = eBody.Replace("{PageUrl}", _Pageurl);
            eBody = eBody.Replace("{zw}", _zpzw);
            //email发送时间
            eBody = eBody.Replace("{time}", DateTime.Now.ToString());

            EmailNotice.Body = eBody;

            if (!string.IsNullOrEmpty(EmailNotice.sendEmail(_send)))
            {
                return true;
            }
            else
                return false;
        }
    }
}
