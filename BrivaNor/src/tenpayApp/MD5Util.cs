/*
 * Produces an uppercase hexadecimal MD5 digest of a string encoded in the given charset, falling
 * back to GB2312 when that charset name cannot be resolved.
 */
using System;
using System.Security.Cryptography;
using System.Text;
namespace tenpayApp
{
    public class MD5Util
    {
        public MD5Util()
        {
        }

        /// 获取大写的MD5签名结果
        public static string GetMD5(string encypStr, string charset)
        {
            string retStr;
            MD5CryptoServiceProvider m5 = new MD5CryptoServiceProvider();
            //创建md5对象
            byte[] inputBye;
            byte[] outputBye;
            //使用指定编码方式把字符串转化为字节数组，失败时使用GB2312．
            try
            {
                inputBye = Encoding.GetEncoding(charset).GetBytes(encypStr);
            }
            catch (Exception)
            {
                inputBye = Encoding.GetEncoding("GB2312").GetBytes(encypStr);
            }
            outputBye = m5.ComputeHash(inputBye);
            // BitConverter gives dashed pairs such as "0A-1F-..."; removing the dashes and
            // uppercasing leaves 32 hex characters.
            retStr = System.BitConverter.ToString(outputBye);
            retStr = retStr.Replace("-", "").ToUpper();
            return retStr;
        }
    }
}
