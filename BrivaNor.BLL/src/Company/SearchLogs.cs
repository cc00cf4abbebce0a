/*
 * Keeps a per-browser history of up to 10 job search keywords, newest first and comma-separated,
 * in the "keys" subkey of the job_search_key cookie. AssHistory reads the list through GetHistory,
 * puts the new keyword in front and rewrites the cookie for 30 days; ClearCookie removes it with
 * an already expired copy.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Collections.Generic;
namespace BrivaNor.BLL.Company
{
    /// <summary>
    /// 搜索关键字历史记录
    /// </summary>
    public class SearchLogs
    {
        private static string cookie_name = "job_search_key";
        private static int max_num = 10; 

        /// <summary>
        /// 清空历史
        /// </summary>
        public static void ClearCookie()
        {
            HttpCookie cookie = new HttpCookie(cookie_name);
            cookie.Expires = DateTime.Now.AddMinutes(-30);
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        public static List<string> GetHistory()
        {
            string keys = "";
            if (HttpContext.Current.Request.Cookies[cookie_name] != null && HttpContext.Current.Request.Cookies[cookie_name]["keys"] != null)
            {
                keys = HttpContext.Current.Request.Cookies[cookie_name]["keys"];
            }
            // A missing cookie gives "", which splits into one blank entry that the filter drops,
            // so the result is an empty list.
            return keys.Split(new char[] {','}).Where(x => x != null&&x.Trim()!="" ).ToList(); 
        }

        /// <summary>
        /// With history "a,b", adding "c" gives "c,a,b". The new key is URL-encoded, so a comma in
        /// it becomes %2C and cannot split it. Older entries equal to it are skipped, and reading
        /// stops once 10 entries are kept.
        /// </summary>
        public static void AssHistory(string key)
        {
            //获取现有关键字
            string nkey = HttpContext.Current.Server.UrlEncode(key);
            List<string> added = new List<string> { nkey };
            foreach(string wkey in GetHistory())
            {
                if (added.Count >= max_num) break;
                if (added.Contains(wkey) || wkey == key) continue;
                added.Add(wkey);
                nkey += ","+wkey;
            }

            HttpCookie cookie = new HttpCookie(cookie_name);
            cookie["keys"] = nkey; 
            cookie.Expires = DateTime.Now.AddDays(30);
            HttpContext.Current.Response.Cookies.Add(cookie);
        }
    }
}
