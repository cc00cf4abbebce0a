/*
 * Builds a per-client cookie name by SHA-256 hashing the request's user agent, the application's
 * "sitekey" value and the given name, so one name maps to a different string per browser and site
 * key.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace BrivaNor.BLL.CommonFunction.Safe
{
    /// <summary>
    /// Cookie 的摘要说明
    /// </summary>
    public class Cookie
    {
        public static string FormatCookie(string name)
        {

            HttpContext COntext = HttpContext.Current;
            string IP = "";
            string Agent = COntext.Request.UserAgent;
            string Skey = COntext.Application["sitekey"].ToString();

            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(IP + Agent + Skey + name));
                // BitConverter gives dash-separated uppercase hex pairs; dropping the dashes
                // leaves a 64-character string.
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }
    }
}
