/*
 * Converts text to and from Base64 over its UTF-8 bytes; both directions swallow every exception
 * and return an empty string instead.
 */
using System;
using System.Text;

namespace BrivaNor.BLL.CommonFunction.Safe
{
    /// <summary>
    /// Encryption 的摘要说明
    /// </summary>
    public class Encryption
    {


        /// <summary>
        /// 将字符串编码为base64字符串
        /// </summary>
        /// <param name="str">要编码的字符串</param>
        public static string EncodingToBase64(object str)
        {

            try
            {
                // A null argument, or an object that is not a string, fails here and yields "".
                return Convert.ToBase64String(Encoding.UTF8.GetBytes((string)str));
            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// 解码base64字符串
        /// </summary>
        /// <param name="base64str">要转换的base64字符串</param>
        public static string DecodingFromBase64(string base64str)
        {
            try
            {
                // Malformed Base64 throws FormatException, which the catch turns into "".
                byte[] i = Convert.FromBase64String(base64str);
                return Encoding.UTF8.GetString(i);
            }
            catch
            {
                return "";
            }


        }


        

    }
}
