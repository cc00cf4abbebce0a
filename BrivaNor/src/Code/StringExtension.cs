/*
 * Exposes existing string helpers as extension methods so they can be chained on a string. Each
 * method only forwards to StrEncode or strClass and adds no logic of its own.
 */
namespace BrivaNor
{
    /// <summary>
    /// 字符串的扩展方法：str.FormatStr()、str.RemoveHtml()、str.FormatLeft(length, cut)
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// 过滤输入（同StrEncode.FormatStr）
        /// </summary>
        public static string FormatStr(this string str)
        {
            // The string is passed on as it is, null included, so how null is handled is left to
            // StrEncode.
            return BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(str);
        }

        /// <summary>
        /// 去掉HTML标记（同StrEncode.RemoveHtml）
        /// </summary>
        public static string RemoveHtml(this string str)
        {
            return BrivaNor.BLL.CommonFunction.Str.StrEncode.RemoveHtml(str);
        }

        /// <summary>
        /// 超过length个字时截取前cut个字加“...”（同strClass.FormatLeft）
        /// </summary>
        public static string FormatLeft(this string str, int length, int cut)
        {
            return ClassLibrary1.strClass.FormatLeft(str, length, cut);
        }
    }
}
