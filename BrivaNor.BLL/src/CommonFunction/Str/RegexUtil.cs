/*
 * Reports whether a string has email form: null or empty gives false, otherwise the whole text
 * must match word runs, one @ and a dotted domain.
 */
using System;
using System.Text.RegularExpressions;

namespace BrivaNor.BLL.CommonFunction.Str
{
    /// <summary>
    /// 正则验证
    /// </summary>
    public class RegexUtil
    {
        /// <summary>
        /// 是否为Email地址
        /// </summary>
        public static bool IsEmail(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            return Regex.IsMatch(str, @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$");
        }
    }
}
