/*
 * Resolves face image URLs and manages the small and big face image files for a person on disk. An
 * upload goes through these steps in order: save to a temp folder, scan the temp file with
 * netHack, then either delete it and raise HackAlert, or write two resized copies into the small
 * and big folders and delete the temp file. Both copies share one file name, so the single stored
 * name serves both sizes in ShowFaceImage and DeleteFaceImage. Every disk method needs
 * HttpContext.Current to map virtual folders to physical paths.
 */
using System;
using System.Web;
using System.IO;

using BrivaNor.DAO.Data.BLL;
using BrivaNor.BLL.CommonFunction.Graphic;
using BrivaNor.BLL.CommonFunction.Files;
using System.Drawing;
using BrivaNor.BLL.CommonFunction;
 
using HHLimit;

namespace BrivaNor.BLL.Person
{
    public class FileManage
    {
        /// <summary>
        /// Defaults to size 1, the small image.
        /// </summary>
        public static string ShowFaceImage(object picture)
        {
            return ShowFaceImage(picture, 1);
        }
        public static string ShowFaceImage(object picture, int ImageSize)
        {
            // DBNull.ToString() gives an empty string, so a missing picture lands here; sizes 1
            // and 2 get fixed default images, while any other size gets the small folder path with
            // nothing appended.
            if (picture is DBNull || string.IsNullOrEmpty(picture.ToString()))
            {
                switch (ImageSize)
                {
                    case 1:
                        return "/content/images/person_default_face_small.jpg";
                    case 2:
                        return "/content/images/person_default_face_big.jpg";
                    default:
                        return Config.SmallFaceImageFolder + picture;
                }
            }
            // Only size 2 selects the big folder; for example size 2 with "42.jpg" gives
            // BigFaceImageFolder + "42.jpg", and size 3 falls back to the small folder.
            switch (ImageSize)
            {
                case 1:
                    return Config.SmallFaceImageFolder + picture;
                case 2:
                    return Config.BigFaceImageFolder + picture;
                default:
                    return Config.SmallFaceImageFolder + picture;
            }
        }
        /// <summary>
        /// 删除个人头像
        /// </summary>
        /// <param name="picture">文件名</param>
        public static bool DeleteFaceImage(string picture)
        {
            // An empty name deletes nothing, and the method returns true whether or not either
            // file existed.
            if (!string.IsNullOrEmpty(picture))
            {
                HttpContext h = HttpContext.Current;
                // The configured folder is prefixed with "~" so MapPath resolves it relative to
                // the application root.
                string sFilePath = h.Server.MapPath(("~" + Config.SmallFaceImageFolder)) + picture;
                if (File.Exists(sFilePath))
                {
                    File.Delete(sFilePath);
                }
                string bFilePath = h.Server.MapPath(("~" + Config.BigFaceImageFolder)) + picture;
                if (File.Exists(bFilePath))
                {
                    File.Delete(bFilePath);
                }
            }
            return true;
        }
        
        /// <summary>
        /// 个人简历头像上传
        /// </summary>
        /// <param name="fileUpload"></param>
        /// <param name="new_image_name"></param>
        public static bool UploadFaceImage(int UserID, string pname, System.Web.UI.WebControls.FileUpload fileUpload, ref string new_image_name, ref string message, ref bool HackAlert)
        {
            pname = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(pname);

            BrivaNor.BLL.Config.SizeConfig smallSize = new BrivaNor.BLL.Config.SizeConfig();
            // Allowed MIME types and extensions are passed as comma lists, and the size limit
            // comes from SizeConfig.PersonZP parsed as an int; if the check fails, the method
            // skips to the final return false.
            if (UpLoadFile.CheckFile(fileUpload.PostedFile, "image/bmp,image/jpeg,image/pjpeg,image/gif,image/x-png,image/png", "gif,bmp,jpg,png", int.Parse(smallSize.PersonZP), ref message))
            {
                HttpContext h = HttpContext.Current;
                string tmpdFilePath = h.Server.MapPath(("~" + Config.FaceImageTempFolder));
                // The temp folder is created on demand so SaveAs has a target directory.
                if (!Directory.Exists(tmpdFilePath))
                {
                    Directory.CreateDirectory(tmpdFilePath);
                }
                // The temp name is the current time to the second, so two uploads within the same
                // second map to the same path.
                string tempPath = tmpdFilePath + DateTime.Now.ToString("yyyyMMddhhmmss") + ".temp"; //获取上传后文件的保存物理路径

                //文件上传到Temp服务器
                fileUpload.SaveAs(tempPath);

                //检测文件是否为木马
                netHack hackObj = new netHack();
                // A true result means the temp file was flagged; the user ID label and the mapped
                // hacktxt.txt path are passed along with it.
                if (hackObj.ReadFile(tempPath, "个人用户ID：" + UserID, h.Server.MapPath(("~/hacktxt.txt"))))
                {
                    File.Delete(tempPath);

                    message = "【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】";
                    // The caller reads HackAlert to act on the flagged upload; message carries the
                    // warning text.
                    HackAlert = true;

                    return false;
                }
                else
                {
                    string sFilePath = h.Server.MapPath(("~" + Config.SmallFaceImageFolder));
                    string bFilePath = h.Server.MapPath(("~" + Config.BigFaceImageFolder));
                    // Both output folders are created before CreSmaPic writes into them.
                    if (!Directory.Exists(sFilePath))
                    {
                        Directory.CreateDirectory(sFilePath);
                    }
                    if (!Directory.Exists(bFilePath))
                    {
                        Directory.CreateDirectory(bFilePath);
                    }

                    // For UserID 42 the name is "42", then a 14-digit timestamp, then ".jpg"; this
                    // name is returned through new_image_name for storage.
                    new_image_name = UserID.ToString() + DateTime.Now.ToString("yyyyMMddhhmmss") + ".jpg";
                    // Both sizes are generated from the same temp file, so it must be deleted only
                    // after both calls.
                    CreateThumbnailImage.CreSmaPic(tempPath, sFilePath + new_image_name, "100|125|WH");
                    CreateThumbnailImage.CreSmaPic(tempPath, bFilePath + new_image_name, "280|350|WH");

                    //删除临时文件
                    File.Delete(tempPath);

                    message = "头像已经上传";
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 个人简历头像上传(摄像头拍取)
        /// </summary>
        /// <param name="new_image_name"></param>
        /// <param name="HackAlert"></param>
        public static bool UploadFaceImage4Camera(int UserID, string pname, Bitmap bmp, ref string new_image_name, ref string message, ref bool HackAlert)
        {
            // Unlike the file upload, a camera bitmap gets no type or size check before it is
            // saved and scanned.
            pname = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(pname);

            HttpContext h = HttpContext.Current;
            string tmpdFilePath = h.Server.MapPath(("~" + Config.FaceImageTempFolder));
            if (!Directory.Exists(tmpdFilePath))
            {
                Directory.CreateDirectory(tmpdFilePath);
            }
            string tempPath = tmpdFilePath + DateTime.Now.ToString("yyyyMMddhhmmss") + ".temp"; //获取上传后文件的保存物理路径

            //文件上传到Temp服务器
            bmp.Save(tempPath);

            //检测文件是否为木马
            netHack hackObj = new netHack();
            if (hackObj.ReadFile(tempPath, "个人用户ID：" + UserID, h.Server.MapPath(("~/hacktxt.txt"))))
            {
                File.Delete(tempPath);

                message = "【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】";
                HackAlert = true;

                return false;
            }
            else
            {
                string sFilePath = h.Server.MapPath(("~" + Config.SmallFaceImageFolder));
                string bFilePath = h.Server.MapPath(("~" + Config.BigFaceImageFolder));
                if (!Directory.Exists(sFilePath))
                {
                    Directory.CreateDirectory(sFilePath);
                }
                if (!Directory.Exists(bFilePath))
                {
                    Directory.CreateDirectory(bFilePath);
                }

                new_image_name = UserID.ToString() + DateTime.Now.ToString("yyyyMMddhhmmss") + ".jpg";
                // The camera path uses "cut" specs with different dimensions from the file upload,
                // but the same shared name in both folders.
                CreateThumbnailImage.CreSmaPic(tempPath, sFilePath + new_image_name, "93|124|cut");//93*124
                CreateThumbnailImage.CreSmaPic(tempPath, bFilePath + new_image_name, "250|333|cut");

                //删除临时文件
                File.Delete(tempPath);

                message = "头像已经上传";
                return true;
            }
        }
    }
}
