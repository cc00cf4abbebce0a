/*
 * Checks an uploaded file against a byte size limit, a comma-separated list of allowed content
 * types and a comma-separated list of allowed extensions. upLoadFile takes an HtmlInputFile, while
 * CheckFile takes an HttpPostedFile and also returns a Chinese error message. Both pass only when
 * all three checks hold, and both hand the extension test to IsAllowedExtension.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;

namespace BrivaNor.BLL.CommonFunction.Files
{
    public class UpLoadFile
    {
        static UpLoadFile()
        {
        }

        public UpLoadFile()
        {
        }

        private static string arrayFileContentTypy;
        private static string arrayFilehzm;

        /// <summary>
        /// Each entry is trimmed and stripped of leading dots, and the match ignores case. So with
        /// "jpg,.PNG" both "jpg" and "png" pass, while empty entries from ",," or a trailing comma
        /// never match.
        /// </summary>
        private static bool IsAllowedExtension(string _hzm, string fileLast)
        {
            foreach (string arrayConst in _hzm.Split(','))
            {
                string ext = arrayConst.Trim().TrimStart('.');
                if (ext.Length > 0 && string.Equals(ext, fileLast, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary> 上传图片验证 </summary>
        /// <param name="file">要上传的文件</param>
        /// <param name="_fileStyle">系统设置规定的允许文件类型</param>
        /// <param name="_hzm">文件后缀名</param>
        /// <param name="fileSize">文件大小</param>
        public static bool upLoadFile(HtmlInputFile file, string _fileStyle, string _hzm, int fileSize)
        {
            //处理设置中的文件类型
            string arrayFileContentTypy = "";
            string arrayFilehzm = "";
            // The content types are joined with no separator and matched as a substring: with
            // "image/jpeg,image/gif", a posted type of "image/jpeg" passes because it occurs in
            // "image/jpegimage/gif".
            foreach ( var arrayConst in _fileStyle.Split(','))
            {
                arrayFileContentTypy += arrayConst;
            }
            foreach ( var arrayConst in _hzm.Split(','))
            {
                arrayFilehzm += arrayConst;
            }
            //图片的类型
            if (arrayFileContentTypy.Contains(file.PostedFile.ContentType))
            {
                //图片的大小
                if (file.PostedFile.ContentLength <= fileSize)
                {
                    string fileName = file.PostedFile.FileName;
                    //从文件名的最后面一个点开始截取
                    int nPosition = fileName.LastIndexOf('.') + 1;
                    //取得文件的后缀名
                    string fileLast = fileName.Substring(nPosition).ToLower();
                    if (IsAllowedExtension(_hzm, fileLast))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 判断文件名是否合法
        /// </summary>
        /// <param name="file"></param>
        /// <param name="_fileStyle">系统设置规定的允许文件类型</param>
        /// <param name="_hzm">文件后缀名</param>
        /// <param name="fileSize">文件大小</param>
        /// <param name="error"></param>
        /// <returns></returns>
        public static bool CheckFile(HttpPostedFile file, string _fileStyle, string _hzm, int fileSize, ref string error)
        {
            // Size is checked first, and the error states the limit in kilobytes using integer
            // division, so 204800 bytes shows as 200k.
            if (file.ContentLength > fileSize)
            {
                error = "图片体积不能超过" + fileSize / 1024 + "k";
                return false;
            }

            //处理设置中的文件类型
            string arrayFileContentTypy = "";
            string arrayFilehzm = "";
            foreach (string arrayConst in _fileStyle.Split(','))
            {
                arrayFileContentTypy += arrayConst;
            }
            foreach (string arrayConst in _hzm.Split(','))
            {
                arrayFilehzm += arrayConst;
            }
            //图片的类型
            if (arrayFileContentTypy.Contains(file.ContentType) && file.ContentLength<=fileSize)
            {
                    string fileName = file.FileName;
                    //从文件名的最后面一个点开始截取
                    int nPosition = fileName.LastIndexOf('.') + 1;
                    //取得文件的后缀名
                    string fileLast = fileName.Substring(nPosition).ToLower();
                    if (IsAllowedExtension(_hzm, fileLast))
                    {
                        return true;
                    }
            }
            error ="图片格式不正确，只接受"+  _hzm+"格式的文件";
            return false;
        }
    }
}
