/*
 * Gives setup pages one helper that reads a named value from the query string first and then from
 * the form.
 */
using System.Web;

namespace BrivaNor
{
    /// <summary>
    /// 安装向导的公共方法
    /// </summary>
    public class install_Page
    {
        /// <summary>
        /// 取地址栏参数，没有时取表单值
        /// </summary>
        public static string quest(string name)
        {
            HttpRequest request = HttpContext.Current.Request;
            // null when the name is in neither.
            return request.QueryString[name] ?? request.Form[name];
        }
    }
}
