/*
 * Checks an upload against a comma-separated list of allowed MIME types, a byte-size cap and a
 * comma-separated list of allowed extensions, and returns true only when all three pass. It does
 * not save the file. Both overloads apply the same rules, one to an HttpPostedFile and one to an
 * HtmlInputFile's PostedFile, and both match through InList.
 */
using System.Data.SqlClient;
using System.Web;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.Code
{
    public partial class UpLoadFile
    {
        #region upLoadFile定义

        /// <summary>
        /// 文件上传专用类
        /// </summary>
        /// <param name="file"></param>
        /// <param name="_fileStyle"></param>
        /// <param name="_hzm"></param>
        /// <param name="fileSize"></param>
        /// <returns></returns>
        public static bool upLoadFile(HttpPostedFile file, string _fileStyle, string _hzm, int fileSize)
        {
            // ContentLength is in bytes, and a file exactly fileSize bytes long passes.
            if (InList(_fileStyle, file.ContentType) && file.ContentLength <= fileSize)
            {
                string path = file.FileName;
                // Text after the last dot is taken as the extension. With no dot, LastIndexOf
                // gives -1, i becomes 0, and the whole file name is compared. "photo.JPG" yields
                // "jpg".
                int i = path.LastIndexOf('.') + 1;
                string hzm = path.Substring(i).ToLower();
                if (InList(_hzm, hzm))
                {
                    return true;
                }
            }
            return false;
        }
        public static bool upLoadFile(System.Web.UI.HtmlControls.HtmlInputFile file, string _fileStyle, string _hzm, int fileSize)
        {
            if (InList(_fileStyle, file.PostedFile.ContentType) && file.PostedFile.ContentLength <= fileSize)
            {
                string path = file.PostedFile.FileName;
                int i = path.LastIndexOf('.') + 1;
                string hzm = path.Substring(i).ToLower();
                if (InList(_hzm, hzm))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Splits list on commas, trims each item, skips empty ones and compares ordinally ignoring
        /// case. "image/jpeg, image/png" matches "IMAGE/PNG". A null or empty list or value returns
        /// false.
        /// </summary>
        private static bool InList(string list, string value)
        {
            if (String.IsNullOrEmpty(list) || String.IsNullOrEmpty(value))
            {
                return false;
            }
            foreach (string ss in list.Split(','))
            {
                string item = ss.Trim();
                if (item.Length > 0 && String.Equals(item, value.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
