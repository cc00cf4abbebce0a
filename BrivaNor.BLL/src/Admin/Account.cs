/*
 * Checks the back-office login by recomputing a signature for the name in the AdminUser cookie and
 * comparing it with the key stored beside it.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace BrivaNor.BLL.Admin
{
    /// <summary>
    /// 管理员用户操作类
    /// </summary>
    public class Account
    {
        /// <summary>
        /// 检测后台用户是否登录
        /// </summary>
        /// <returns></returns>
        public static bool IsAdmin()
        {
            HttpContext _context = HttpContext.Current;
            // The null test short-circuits, so subvalues are never read from a missing cookie; a
            // match needs the same user agent and the same application sitekey that were used when
            // the cookie was written.
            if ((_context.Request.Cookies["AdminUser"] != null) && (_context.Request.Cookies["AdminUser"]["key"] == FormatCookie(_context.Request.Cookies["AdminUser"]["name"])))
            {
                return true;
            }
            return false;
        }

        public static String FormatCookie(String name)
        {
            HttpContext _context = HttpContext.Current;
            String sip = "" ;
            String sagent = _context.Request.UserAgent;
            String sitekey = _context.Application["sitekey"].ToString();
            String _key;
            // This is HMAC-SHA256 keyed by Application["sitekey"], rendered as 64 uppercase hex
            // characters once BitConverter's dashes are removed; a missing sitekey makes ToString
            // throw.
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(sitekey)))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(sip + sagent + name));
                _key = BitConverter.ToString(hash).Replace("-", "");
            }

            return _key;
        }
    }
}
