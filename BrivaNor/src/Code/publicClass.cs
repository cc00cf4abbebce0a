/*
 * Converts comma-separated ids from FromTree or JobTree into comma-separated names. It also
 * expands parent ids through the BLL helper and expires the yzm phone-code cookie.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace BrivaNor.Code
{
    /// <summary>
    /// 公共方法：地区（FromTree）、职位类别（JobTree）编号转换，手机验证码Cookie
    /// </summary>
    public class publicClass
    {
        /// <summary>
        /// 地区编号（逗号分隔）转为地区名
        /// </summary>
        public static string From_IDtoChinese(string ids)
        {
            return IDtoChinese(ids, "FromTree");
        }

        /// <summary>
        /// 职位类别编号（逗号分隔）转为类别名
        /// </summary>
        public static string Job_IDtoChinese(string ids)
        {
            return IDtoChinese(ids, "JobTree");
        }

        private static string IDtoChinese(string ids, string table)
        {
            List<string> names = new List<string>();
            // Null or empty input gives "". Empty entries, as in "3,,5", are skipped, and each id
            // runs its own query.
            foreach (string id in (ids ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Convert.ToInt32 throws FormatException on a non-numeric entry.
                object name = DbHelper.ExecuteScalar(CommandType.Text, "select name from " + table + " where id=@id", new SqlParameter("@id", Convert.ToInt32(id)));
                // Ids without a row are dropped, so "3,99" with no row 99 yields just the name of
                // 3.
                if (name != null)
                {
                    names.Add(name.ToString());
                }
            }
            return string.Join(",", names.ToArray());
        }

        /// <summary>
        /// 地区编号中的大类换成其下所有地区
        /// </summary>
        public static string allChild_FromID(string ids)
        {
            return BrivaNor.BLL.Settings.publicClass.ParentIDtoChildID(ids, "FromTree");
        }

        /// <summary>
        /// 职位类别编号中的大类换成其下所有类别
        /// </summary>
        public static string allChild_JobID(string ids)
        {
            return BrivaNor.BLL.Settings.publicClass.ParentIDtoChildID(ids, "JobTree");
        }

        /// <summary>
        /// 删除手机验证码Cookie（yzm）
        /// </summary>
        public static void KillPhoneCookie()
        {
            HttpCookie cookie = new HttpCookie("yzm");
            // An expiry one day in the past makes the browser delete yzm.
            cookie.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Add(cookie);
        }
    }
}
