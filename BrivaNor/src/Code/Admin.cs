/*
 * Checks back-office administrator rights stored in Admin_Login.Purview. getCheckBox returns that
 * string for an admin id. Exists_Purview reads it by login name, taking the name from the
 * AdminUser cookie when none is given, and reports true as soon as a requested right is missing.
 * Both an unknown admin and a NULL Purview count as missing rights.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace BrivaNor.Code
{
    /// <summary>
    /// 后台管理员权限：Admin_Login.Purview 为“管理地区,权限号,权限号,...”
    /// </summary>
    public class Admin : Class1
    {
        /// <summary>
        /// 取编号为id的管理员的权限串
        /// </summary>
        public string getCheckBox(string id)
        {
            // A non-numeric id makes Convert.ToInt32 throw. A missing row gives "".
            object purview = DbHelper.ExecuteScalar(CommandType.Text, "select Purview from Admin_Login where id=@id", new SqlParameter("@id", Convert.ToInt32(id)));
            return purview == null ? "" : purview.ToString();
        }

        /// <summary>
        /// 管理员name（为空时即当前登录的管理员）缺少purview（以逗号分隔的权限号）中的任一权限时为true，页面据此提示没有权限
        /// </summary>
        public bool Exists_Purview(string name, string purview)
        {
            if (string.IsNullOrEmpty(name) && HttpContext.Current.Request.Cookies["AdminUser"] != null)
            {
                name = HttpContext.Current.Request.Cookies["AdminUser"]["name"];
            }
            object value = DbHelper.ExecuteScalar(CommandType.Text, "select Purview from Admin_Login where LoginName=@name", new SqlParameter("@name", name ?? ""));
            if (value == null || value == DBNull.Value)
            {
                return true;
            }
            // For example, "12,3,5" leaves [3,5] once the region is removed. A request for "3, 5"
            // returns false, while "3,7" returns true at 7. Requested items are trimmed; stored
            // items are not.
            List<string> list = new List<string>(value.ToString().Split(','));
            list.RemoveAt(0); //第一项为管理地区
            foreach (string p in purview.Split(','))
            {
                if (!list.Contains(p.Trim()))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
