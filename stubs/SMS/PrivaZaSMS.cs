// Stand-in for SMS.PrivaZaSMS of the SMS library, which can't be had: sends a text to a mobile number.
// It reaches no gateway: each message is appended as one line "yyyy-MM-dd HH:mm:ss<TAB>number<TAB>text" to the
// site's ~/App_Data/sms.txt, the file the site's verification-code sender (BrivaNor.Code.SMS) writes too.
using System;
using System.IO;
using System.Text;
using System.Web.Hosting;

namespace SMS
{
    public class PrivaZaSMS
    {
        /// <summary>
        /// 发送短信：记入 ~/App_Data/sms.txt
        /// </summary>
        public void PrivaZa_MT(string mobile, string text)
        {
            string file = HostingEnvironment.MapPath("~/App_Data/sms.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + mobile + "\t" + text.Replace("\r", " ").Replace("\n", " ") + "\r\n", new UTF8Encoding(false));
        }
    }
}
