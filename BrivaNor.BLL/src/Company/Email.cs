/*
 * Builds and sends the registration email for a company user. The EmailConfig template Emailtext_C
 * has its {PageName}, {PageUrl}, {User}, {Pass} and {time} placeholders filled in, and the method
 * returns true when sendEmail returns null or an empty string.
 */
using System;
using BrivaNor.BLL.Email;

namespace BrivaNor.BLL.Company
{
    /// <summary>
    /// 邮件类 业务层（企业用户）
    /// </summary>
    public class Email
    {
        /// <summary>
        /// 企业用户注册信息邮件发送
        /// </summary>
        /// <param name="_userName">企业名称</param>
        /// <param name="_logName">注册名</param>
        /// <param name="_pwd">密码</param>
        /// <param name="_PageName">网站名称</param>
        /// <param name="_PageUrl">网站url</param>
        /// <param name="_send">发送邮箱</param>
        public static bool Reg_SendEmail(String _userName, string _logName, string _pwd, Object _PageName, Object _PageUrl, string _send)
        {
            EmailConfig em = new EmailConfig();

            em.Title = _userName + "您好，欢迎您在" + _PageName + "的账号信息。";
            string etext = em.Emailtext_C;
            // The object arguments are cast, not converted, so anything other than a string or
            // null throws InvalidCastException here, even though the title line above accepts any
            // object.
            etext = etext.Replace("{PageName}", (String)_PageName);
            etext = etext.Replace("{PageUrl}", (String)_PageUrl);
            etext = etext.Replace("{User}", _logName);
            etext = etext.Replace("{Pass}", _pwd);
            etext = etext.Replace("{time}", DateTime.Now.ToString());
            em.Body = etext;

            return String.IsNullOrEmpty(em.sendEmail(_send));
        }
    }
}
