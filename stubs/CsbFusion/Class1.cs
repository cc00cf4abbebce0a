// Stand-in for CsbFusion.Class1 of the CsbFusion library (the maker's licence check), which can't be had.
// The licence check always refuses: there is no licence here and nothing can pass it.
using System;
using System.Web;

namespace CsbFusion
{
    public class Class1
    {
        /// <summary>
        /// 授权检查：本替代库没有授权，总是返回 false
        /// </summary>
        public static bool Warrant()
        {
            return false;
        }

        /// <summary>
        /// 弹出对话框并转到 url
        /// </summary>
        public void JsWindowsandGo(string msg, string url)
        {
            HttpContext.Current.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');window.location='" + HttpUtility.JavaScriptStringEncode(url) + "'</script>");
        }

        /// <summary>
        /// 来源地址（没有来源时为空串）
        /// </summary>
        public string ReferredURL()
        {
            Uri referrer = HttpContext.Current.Request.UrlReferrer;
            return referrer == null ? "" : referrer.ToString();
        }
    }
}
