using System;
using System.Data.SqlClient;
using System.Data;
using BrivaNor.BLL.CommonFunction.Str;
using System.Web.Security;
using BrivaNor.BLL.CommonFunction.Data;
using System.Web;
using BrivaNor.DAL.Basic;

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
            HttpCookie myCookie = new HttpCookie(Hunter_Person_Cookie);
            myCookie.Expires = DateTime.Now.AddMinutes(-30.0);
            HttpContext.Current.Response.Cookies.Add(myCookie);
            HttpCookie myCookie1 = new HttpCookie(Hunter_Company_Cookie);
            myCookie1.Expires = DateTime.Now.AddMinutes(-30.0);
            HttpContext.Current.Response.Cookies.Add(myCookie1);
        }

        /// <summary>
        /// 改变密码
        /// </summary> 
        public static bool ChangePassword(string username, string pwd)
        {
            pwd = FormsAuthentication.HashPasswordForStoringInConfigFile(pwd, "MD5");
            SqlParameter[] parameters = new SqlParameter[]{ 
                   new SqlParameter("@pname",username),
                    new SqlParameter("@password",pwd)
            };
            string sql = "update [Hunter_Person] set pwd=@password where login=@pname";
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters) > 0;
 
        }
    }
}
