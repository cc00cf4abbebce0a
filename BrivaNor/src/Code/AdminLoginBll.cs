/*
 * Logs an administrator into the back office against Admin_Login. Login finds the row by name and
 * compares the stored LoginPwd with the given hash, ignoring case. On a match it writes the
 * AdminUser cookie (name, URL-encoded pwd, key) and the pruviewCookie holding the admin's region.
 * Both cookies go to the response and also to the current request. Region reads the same first
 * Purview item without logging in.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using BrivaNor.Code;
using Result = BrivaNor.Model.System.Admin.Enums.Result;

// 命名空间BrivaNor.BLL.System放在网站程序集中：放进BLL程序集会遮住BLL代码里的System.*
namespace BrivaNor.BLL.System
{
    /// <summary>
    /// 后台管理员登录：核对Admin_Login，成功时写AdminUser（name、pwd、key）与pruviewCookie（管理地区）
    /// </summary>
    public class AdminLoginBll
    {
        /// <summary>
        /// 以Cookie中保存的帐号和密码（已加密）自动登录
        /// </summary>
        public int Login(string name, string pwd)
        {
            return Login(name, pwd, null);
        }

        /// <summary>
        /// 登录，pwd为md5(md5(密码))，返回Model.System.Admin.Enums.Result
        /// </summary>
        public int Login(string name, string pwd, string ip)
        {
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select LoginPwd,Purview from Admin_Login where LoginName=@name",
                new SqlParameter("@name", name ?? ""));
            if (dt.Rows.Count == 0)
            {
                return (int)Result.NoExist;
            }
            // Case is ignored, so a hex hash in upper or lower case matches either way.
            if (!string.Equals(dt.Rows[0]["LoginPwd"].ToString(), pwd, StringComparison.OrdinalIgnoreCase))
            {
                return (int)Result.WrongPassword;
            }
            HttpContext context = HttpContext.Current;
            HttpCookie user = new HttpCookie("AdminUser");
            user["name"] = name;
            user["pwd"] = context.Server.UrlEncode(pwd);
            user["key"] = BrivaNor.BLL.Admin.Account.FormatCookie(name);
            context.Response.Cookies.Set(user);
            HttpCookie pruview = new HttpCookie("pruviewCookie");
            // Only the region is stored; for example, a Purview of "12,3,5" stores "12".
            pruview["value"] = dt.Rows[0]["Purview"].ToString().Split(',')[0];
            context.Response.Cookies.Set(pruview);
            // 与ASP.NET相同，本次请求随即看到写出的Cookie（登录页验证码不符时据此清除AdminUser）
            context.Request.Cookies.Set(user);
            context.Request.Cookies.Set(pruview);
            return (int)Result.Success;
        }

        /// <summary>
        /// 管理员name的管理地区（Admin_Login.Purview的第一项，与登录时写入pruviewCookie的相同），页面据此限定管理范围
        /// </summary>
        public static string Region(string name)
        {
            // For an unknown name, Convert.ToString returns "", so the result is also "".
            return Convert.ToString(DbHelper.ExecuteScalar(CommandType.Text, "select Purview from Admin_Login where LoginName=@name",
                new SqlParameter("@name", name ?? ""))).Split(',')[0];
        }
    }
}
