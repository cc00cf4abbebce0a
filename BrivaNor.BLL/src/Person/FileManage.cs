/*
 * Builds URLs for member face images and manages the image files on disk: deleting both sizes, and
 * storing new uploads from a form file or a camera bitmap. Both upload paths follow one flow. The
 * input is saved to a uniquely named .temp file in Config.FaceImageTempFolder and run through
 * netHack.ReadFile. When that returns true, the temp file is deleted and HackAlert is set.
 * Otherwise a small and a big image with the same name are rendered into the small and big
 * folders, and the temp file is deleted. The returned new_image_name is what ShowFaceImage and
 * DeleteFaceImage later join with those folder paths.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Model.Person.Resume;

namespace BrivaNor.BLL.Person
{
    /// <summary>
    /// 用户头像管理
    /// </summary>
    public class FileManage
    {
        /// <summary>
        /// 显示用户头像
        /// </summary>
        /// <param name="picture"></param>
        /// <returns></returns>
        public static string ShowFaceImage(object picture)
        {
            // Defaults to size 1, the small image.
            return ShowFaceImage(picture, 1);
        }

        /// <summary>
        /// 显示用户头像
        /// </summary>
        /// <param name="picture"></param>
        /// <param name="ImageSize">返回以下地址：1、小头像  2、大头像  其他、小头像 </param>
        /// <returns></returns>
        public static string ShowFaceImage(object picture, int ImageSize)
        {
            // DBNull or an empty string means the member has no picture, so the default images are
            // returned for sizes 1 and 2.
            if (picture is DBNull || string.IsNullOrEmpty(picture.ToString()))
            {
                switch (ImageSize)
                {
                    case 1: return "/content/images/person_default_face_small.jpg";
                    case 2: return "/content/images/person_default_face_big.jpg";
                    // Any other size joins the small folder with the empty picture value; DBNull
                    // concatenates as an empty string, so the result is just the folder path.
                    default: return Config.SmallFaceImageFolder + picture;
                }
            }
            else
            {
                // Stored pictures are bare file names. Size 2 picks the big folder and anything
                // else the small one; for example, "123.jpg" with size 2 gives
                // Config.BigFaceImageFolder + "123.jpg".
                switch (ImageSize)
                {
                    case 1: return Config.SmallFaceImageFolder + picture.ToString();
                    case 2: return Config.BigFaceImageFolder + picture.ToString();
                    default: return Config.SmallFaceImageFolder + picture.ToString();
                }
            }
        }

        /// <summary>
        /// 删除用户头像
        /// </summary>
        /// <param name="picture"></param>
        /// <returns></returns>
        public static bool DeleteFaceImage(string picture)
        {
            // An empty name deletes nothing. The method returns true whenever it does not throw,
            // whether or not the files existed.
            if (!string.IsNullOrEmpty(picture))
            {
                HttpContext hc = HttpContext.Current;
                // "~" is prepended so the configured folder is resolved from the application root.
                // The picture name is then appended to the mapped physical path, and each size is
                // deleted only if the file exists.
                string uploadFolder_sma = hc.Server.MapPath("~" + Config.SmallFaceImageFolder) + picture;
                if (File.Exists(uploadFolder_sma))
                {
                    File.Delete(uploadFolder_sma);
                }

                string uploadFolder_big = hc.Server.MapPath("~" + Config.BigFaceImageFolder) + picture;
                if (File.Exists(uploadFolder_big))
                {
                    File.Delete(uploadFolder_big);
                }
            }
            return true;
        }

        /// <summary>
        /// 上传头像
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="pname"></param>
        /// <param name="fileUpload"></param>
        /// <param name="new_image_name"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool UploadFaceImage(int UserID, string pname, FileUpload fileUpload, ref string new_image_name, ref string message, ref bool HackAlert)
        {
            pname = StrEncode.FormatStr(pname);

            // The parsed PersonZP value from SizeConfig goes to CheckFile alongside the accepted
            // MIME types and extensions; int.Parse throws if that value is not numeric.
            BrivaNor.BLL.Config.SizeConfig sc = new BrivaNor.BLL.Config.SizeConfig();
            //检查文件
            if (CommonFunction.Files.UpLoadFile.CheckFile(fileUpload.PostedFile, "image/bmp,image/jpeg,image/pjpeg,image/gif,image/x-png,image/png", "gif,bmp,jpg,png", int.Parse(sc.PersonZP), ref message))
            {
                //创建目录
                HttpContext hc = HttpContext.Current;
                string uploadtemp = hc.Server.MapPath("~" + Config.FaceImageTempFolder);
                if (!Directory.Exists(uploadtemp))
                {
                    Directory.CreateDirectory(uploadtemp);
                }

                //保存文件
                string filename = uploadtemp + DateTime.Now.ToString("yyyyMMddhhmmss") + Guid.NewGuid().ToString("N") + ".temp";
                fileUpload.SaveAs(filename);

                //检测非法文件
                HHLimit.netHack nh = new HHLimit.netHack();
                // The saved upload is scanned before any image is generated. On a hit, the temp
                // file is removed and HackAlert is set; the message announces a forced sign-out,
                // which is left to the caller to carry out.
                if (nh.ReadFile(filename, "个人用户ID：" + UserID.ToString(), hc.Server.MapPath("~/hacktxt.txt")))
                {
                    File.Delete(filename);
                    message = "【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】";
                    HackAlert = true;
                    return false;
                }

                //文件上传文件路径
                string uploadFolder_sma = hc.Server.MapPath("~" + Config.SmallFaceImageFolder);
                string uploadFolder_big = hc.Server.MapPath("~" + Config.BigFaceImageFolder);

                // Both destination folders are created on demand so CreSmaPic can write into them.
                if (!Directory.Exists(uploadFolder_sma))
                {
                    Directory.CreateDirectory(uploadFolder_sma);
                }
                if (!Directory.Exists(uploadFolder_big))
                {
                    Directory.CreateDirectory(uploadFolder_big);
                }

                //生成新文件名，同时也是头像的名称
                new_image_name = UserID.ToString() + DateTime.Now.ToString("yyyyMMddhhmmss") + ".jpg";
                //先生成缩略图，再生成大图

                //缩略图
                BrivaNor.BLL.CommonFunction.Graphic.CreateThumbnailImage.CreSmaPic(filename, uploadFolder_sma + new_image_name, "100|125|WH");
                //大图
                BrivaNor.BLL.CommonFunction.Graphic.CreateThumbnailImage.CreSmaPic(filename, uploadFolder_big + new_image_name, "280|350|WH");

                //删除原文件
                File.Delete(filename);
                // At this point both sizes have been written from the temp file under the same
                // new_image_name (user ID, timestamp, ".jpg") using the "100|125|WH" and
                // "280|350|WH" specs, and the temp file is deleted.
                message = "头像已经上传";
                return true;
            }

            // Reached only when CheckFile rejects the file. No temp file is saved in that case,
            // and message holds whatever CheckFile set.
            return false;
        }

        /// <summary>
        /// 上传头像，通过flash的摄像头
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="pname"></param>
        /// <param name="bmp"></param>
        /// <param name="new_image_name"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool UploadFaceImage4Camera(int UserID, string pname, Bitmap bmp, ref string new_image_name, ref string message, ref bool HackAlert)
        {
            pname = StrEncode.FormatStr(pname);

            //创建目录
            HttpContext hc = HttpContext.Current;
            string uploadtemp = hc.Server.MapPath("~" + Config.FaceImageTempFolder);
            if (!Directory.Exists(uploadtemp))
            {
                Directory.CreateDirectory(uploadtemp);
            }

            //保存文件
            string filename = uploadtemp + DateTime.Now.ToString("yyyyMMddhhmmss") + Guid.NewGuid().ToString("N") + ".temp";
            // Bitmap.Save with only a path writes in the image's RawFormat, falling back to PNG
            // when that format has no encoder.
            bmp.Save(filename);

            //检测非法文件
            HHLimit.netHack nh = new HHLimit.netHack();
            // Same scan as the form upload: the temp file is removed and HackAlert is set before
            // any image is produced.
            if (nh.ReadFile(filename, "个人用户ID：" + UserID.ToString(), hc.Server.MapPath("~/hacktxt.txt")))
            {
                File.Delete(filename);
                message = "【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】";
                HackAlert = true;
                return false;
            }

            //文件上传文件路径
            string uploadFolder_sma = hc.Server.MapPath("~" + Config.SmallFaceImageFolder);
            string uploadFolder_big = hc.Server.MapPath("~" + Config.BigFaceImageFolder);

            if (!Directory.Exists(uploadFolder_sma))
            {
                Directory.CreateDirectory(uploadFolder_sma);
            }
            if (!Directory.Exists(uploadFolder_big))
            {
                Directory.CreateDirectory(uploadFolder_big);
            }

            //生成新文件名，同时也是图片缩略图的名称
            new_image_name = UserID.ToString() + DateTime.Now.ToString("yyyyMMddhhmmss") + ".jpg";
            //缩略图
            BrivaNor.BLL.CommonFunction.Graphic.CreateThumbnailImage.CreSmaPic(filename, uploadFolder_sma + new_image_name, "93|124|cut");
            //大图
            BrivaNor.BLL.CommonFunction.Graphic.CreateThumbnailImage.CreSmaPic(filename, uploadFolder_big + new_image_name, "250|333|cut");
            //删除原文件
            File.Delete(filename);

            // Both sizes use the same naming as the form upload but with the "93|124|cut" and
            // "250|333|cut" specs. The method returns true once both files are written and the
            // temp file is deleted.
            message = "头像已经上传";
            return true;
        }


    }

}
