/*
 * Downloads a web page and cuts out the text between two marker strings. ReaderHTMLCode fetches
 * the raw bytes with WebClient and decodes them using Coding, or UTF-8 when Coding is empty. It
 * reports failure as a returned string with a fixed prefix instead of throwing, and
 * Collection_Article_Start checks that prefix before extracting. Find locates the end of the first
 * BodyStart. Collection_Job_Start then cuts up to the next BodyEnd, while Collection_Job_End cuts
 * up to the last one. Coding, BodyStart and BodyEnd must be set before calling.
 */
using System;
using System.Net;
using System.Text;

namespace ClassLibrary1
{
    /// <summary>
    /// 网页采集：读取网页源代码，截取BodyStart与BodyEnd之间的内容
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// 网页编码，如 gb2312、utf-8
        /// </summary>
        public string Coding { get; set; }

        /// <summary>
        /// 截取开始标记
        /// </summary>
        public string BodyStart { get; set; }

        /// <summary>
        /// 截取结束标记
        /// </summary>
        public string BodyEnd { get; set; }

        /// <summary>
        /// 读取网页源代码，失败时返回“无法打开页面”
        /// </summary>
        public string ReaderHTMLCode(string url)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    byte[] data = client.DownloadData(url);
                    // An unknown Coding name makes GetEncoding throw, and that exception is caught
                    // below like a download failure.
                    Encoding encoding = string.IsNullOrEmpty(Coding) ? Encoding.UTF8 : Encoding.GetEncoding(Coding);
                    return encoding.GetString(data);
                }
            }
            catch (Exception ex)
            {
                // Callers tell a failure from page text only by this prefix.
                return "无法打开页面：" + ex.Message;
            }
        }

        /// <summary>
        /// 查看网页源代码
        /// </summary>
        public string LookHTMLCode(string url)
        {
            return ReaderHTMLCode(url);
        }

        /// <summary>
        /// 截取第一个BodyStart与其后第一个BodyEnd之间的内容
        /// </summary>
        public string Collection_Job_Start(string html)
        {
            int start = Find(html);
            if (start < 0)
            {
                return "";
            }
            // The search starts after the BodyStart marker, so both markers are left out. Example:
            // html "a<b>X</b>c" with markers "<b>" and "</b>": start 4, end 5, result "X".
            int end = html.IndexOf(BodyEnd ?? "", start, StringComparison.Ordinal);
            return end < 0 ? "" : html.Substring(start, end - start);
        }

        /// <summary>
        /// 截取第一个BodyStart与最后一个BodyEnd之间的内容（列表区域）
        /// </summary>
        public string Collection_Job_End(string html)
        {
            int start = Find(html);
            if (start < 0)
            {
                return "";
            }
            // The whole string is searched from the end, so a last BodyEnd that lies before start
            // gives an empty result rather than a negative length.
            int end = html.LastIndexOf(BodyEnd ?? "", StringComparison.Ordinal);
            return end < start ? "" : html.Substring(start, end - start);
        }

        /// <summary>
        /// 采集文章页 url 中的内容
        /// </summary>
        public string Collection_Article_Start(string url)
        {
            string html = ReaderHTMLCode(url);
            // A page whose own text begins with the failure prefix is also returned without
            // extraction.
            return html.StartsWith("无法打开页面") ? html : Collection_Job_Start(html);
        }

        /// <summary>
        /// 采集第id篇文章（地址为 url + id）中的内容
        /// </summary>
        public string Collection_Article_Start(string url, int id)
        {
            // The id is appended as decimal text, so url must already end where the number
            // belongs, for example after "id=".
            return Collection_Article_Start(url + id);
        }

        // BodyStart之后的位置，没有时为-1
        private int Find(string html)
        {
            // An empty page or an empty BodyStart counts as not found, so extraction returns "".
            if (string.IsNullOrEmpty(html) || string.IsNullOrEmpty(BodyStart))
            {
                return -1;
            }
            int i = html.IndexOf(BodyStart, StringComparison.Ordinal);
            // Returns the index just past the marker, not the marker's own position.
            return i < 0 ? -1 : i + BodyStart.Length;
        }
    }
}
