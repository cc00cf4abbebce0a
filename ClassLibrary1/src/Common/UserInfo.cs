using System.Web;

namespace ClassLibrary1.Common
{
    /// <summary>
    /// 访问者信息
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// 访问者IP
        /// </summary>
        public static string GetIP()
        {
            return HttpContext.Current.Request.UserHostAddress;
        }
    }
}
