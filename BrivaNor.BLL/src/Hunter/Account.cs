/*
 * Handles hunter sign-in state and password changes for the current web request. LoginOut expires
 * both hunter cookies. FormatCookie derives a per-browser keyed hash that login pages recompute to
 * check a cookie. ChangePassword writes a hashed password to the Hunter_Person table. Both cookie
 * methods read HttpContext.Current, so they only work inside a request.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using BrivaNor.BLL.CommonFunction.Str;
using System.Web.Security;
using BrivaNor.BLL.CommonFunction.Data;
using System.Web;
using BrivaNor.DAL.Basic;
using System.Security.Cryptography;
using System.Text;

namespace BrivaNor.BLL.Hunter
{
    /// <summary>
    /// 猎头登陆信息
    /// </summary>
    public class Account
    {
        //对Cookies操作
        public static string Hunter_Person_Cookie = "hunter_person";
        public static string Hunter_Company_Cookie = "hunter_gs";
        //退出登陆
        public static  void LoginOut()
        {
            // Sending a cookie with the same name and an expiry 30 minutes in the past makes the
            // browser drop it. Both the person cookie and the company cookie are cleared, so
            // neither login survives.
            HttpCookie myCookie = new HttpCookie(Hunter_Person_Cookie);
            myCookie.Expires = DateTime.Now.AddMinutes(-30.0);
            HttpContext.Current.Response.Cookies.Add(myCookie);
            HttpCookie myCookie1 = new HttpCookie(Hunter_Company_Cookie);
            myCookie1.Expires = DateTime.Now.AddMinutes(-30.0);
            HttpContext.Current.Response.Cookies.Add(myCookie1);
        }

        /// <summary>
        /// 猎头登录Cookie的key：HMAC-SHA256(sitekey, UserAgent + Cookie名 + id)，页面的 Hunter_Person_Login()/Hunter_gs_Login() 按同样算法核对
        /// </summary>
        public static string FormatCookie(string cookieName, string id)
        {
            HttpContext _context = HttpContext.Current;
            // Application["sitekey"] must be set before any call, because ToString is called on it
            // directly.
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(_context.Application["sitekey"].ToString())))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(_context.Request.UserAgent + cookieName + id));
                // BitConverter gives pairs like 3F-A0-...; removing the dashes leaves 64 uppercase
                // hex characters for the 32-byte hash.
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        /// <summary>
        /// 改变密码
        /// </summary> 
        public static bool ChangePassword(string username, string pwd)
        {
            // The password is hashed here, so only the hash reaches the database.
            pwd = FormsAuthentication.HashPasswordForStoringInConfigFile(pwd, "MD5");
            SqlParameter[] parameters = new SqlParameter[]{ 
                   new SqlParameter("@pname",username),
                    new SqlParameter("@password",pwd)
            };
            string sql = "update [Hunter_Person] set pwd=@password where login=@pname";
            // Returns false when no row has the given login.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters) > 0;
 
        }
    }
}
