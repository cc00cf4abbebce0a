/*
 * Creates a six-digit code and keeps it for ten minutes in the yzm cookie of the current response.
 * It then appends a line describing the send to ~/App_Data/sms.txt and returns a JSON result.
 * Requires HttpContext.Current.
 */
using System;
using System.IO;
using System.Web;
using LitJson;

namespace BrivaNor.Code
{
    /// <summary>
    /// 手机短信验证码：验证码写入本次应答的Cookie（yzm，发送页面据此取用），短信按模板记入 ~/App_Data/sms.txt
    /// </summary>
    public class SMS
    {
        /// <summary>
        /// 向mobile发送模板tplId的验证码短信，tplValue为模板的其他变量（如&amp;#time#=10）
        /// 返回 {"error_code":0,"reason":...}
        /// </summary>
        public static string sendSMS(string mobile, int tplId, string tplValue)
        {
            HttpContext context = HttpContext.Current;
            // The upper bound of Next is exclusive, so the code is always six digits, from 100000
            // to 999999.
            string code = new Random().Next(100000, 1000000).ToString();
            HttpCookie cookie = new HttpCookie("yzm", code);
            cookie.Expires = DateTime.Now.AddMinutes(10);
            context.Response.Cookies.Add(cookie);

            string file = context.Server.MapPath("~/App_Data/sms.txt");
            // CreateDirectory does nothing when the folder already exists, so the append also
            // works on a fresh site.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Writes one tab-separated line per call: time, mobile, template id, then "#code#="
            // with tplValue appended directly, for example "#code#=123456&#time#=10".
            File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + mobile + "\t" + tplId + "\t#code#=" + code + tplValue + "\r\n");

            JsonData json = new JsonData();
            // error_code is always 0 here.
            json["error_code"] = 0;
            json["reason"] = "发送成功";
            return json.ToJson();
        }
    }
}
