/*
 * Loads SMTP settings from an XML file and five email templates from text files, exposes them as
 * properties, saves edited settings back, and sends HTML mail. Construction needs
 * HttpContext.Current, because the path fields are mapped in field initializers that run before
 * the constructor calls LoadXML and then LoadEmailText. Callers set Title and Body before calling
 * sendEmail or sendAllEmail. Both send methods use the loaded SMTP, POST, USER, PASS and SSL
 * values.
 */
using System;
using System.Xml;
using System.Net.Mail;
using System.Net;
using System.Text;
using System.Web;

namespace BrivaNor.BLL.Email
{
    public class EmailConfig
    {
        private string _SMTP;
        /// <summary>
        /// Holds the SMTP port as text; it is parsed with int.Parse on every send, so a non-numeric
        /// value makes that send fail.
        /// </summary>
        private string _POST;
        private string _USER;
        private string _PASS;
        /// <summary>
        /// Only "1" turns SSL on; any other value leaves it off.
        /// </summary>
        private string _SSL;
        private string _EmailTitle;
        private string _EmailBody;
        private string _Emailtext_regC;
        private string _Emailtext_regP;
        private string _Emailtext_CtoP;
        private string _Emailtext_PtoC;
        private string _Emailtext_email_getpassword;
        /// <summary>
        /// A single reader field reused for each template file in turn.
        /// </summary>
        System.IO.StreamReader sr;

        public string FILE { get { return _EmailFile; } }

        public string SMTP
        {
            get { return _SMTP; }
            set { _SMTP = value; }
        }
        public string POST
        {
            get { return _POST; }
            set { _POST = value; }
        }

        public string USER
        {
            get { return _USER; }
            set { _USER = value; }
        }

        public string PASS
        {
            get { return _PASS; }
            set { _PASS = value; }
        }
        public string SSL
        {
            get { return _SSL; }
            set { _SSL = value; }
        }
        public string Title
        {
            get { return _EmailTitle; }
            set { _EmailTitle = value; }
        }
        public string Body
        {
            get { return _EmailBody; }
            set { _EmailBody = value; }
        }
        public string Emailtext_C
        {
            get { return _Emailtext_regC; }
            set { _Emailtext_regC = value; }
        }
        public string Emailtext_P
        {
            get { return _Emailtext_regP; }
            set { _Emailtext_regP = value; }
        }
        public string Emailtext_CtoP
        {
            get { return _Emailtext_CtoP; }
            set { _Emailtext_CtoP = value; }
        }
        public string Emailtext_PtoC
        {
            get { return _Emailtext_PtoC; }
            set { _Emailtext_PtoC = value; }
        }
        public string Emailtext_email_getpassword
        {
            get { return _Emailtext_email_getpassword; }
            set { _Emailtext_email_getpassword = value; }
        }


        /// <summary>
        /// The config path is app-relative (~), while the template paths are site-root relative
        /// (/). Under a virtual directory they resolve against different roots.
        /// </summary>
        readonly string _EmailFile = HttpContext.Current.Server.MapPath("~/Config/Email.Config");
        readonly string sregC = HttpContext.Current.Server.MapPath("/HTML/Email/regC.txt");
        readonly string sregP = HttpContext.Current.Server.MapPath("/HTML/Email/regP.txt");
        readonly string sctop = HttpContext.Current.Server.MapPath("/HTML/Email/ctop.txt");
        readonly string sptoc = HttpContext.Current.Server.MapPath("/HTML/Email/ptoc.txt");
        readonly string email_getpassword = HttpContext.Current.Server.MapPath("/HTML/Email/email_getpassword.txt");
        XmlDocument xml = new XmlDocument();
        public EmailConfig()
        {
            LoadXML();
            LoadEmailText();
        }
        public void LoadXML()
        {
            xml.Load(_EmailFile);
            // Each node must exist; a missing one makes InnerText throw, and the constructor
            // fails.
            _SMTP = xml.SelectSingleNode("Email/SMTP").InnerText;
            _POST = xml.SelectSingleNode("Email/SMTP_POST").InnerText;
            _USER = xml.SelectSingleNode("Email/Email_User").InnerText;
            _PASS = xml.SelectSingleNode("Email/Email_Pwd").InnerText;
            _SSL = xml.SelectSingleNode("Email/SSL").InnerText;
        }

        /// <summary>
        /// 载入邮件文本
        /// </summary>
        public void LoadEmailText()
        {
            // Encoding.Default is the system's default code page, so the template files must be
            // saved in that encoding.
            sr = new System.IO.StreamReader(sregC, System.Text.Encoding.Default);
            _Emailtext_regC = sr.ReadToEnd();
            sr.Close();

            sr = new System.IO.StreamReader(sregP, System.Text.Encoding.Default);
            _Emailtext_regP = sr.ReadToEnd();
            sr.Close();

            sr = new System.IO.StreamReader(sctop, System.Text.Encoding.Default);
            _Emailtext_CtoP = sr.ReadToEnd();
            sr.Close();

            sr = new System.IO.StreamReader(sptoc, System.Text.Encoding.Default);
            _Emailtext_PtoC = sr.ReadToEnd();
            sr.Close();

            sr = new System.IO.StreamReader(email_getpassword, System.Text.Encoding.Default);
            _Emailtext_email_getpassword = sr.ReadToEnd();
            sr.Close();
        }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <returns></returns>
        public bool saveXML()
        {
            try
            {
                // The file is reloaded before the five values are written, so other content in it
                // is preserved. Any failure, including a missing node, returns false instead of
                // throwing.
                xml.Load(_EmailFile);
                xml.SelectSingleNode("Email/SMTP").InnerText = SMTP;
                xml.SelectSingleNode("Email/SMTP_POST").InnerText = POST;
                xml.SelectSingleNode("Email/Email_User").InnerText = USER;
                xml.SelectSingleNode("Email/Email_Pwd").InnerText = PASS;
                xml.SelectSingleNode("Email/SSL").InnerText = SSL;
                xml.Save(FILE);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="ToEmail">发往</param>
        /// <returns>返回值，出错提示</returns>
        public string sendEmail(string toEMail)
        {
            // Returns "" on success, or the exception message on any failure, including an invalid
            // port.
            try
            {
                using (SmtpClient client = new SmtpClient())
                {
                client.Host = SMTP;
                client.Port = int.Parse(POST);
                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                client.Credentials = new NetworkCredential(USER, PASS);//邮箱名和密码
                if (SSL == "1")
                {
                    client.EnableSsl = true;
                }
                else
                {
                    client.EnableSsl = false;
                }

                MailMessage mailmessage;
                // The sender address is the login user.
                using (mailmessage = new MailMessage(USER, toEMail))
                {
                mailmessage.Subject = Title;
                mailmessage.Body = Body;
                mailmessage.SubjectEncoding = Encoding.Default;//邮件标题编码
                mailmessage.IsBodyHtml = true;//是否是HTML邮件 
                // The timeout is 20000 ms, that is 20 seconds per send, and it is set before Send
                // so that it applies to this message.
                client.Timeout = 20000;
                client.Send(mailmessage);
                return "";
                }
                }
            }
            catch (Exception e) { return e.Message; }
        }

        /// <summary>
        /// 发送邮件(带空白分格)
        /// </summary>
        /// <param name="ToEmail">发往</param>
        /// <returns>返回值，出错提示</returns>
        public string sendAllEmail(string toEMail)
        {
            // The client setup is outside any try block, so an invalid port throws to the caller
            // instead of being reported in the returned string.
            using (SmtpClient client = new SmtpClient())
            {
            client.Host = SMTP;
            client.Port = int.Parse(POST);
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            client.Credentials = new NetworkCredential(USER, PASS);//邮箱名和密码
            if (SSL == "1")
            {
                client.EnableSsl = true;
            }
            else
            {
                client.EnableSsl = false;
            }

            string errors = "";
            foreach (var email in toEMail.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                try
                {
                    MailMessage mailmessage;
                    using (mailmessage = new MailMessage(USER, email))
                    {
                    mailmessage.Subject = Title;
                    mailmessage.Body = Body;
                    mailmessage.SubjectEncoding = Encoding.Default;//邮件标题编码
                    mailmessage.IsBodyHtml = true;//是否是HTML邮件 
                    client.Timeout = 20000;
                    client.Send(mailmessage);
                    }
                }
                catch (Exception e) { errors += email + ": " + e.Message + ";"; }
            }
            // An empty result means every recipient was sent without an exception.
            return errors;
            }
        }
    }
}
