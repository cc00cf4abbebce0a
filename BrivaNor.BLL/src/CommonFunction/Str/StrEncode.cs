/*
 * Text helpers for user-supplied strings: two regex filters that strip script, frame and tag
 * markup, truncation for display, case-insensitive keyword highlighting, a non-ASCII check and
 * plain tag removal. Every method is static and keeps no state, and each call builds its own Regex
 * objects. The two FormatStr overloads run the same removal chain and differ only in their final
 * steps: the one-argument form also rewrites some SQL words and single quotes, and the
 * two-argument form turns CRLF line breaks into <br>.
 */
using System;
using System.Text.RegularExpressions;

namespace BrivaNor.BLL.CommonFunction.Str
{
    /// <summary>
    /// StrEncode encodeStr 的摘要说明
    /// </summary>
    public class StrEncode
    {
        
        /// <summary>
        /// 格式化字符，防止xss跨站脚本攻击,过滤掉所有其他安全的标签    
        /// </summary>
        /// <param name="html">要过滤的代码</param>
        /// <returns>过滤干净的代码</returns>
        public static  string FormatStr(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                html = "";
            }




            // The pattern is greedy, so everything from the first <script to the last </script> is
            // removed, including any text between separate script blocks.
            Regex scriptRegex = new Regex(@"<script[\s\S]+</script *>", RegexOptions.IgnoreCase);//去掉包含js标签的内容
            // Also greedy: it drops everything from the first " href=" up to the last "script:" in
            // the whole string.
            Regex hrefScriptRegex = new Regex(@" href *= *[\s\S]*script *:", RegexOptions.IgnoreCase);//去掉包含js标签的内容
            Regex onEventRegex = new Regex(@" on\w*\s*=", RegexOptions.IgnoreCase);//去掉包含js标签的内容
            Regex iframeRegex = new Regex(@"<iframe[\s\S]+</iframe *>", RegexOptions.IgnoreCase);//去掉iframe
            Regex frameRegex = new Regex(@"<frameset[\s\S]+</frameset *>", RegexOptions.IgnoreCase);//去掉frame
            Regex imgRegex = new Regex(@"\<img[^\>]+\>", RegexOptions.IgnoreCase);//去掉img
            Regex p1Regex = new Regex(@"</p>", RegexOptions.IgnoreCase);//去掉</p> 
            Regex p2Regex = new Regex(@"<p>", RegexOptions.IgnoreCase);//去掉<p> 
            Regex tRegex = new Regex("<[^>]*>", RegexOptions.IgnoreCase);//去掉所有包含HTML的字符串， 
            Regex bRegex = new Regex("<br*>", RegexOptions.IgnoreCase);//去掉br标签



            html = scriptRegex.Replace(html, "");
            html = hrefScriptRegex.Replace(html, "");
            // Event attributes are renamed rather than deleted, e.g. ' onclick="go()"' becomes '
            // _disibledevent="go()"'; the pattern also matches plain text such as ' one='.
            html = onEventRegex.Replace(html, " _disibledevent=");//把onclick=之类的事件去掉过
            html = iframeRegex.Replace(html, "");
            html = frameRegex.Replace(html, "");
            html = imgRegex.Replace(html, "");
            html = p1Regex.Replace(html, "");
            html = p2Regex.Replace(html, "");
            // The block removals above must run before this catch-all, which strips only the <...>
            // tags themselves and would leave script or iframe bodies behind as visible text.
            html = tRegex.Replace(html, "");
            html = html.Replace("xp_cmdshell", "");
            // These replacements are ordinal and case-sensitive, so only lower-case words are
            // altered; 'SELECT' passes through unchanged.
            html = html.Replace("select", "s_elect");
            html = html.Replace("update", "u_pudate");
            html = html.Replace("delete", "d_elete");
            // Straight single quotes become the typographic ’ (U+2019).
            html = html.Replace("'", "’");
            html = bRegex.Replace(html, "");
         

            return html;
        }

        /// <summary>
        /// 格式化字符，防止xss跨站脚本攻击    
        /// </summary>
        /// <param name="html">要过滤的代码</param>
        /// <returns>过滤干净的代码</returns>
        public static string FormatStr(string html,int output)
        {
            if (string.IsNullOrEmpty(html))
            {
                html = "";
            }




            Regex scriptRegex = new Regex(@"<script[\s\S]+</script *>", RegexOptions.IgnoreCase);//去掉包含js标签的内容
            Regex hrefScriptRegex = new Regex(@" href *= *[\s\S]*script *:", RegexOptions.IgnoreCase);//去掉包含js标签的内容
            Regex onEventRegex = new Regex(@" on\w*\s*=", RegexOptions.IgnoreCase);//去掉包含js标签的内容
            Regex iframeRegex = new Regex(@"<iframe[\s\S]+</iframe *>", RegexOptions.IgnoreCase);//去掉iframe
            Regex frameRegex = new Regex(@"<frameset[\s\S]+</frameset *>", RegexOptions.IgnoreCase);//去掉frame
            Regex imgRegex = new Regex(@"\<img[^\>]+\>", RegexOptions.IgnoreCase);//去掉img
            Regex p1Regex = new Regex(@"</p>", RegexOptions.IgnoreCase);//去掉</p> 
            Regex p2Regex = new Regex(@"<p>", RegexOptions.IgnoreCase);//去掉<p> 
            Regex tRegex = new Regex("<[^>]*>", RegexOptions.IgnoreCase);//去掉所有包含HTML的字符串， 
            Regex bRegex = new Regex("\r\n", RegexOptions.IgnoreCase);//换行转换为br



            html = scriptRegex.Replace(html, "");
            html = hrefScriptRegex.Replace(html, "");
            html = onEventRegex.Replace(html, " _disibledevent=");//把onclick=之类的事件去掉过
            html = iframeRegex.Replace(html, "");
            html = frameRegex.Replace(html, "");
            html = imgRegex.Replace(html, "");
            html = p1Regex.Replace(html, "");
            html = p2Regex.Replace(html, "");
            html = tRegex.Replace(html, "");
            // Line breaks are converted only after tag stripping, since otherwise the inserted
            // <br> would itself be removed; a lone \n without \r is left as is.
            html = bRegex.Replace(html, "<br>");


            return html;
        }


        
        /// <summary>
        /// 强制截取长度
        /// </summary>
        /// <param name="Str">输入字符串</param>
        /// <param name="MaxLength">最大长度</param>
        /// <returns></returns>
        public static string DisplayString(object Str, int MaxLength)
        {

            // A null object throws NullReferenceException here rather than returning an empty
            // string.
            return DisplayString(Str.ToString(), MaxLength);
           
        }

        public static string DisplayString(string Str, int MaxLength)
        {

            // Strings no longer than MaxLength come back unchanged. Longer ones keep the first
            // MaxLength characters plus "...", e.g. ("abcdef", 3) gives "abc...", six characters
            // long. A negative MaxLength makes Substring throw.
            if (Str.Length <= MaxLength)
            {
                return Str;
            }
            else
            {
                return Str.Substring(0, MaxLength) + "...";
            }

        }



        /// <summary>
        /// 替换字符
        /// </summary>
        /// <param name="keystring">输入字符</param>
        /// <param name="serkey">替换源字符</param>
        /// <returns>替换后的字符</returns>
        public static string ReplaceKey(string keystring, string serkey)
        {
            // Regex.Escape makes serkey match literally, and '$' is doubled so the replacement
            // does not read $1-style group references. Matching ignores case, but each match is
            // replaced with serkey's own spelling: 'Apple pie' with key 'apple' yields "<font
            // color='#ff0000'>apple</font> pie".
            return Regex.Replace(keystring, Regex.Escape(serkey), "<font color='#ff0000'>" + serkey.Replace("$", "$$") + "</font>", RegexOptions.IgnoreCase);
        }


        /// <summary>
        /// 判断字符串是不是包含汉字
        /// </summary>
        /// <param name="CString">要判断的字符串</param>
        /// <returns>true 包含汉字||false 没有汉字</returns>
        public static bool IsChina(string CString)
        {
            bool BoolValue = false;
            for (int i = 0; i < CString.Length; i++)
            {
                // Returns true at the first character with code 128 or above, so any non-ASCII
                // character counts, not only Chinese; "café" gives true, an empty string gives
                // false and null throws.
                if (Convert.ToInt32(Convert.ToChar(CString.Substring(i, 1))) < Convert.ToInt32(Convert.ToChar(128)))
                {
                    BoolValue = false;
                }
                else
                {
                    return BoolValue = true;
                }
            }
            return BoolValue;
        }

        /// <summary>
        /// 去除html标记
        /// </summary>
        /// <param name="oStr">String : 含有HTML标记的要处理字符串</param>
        /// <returns>String : 去除HTML标记后的字符串</returns>
        public static string RemoveHtml(string oStr)
        {

            return RemoveHtml(oStr, "");
        }

        /// <summary>
        /// 去除html标记
        /// </summary>
        /// <param name="oStr">String : 含有HTML标记的要处理字符串</param>
        /// <returns>String : 去除HTML标记后的字符串</returns>
        public static string RemoveHtml(string oStr, string SpiltStr)
        {
            // Null is treated as empty. Each whole tag is replaced by SpiltStr, and then any
            // unmatched '<' or '>' is deleted: ("a<b>c</b>d", " ") gives "a c d", and "x<y" gives
            // "xy".
            string str = oStr ?? "";
            Regex regex = new Regex("(<[^>]*>)");
            str = regex.Replace(str, SpiltStr);
           
            str = str.Replace(">", "");
            str = str.Replace("<", "");
            return str;
        }




       


    }
}
