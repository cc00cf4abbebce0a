using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.Code
{
    /// <summary>
    /// UpLoadFile 的摘要说明
    /// </summary>
    public class UpLoadFile
    {
        private static string arrayFileContentTypy = null;
        private static string arrayFilehzm = null;

        /// <summary>
        /// 上传一个文件，_fileStyle允许上传的文件类型、_hzm扩展名、fileSize文件大小（单位字节）
        ///          1048576=1M
        /// </summary>
        /// <param name="_fileStyle">允许上传的文件类型</param>
        /// <param name="_hzm">扩展名</param>
        /// <param name="fileSize">文件大小（单位字节）</param>
        public static bool upLoadFile(HtmlInputFile @file, string _fileStyle, string _hzm, int fileSize)
        {
            arrayFileContentTypy = null;
            arrayFilehzm = null;
            string[] arrayContent = _fileStyle.Split(',');
            foreach (string fileTypy in arrayContent)
            {
                arrayFileContentTypy += fileTypy;
            }
            string[] arrayhzm = _hzm.Split(',');
            foreach (string hz in arrayhzm)
            {
                arrayFilehzm += hz;
            }

            if (IsInList(arrayContent, @file.PostedFile.ContentType))
            {
                if (@file.PostedFile.ContentLength <= fileSize)
                {
                    string hzhz = @file.PostedFile.FileName;
                    int leg = hzhz.LastIndexOf('.') + 1;
                    string hz = hzhz.Substring(leg).ToLower();
                    if (IsInList(arrayhzm, hz))
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// 上传一个文件，_fileStyle允许上传的文件类型、_hzm扩展名、fileSize文件大小（单位字节）
        ///          1048576=1M
        /// </summary>
        /// <param name="_fileStyle">允许上传的文件类型</param>
        /// <param name="_hzm">扩展名</param>
        /// <param name="fileSize">文件大小（单位字节）</param>
        public static bool upLoadFile(HttpPostedFile @file, string _fileStyle, string _hzm, int fileSize)
        {
            arrayFileContentTypy = null;
            arrayFilehzm = null;
            string[] arrayContent = _fileStyle.Split(',');
            foreach (string fileTypy in arrayContent)
            {
                arrayFileContentTypy += fileTypy;
            }
            string[] arrayhzm = _hzm.Split(',');
            foreach (string hz in arrayhzm)
            {
                arrayFilehzm += hz;
            }

            if (IsInList(arrayContent, @file.ContentType))
            {
                if (@file.ContentLength <= fileSize)
                {
                    string hzhz = @file.FileName;
                    int leg = hzhz.LastIndexOf('.') + 1;
                    string hz = hzhz.Substring(leg).ToLower();
                    if (IsInList(arrayhzm, hz))
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        private static bool IsInList(string[] items, string value)
        {
            if (string.IsNullOrEmpty(value)) return false;
            foreach (string item in items)
            {
                if (string.Equals(item.Trim().TrimStart('.'), value.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
