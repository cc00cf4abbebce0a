/*
 * Reads typed values from the request query string and appends name=value pairs to URLs. The
 * readers return a fallback instead of throwing whenever the key is missing, empty or not
 * convertible: a caller-supplied default or false for GetParam_*, and null for GetCanNullParam_*.
 * GetParam_* read HttpContext.Current, while the others use the Request passed in.
 * AddParamIntoUrl_* always prefix '&', so the url must already contain '?': "list.aspx?page=1"
 * plus id 5 gives "list.aspx?page=1&id=5". Each appender writes the form its matching reader
 * expects, such as 1/0 for booleans.
 */
using System;
using System.Web;

namespace BrivaNor.BLL.CommonFunction.WebPage
{
    /// <summary>
    /// UrlParam 的摘要说明
    /// </summary>
    public class UrlParam
    {

        /// <summary>
        /// 获取请求中的标识符参数，对应get方式
        /// </summary>
        /// <param name="ParamName">标识符的键</param>
        /// <param name="DefaultValue">默认值</param>
        /// <returns>成功返回值，失败则成功默认值</returns>
        public static int GetParam_Int(string ParamName, int DefaultValue)
        {


            try
            {
                if (string.IsNullOrEmpty(HttpContext.Current.Request.QueryString[ParamName]))
                {
                    return DefaultValue;
                }

                // Convert.ToInt32 parses with the current culture. "12a" throws FormatException
                // and "3000000000" throws OverflowException, and both end in DefaultValue, as does
                // a missing HttpContext.
                return Convert.ToInt32(HttpContext.Current.Request.QueryString[ParamName]);


            }
            catch (Exception)
            {
                return DefaultValue;
            }

        }

        /// <summary>
        /// 获取请求中的标识符参数，对应get方式
        /// </summary>
        /// <param name="ParamName">标识符的键</param>
        /// <returns>成功返回值，失败则返回false</returns>
        public static bool GetParam_Bool(string ParamName)
        {


            try
            {
                if (string.IsNullOrEmpty(HttpContext.Current.Request.QueryString[ParamName]))
                {
                    return false;
                }

                // Only the exact text "1" is true; "true", "yes" or " 1" all give false.
                return (HttpContext.Current.Request.QueryString[ParamName]=="1")?true:false;


            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// 获取请求中的标识符参数，对应get方式,可以是空值的字符或数字
        /// </summary>
        /// <param name="ParamName">标识符的键</param>
        /// <param name="Request">当前页面的Request</param>
        /// <returns>成功返回值，失败则返回null</returns>
        public static decimal? GetCanNullParam_Decimal(string ParamName, HttpRequest Request, HttpServerUtility Server)
        {

            try
            {
                if (string.IsNullOrEmpty(Request.QueryString[ParamName]))
                {
                    return null;
                }

                // QueryString values arrive already URL-decoded, so UrlDecode decodes a second
                // time. A plain number is unaffected, and any text Convert.ToDecimal rejects
                // yields null.
                return Convert.ToDecimal(Server.UrlDecode(Request.QueryString[ParamName]));


            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// 获取请求中的标识符参数，对应get方式,可以是空值的字符或数字
        /// </summary>
        /// <param name="ParamName">标识符的键</param>
        /// <param name="Request">当前页面的Request</param>
        /// <returns>成功返回值，失败则返回null</returns>
        public static int? GetCanNullParam_Int(string ParamName, HttpRequest Request, HttpServerUtility Server)
        {

            try
            {
                if (string.IsNullOrEmpty(Request.QueryString[ParamName]))
                {
                    return null;
                }

                // Same double decoding as the decimal reader: "42" gives 42, while "4.2" or an
                // out-of-range number gives null.
                return Convert.ToInt32(Server.UrlDecode(Request.QueryString[ParamName]));


            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// 获取请求中的标识符参数，对应get方式,可以是空值的字符或数字
        /// </summary>
        /// <param name="ParamName">标识符的键</param>
        /// <param name="Request">当前页面的Request</param>
        /// <returns>成功返回值，失败则返回null</returns>
        public static string GetCanNullParam_String(string ParamName, HttpRequest Request, HttpServerUtility Server)
        {


            try
            {
                if (string.IsNullOrEmpty(Request.QueryString[ParamName]))
                {
                    return null;
                }

                // A whitespace-only value passes the empty check and comes back as "" after Trim,
                // not as null.
                return Request.QueryString[ParamName].Trim();


            }
            catch (Exception)
            {
                return null;
            }

        }


        /// <summary>
        /// 获取请求中的标识符参数，对应get方式,可以是空值的字符或数字
        /// </summary>
        /// <param name="ParamName">标识符的键</param>
        /// <param name="Request">当前页面的Request</param>
        /// <returns>成功返回值，失败则返回null</returns>
        public static DateTime? GetCanNullParam_DateTime(string ParamName, HttpRequest Request, HttpServerUtility Server)
        {


            try
            {
                if (string.IsNullOrEmpty(Request.QueryString[ParamName]))
                {
                    return null;
                }

                // The value is trimmed, decoded and parsed with the current culture's date
                // formats, so text written by AddParamIntoUrl_DateTime reads back reliably only
                // under the same culture.
                return Convert.ToDateTime(Server.UrlDecode(Request.QueryString[ParamName].Trim()));


            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// 获取请求中的标识符参数，对应get方式,可以是空值的字符或数字
        /// </summary>
        /// <param name="ParamName">标识符的键</param>
        /// <param name="Request">当前页面的Request</param>
        /// <returns>成功返回值，失败则返回null</returns>
        public static bool? GetCanNullParam_Bool(string ParamName, HttpRequest Request)
        {


            try
            {
                if (string.IsNullOrEmpty(Request.QueryString[ParamName]))
                {
                    return null;
                }
                // Case and surrounding spaces are ignored: " TRUE " and "1" give true, "false" and
                // "0" give false, and anything else, such as "yes", gives null.
                string v = Request.QueryString[ParamName].Trim().ToLower();
                if (v == "true" || v == "1")
                {
                    return true;
                }

                if (v == "false" || v == "0")
                {
                    return false;
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }

        }
        /// <summary>
        /// 往一个URL后面追加一个标识符参数，可以是空值数字
        /// </summary>
        /// <param name="url">原有的url</param>
        /// <param name="value">标识符的值</param>
        /// <param name="ParamName">标识符的键</param>
        /// <returns>追加参数后的url</returns>
        public static string AddParamIntoUrl_Decimal(string url, decimal?  value, string ParamName, HttpServerUtility Server)
        {

            try
            {
                // A null value leaves the url untouched. value.ToString() uses the current
                // culture, so 1.5 becomes "1.5" or "1,5", which GetCanNullParam_Decimal parses
                // back under the same culture.
                if (value != null)
                {
                    url = url + "&" + ParamName + "=" + Server.UrlEncode(value.Value.ToString());
                }
            }
            catch (Exception)
            {
            }
            // Any exception, such as one from a null Server, leaves url exactly as it was passed
            // in.
            return url;
        }

        /// <summary>
        /// 往一个URL后面追加一个标识符参数，可以是空值数字
        /// </summary>
        /// <param name="url">原有的url</param>
        /// <param name="value">标识符的值</param>
        /// <param name="ParamName">标识符的键</param>
        /// <returns>追加参数后的url</returns>
        public static string AddParamIntoUrl_Int(string url, int?  value, string ParamName, HttpServerUtility Server)
        {

            try
            {
                if (value != null)
                {
                    // A null url concatenates as empty, giving for example "&id=5".
                    url = url + "&" + ParamName + "=" + Server.UrlEncode(value.Value.ToString());
                }
            }
            catch (Exception)
            {
            }
            return url;
        }

        /// <summary>
        /// 往一个URL后面追加一个标识符参数，可以是空值字符串型
        /// </summary>
        /// <param name="url">原有的url</param>
        /// <param name="value">标识符的值</param>
        /// <param name="ParamName">标识符的键</param>
        /// <returns>追加参数后的url</returns>
        public static string AddParamIntoUrl_String(string url, string value, string ParamName, HttpServerUtility Server)
        {

            try
            {
                // Null and empty strings both skip appending, which matches GetCanNullParam_String
                // returning null for an absent or empty key.
                if (!string.IsNullOrEmpty(value))
                {
                    url = url + "&" + ParamName + "=" + Server.UrlEncode(value.ToString());
                }
            }
            catch (Exception)
            {
            }
            return url;
        }


        /// <summary>
        /// 往一个URL后面追加一个标识符参数，可以是空值日期型
        /// </summary>
        /// <param name="url">原有的url</param>
        /// <param name="value">标识符的值</param>
        /// <param name="ParamName">标识符的键</param>
        /// <returns>追加参数后的url</returns>
        public static string AddParamIntoUrl_DateTime(string url, DateTime? value, string ParamName, HttpServerUtility Server)
        {

            try
            {
                if (value != null)
                {
                    // value.ToString() writes date and time in the current culture's format, and
                    // UrlEncode escapes the spaces and separators in it.
                    url = url + "&" + ParamName + "=" + Server.UrlEncode(value.Value.ToString());
                }
            }
            catch (Exception)
            {
            }
            return url;
        }

        /// <summary>
        /// 往一个URL后面追加一个标识符参数，bool型，可空
        /// </summary>
        /// <param name="url">原有的url</param>
        /// <param name="value">标识符的值</param>
        /// <param name="ParamName">标识符的键</param>
        /// <returns>追加参数后的url</returns>
        public static string AddParamIntoUrl_Bool(string url, bool?  value, string ParamName, HttpServerUtility Server)
        {

            try
            {
                if (value != null)
                {
                    // Writes 1 or 0, the forms both boolean readers accept.
                    url = url + "&" + ParamName + "=" + ( value.Value?"1":"0");
                }
            }
            catch (Exception)
            {
            }
            return url;
        }

        /// <summary>
        /// 往一个URL后面追加一个标识符参数
        /// </summary>
        /// <param name="url">原有的url</param>
        /// <param name="value">标识符的值</param>
        /// <param name="ParamName">标识符的键</param>
        /// <returns>追加参数后的url</returns>
        public static string AddParamIntoUrl_Bool(string url, bool  value, string ParamName)
        {

            try
            {
                // Unlike the nullable overload, this one always appends: "=1" for true and "=0"
                // for false.
                if(value)
                {
                    url = url + "&" + ParamName + "=1";
                }
                else
                {
                    url = url + "&" + ParamName + "=0";
                }
            }
            catch (Exception)
            {
            }
            return url;
        }

       
    }
}
