/*
 * Builds and sends two notification emails through a new EmailConfig each time: one tells a person
 * that a company is interested in their job intention, and one sends a newly registered user their
 * account details. Each method sets Title in code, takes a body template from EmailConfig,
 * replaces placeholders such as {User}, {PageUrl} and {time}, stores the result in Body, and sends
 * it to one address.
 */
using System;
using BrivaNor.BLL.Email;

namespace BrivaNor.BLL.Person
{
    /// <summary>
    /// 邮件类 业务层
    /// </summary>
    public class Email
    {
        
        #region 邮件发送刷通方法
        #region 找公司求职信息通知 - 企业向个人发送信息 （已使用，请勿随意修改）
        /// <summary>
        /// 个人找公司，邮件发送方法
        /// </summary>
        /// <param name="_pname">个人名</param>
        /// <param name="_zpzw">职位名称</param>
        /// <param name="_Pagetitle">网站名称</param>
        /// <param name="_Pageurl">连接</param>
        /// <param name="_send">发给谁</param>
        public static Boolean Send_PersonEmail(String _pname,String _zpzw,String _Pagetitle,String _Pageurl,String _send)
        {
            EmailConfig em = new EmailConfig();
            em.LoadXML();
            
            // The subject line is built here from the person's name and is not read from the
            // template.
            em.Title = _pname + "您好，您的求职意向有企业感兴趣，快来看看吧。";
            string etext = em.Emailtext_CtoP;
            etext = etext.Replace("{User}", _pname);
            etext = etext.Replace("{PageName}", _Pagetitle);
            etext = etext.Replace("{PageUrl}", _Pageurl);
            etext = etext.Replace("{zw}", _zpzw);
            // {time} becomes the local current time in the current culture's default date format,
            // taken when the body is built.
            etext = etext.Replace("{time}", DateTime.Now.ToString());
            em.Body = etext;

            // Success is judged only by whether sendEmail returns a non-null, non-empty string,
            // and that string is then thrown away.
            if (!String.IsNullOrEmpty(em.sendEmail(_send)))
            {

                return true;
            }
            else
            {
                return false;
            }



        }
        #endregion

        #region 用户注册(企业，个人)信息邮件发送 
        /// <summary>
        /// 信息邮件发送
        /// </summary>
        /// <param name="_userName">用户名</param>
        /// <param name="_logName">注册名</param>
        /// <param name="_pwd">密码</param>
        /// <param name="_PageName">网站名称</param>
        /// <param name="_PageUrl">网站url</param>
        /// <param name="_send">发送邮箱</param>
        public static bool Reg_SendEmail(String _userName, string _logName, string _pwd, Object _PageName, Object _PageUrl,string _send)
        {
            EmailConfig em = new EmailConfig();

            // _PageName is concatenated as an object, so the title shows its ToString() text, and
            // a null value adds nothing.
            em.Title = _userName + "您好，欢迎您在" + _PageName + "的账号信息。";
            string etext = em.Emailtext_P;
            // These casts need _PageName and _PageUrl to be strings or null, and any other object
            // type throws InvalidCastException.
            etext = etext.Replace("{PageName}", (String)_PageName); 
            etext = etext.Replace("{PageUrl}", (String)_PageUrl);
            etext = etext.Replace("{User}", _logName);
            etext = etext.Replace("{Pass}", _pwd);
            etext = etext.Replace("{time}", DateTime.Now.ToString());
            em.Body = etext;

            if (!String.IsNullOrEmpty(em.sendEmail(_send)))
            {

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #endregion
    }
}
