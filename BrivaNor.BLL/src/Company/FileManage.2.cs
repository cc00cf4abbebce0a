/*
 * Manages company image files on disk: logos, business licences, and business licences uploaded to
 * a temporary folder, plus the paths used to display them. Each upload method follows the same
 * steps. It validates the posted file with UpLoadFile.CheckFile, saves it under a timestamp name
 * in the image temp folder, and runs the HHLimit.netHack content check on it. It then writes
 * resized copies with CreateThumbnailImage.CreSmaPic into the target folder and deletes the temp
 * file. The new file name comes back through a ref parameter so callers such as Company.UpdateLogo
 * can store it, and the show and delete methods take that stored name. Folders come from Config
 * and are mapped to disk through HttpContext.Current, so these methods need a running web request.
 */
#region using
using System;
using BrivaNor.BLL;
using BrivaNor.BLL.CommonFunction.Files;
using BrivaNor.BLL.CommonFunction.Graphic;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;
#endregion
namespace BrivaNor.BLL.Company
{
    public class FileManage
    {
        #region Employ Logo...
        /// <summary>
        /// 显示企业Logo（小）
        /// </summary>
        public static string ShowLogo(object picture)
        {
            // Size 1 selects the small logo folder and the small default image.
            return ShowLogo(picture, 1);
        }
        public static string ShowLogo(object picture, int ImageSize)
        {
            // A value that already contains a slash is treated as a complete path or URL and
            // returned unchanged, before any folder prefix is added.
            if (picture.ToString().Contains("/"))
            {
                return picture.ToString();
            }
            else
            {
                // DBNull, an empty value and nologo.gif all count as no logo. Size 1 then gets the
                // small default image and size 2 the big one; any other size returns the small
                // folder followed by the value itself.
                if (picture is DBNull || string.IsNullOrEmpty(picture.ToString()) || picture.ToString() == "nologo.gif")
                {
                    switch (ImageSize)
                    {
                        case 1:
                            return "/content/images/company_default_logo_small.jpg";
                        case 2:
                            return "/content/images/company_default_logo_big.jpg";
                        default:
                            return Config.SmallLogoImageFolder + picture;
                    }
                }
                else
                {
                    // For a stored name such as a.jpg, size 2 gives BigLogoImageFolder + "a.jpg".
                    // Size 1 and any other size use the small folder.
                    switch (ImageSize)
                    {
                        case 1:
                            return Config.SmallLogoImageFolder + picture;
                        case 2:
                            return Config.BigLogoImageFolder + picture;
                        default:
                            return Config.SmallLogoImageFolder + picture;
                    }
                }
            }

        }
        /// <summary>
        /// 删除原logo图片
        /// </summary>
        /// <param name="picture">原文件名</param>
        /// <returns>删除是否成功</returns>
        public static bool DeleteLogoImage(string picture)
        {
            // An empty name deletes nothing. The result is true in every case, so callers cannot
            // tell whether a file existed.
            if (!string.IsNullOrEmpty(picture))
            {
                HttpContext context = HttpContext.Current;
                // The same file name is looked up in both the small and the big folder, because
                // UploadLogoImage writes one copy to each.
                string small = context.Server.MapPath("~" + Config.SmallLogoImageFolder) + picture;
                string big = context.Server.MapPath("~" + Config.BigLogoImageFolder) + picture;
                if (File.Exists(small))
                {
                    File.Delete(small);
                }
                if (File.Exists(big))
                {
                    File.Delete(big);
                }
            }
            return true;
        }
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="CompanyID">企业用户ID</param>
        /// <param name="fileUpload">上传文件控件</param>
        /// <param name="new_image_name">新文件名，如果为空，则上传失败</param>
        /// <param name="message">上传信息</param>
        /// <returns></returns>
        public static bool UploadLogoImage(int CompanyID, string pname, FileUpload fileUpload, ref string new_image_name, ref string message,ref bool HackAlert)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            Config.SizeConfig size = new Config.SizeConfig();
            // CheckFile receives the allowed MIME types, the allowed extensions and a size limit
            // parsed from SizeConfig.PersonZP. When it rejects the file, it fills message and
            // nothing is written to disk.
            if (UpLoadFile.CheckFile(fileUpload.PostedFile, "image/bmp,image/jpeg,image/pjpeg,image/gif,image/x-png,image/png", "gif,bmp,jpg,png", int.Parse(size.PersonZP), ref message))
            {
                HttpContext context = HttpContext.Current;
              string temp_Folder = context.Server.MapPath("~" + Config.ImageTempFolder);
                if (!Directory.Exists(temp_Folder))
                {
                    Directory.CreateDirectory(temp_Folder);
                }
                // The temp name is the current time to the second in the format yyyyMMddhhmmss,
                // plus .temp. The upload is saved here first so the content check can read it from
                // disk.
                string temp_file_name = temp_Folder + DateTime.Now.ToString("yyyyMMddhhmmss") + ".temp";
                fileUpload.SaveAs(temp_file_name);
                //判断此文件是否黑文件
                if (new HHLimit.netHack().ReadFile(temp_file_name, "企业用户ID：" + CompanyID, context.Server.MapPath("~/hacktxt.txt")))
                {
                    File.Delete(temp_file_name);
                    message = "【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】";
                    HackAlert = true;
                    return false;
                }
                string small_image_folder =context.Server.MapPath("~" + Config.SmallLogoImageFolder);
                string big_image_folder = context.Server.MapPath("~" + Config.BigLogoImageFolder);
                // Both output folders are created when missing so that CreSmaPic can write into
                // them.
                if (!Directory.Exists(small_image_folder))
                {
                    Directory.CreateDirectory(small_image_folder);
                }
                if (!Directory.Exists(big_image_folder))
                {
                    Directory.CreateDirectory(big_image_folder);
                }
                #region 命名并保存文件
                //old name | sw | sh | dm
                new_image_name = CompanyID.ToString() + DateTime.Now.ToString("yyyyMMddhhmmss") + ".jpg";
                //生成缩略图
                CreateThumbnailImage.CreSmaPic(temp_file_name, small_image_folder + new_image_name, "150" + "|" + "66" + "|" + "cut");
                // The big copy uses the spec 250|110|cut, following the small copy's 150|66|cut
                // above; each spec is width, height and mode separated by '|'. Both copies share
                // new_image_name: the company ID, the timestamp and .jpg.
                CreateThumbnailImage.CreSmaPic(temp_file_name, big_image_folder + new_image_name, "250" + "|" + "110" + "|" + "cut");
                // The temp file is removed only after both copies exist, because each CreSmaPic
                // call reads from it.
                File.Delete(temp_file_name);
                message = "Logo已经上传";
                return true;
                #endregion

            }
            else
            {
                // The failure reason is whatever CheckFile wrote into message. new_image_name
                // keeps the value the caller passed in.
                return false;
            }
        }
        #endregion
        #region Employ BusinessLicense
        /// <summary>
        /// 显示营业执照
        /// </summary>
        public static string ShowBusinessLicense(object picture)
        {
            // Unlike ShowLogo, there is no slash check. Any non-empty value is prefixed with
            // BusinessLicenseImageFolder, while DBNull or an empty value gives the default licence
            // image.
            if (picture is DBNull || string.IsNullOrEmpty(picture.ToString()))
            {
                return "/content/images/company_default_BusinessLicense.jpg";
            }
            else
            {
                return Config.BusinessLicenseImageFolder + picture;
            }
        }
        /// <summary>
        /// 删除原营业执照图片
        /// </summary>
        /// <param name="picture">原文件名</param>
        /// <returns>删除是否成功</returns>
        public static bool DeleteBusinessLicenseImage(string picture)
        {
            if (!string.IsNullOrEmpty(picture))
            {
                HttpContext context = HttpContext.Current;
                // A licence has a single copy, so only one path in BusinessLicenseImageFolder is
                // checked and deleted. As with logos, the result is always true.
                string local = context.Server.MapPath("~" + Config.BusinessLicenseImageFolder) + picture;
                if (File.Exists(local))
                {
                    File.Delete(local);
                }
            }
            return true;
        }
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="CompanyID">企业用户ID</param>
        /// <param name="fileUpload">上传文件控件</param>
        /// <param name="new_image_name">新文件名，如果为空，则上传失败</param>
        /// <param name="message">上传信息</param>
        /// <returns></returns>
        public static bool UploadBusinessLicense(int CompanyID, string pname, FileUpload fileUpload, ref string new_image_name, ref string message, ref bool HackAlert)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            Config.SizeConfig size = new Config.SizeConfig();
            // Validation, temp save and content check are the same as in UploadLogoImage,
            // including the size limit from PersonZP. Only the output folder and the resize spec
            // differ.
            if (UpLoadFile.CheckFile(fileUpload.PostedFile, "image/bmp,image/jpeg,image/pjpeg,image/gif,image/x-png,image/png", "gif,bmp,jpg,png", int.Parse(size.PersonZP), ref message))
            {
                HttpContext context = HttpContext.Current;
                string temp_Folder = context.Server.MapPath("~" + Config.ImageTempFolder);
                if (!Directory.Exists(temp_Folder))
                {
                    Directory.CreateDirectory(temp_Folder);
                }
                string temp_file_name = temp_Folder + DateTime.Now.ToString("yyyyMMddhhmmss") + ".temp";
                fileUpload.SaveAs(temp_file_name);
                //判断此文件是否黑文件
                if (new HHLimit.netHack().ReadFile(temp_file_name, "企业用户ID：" + CompanyID, context.Server.MapPath("~/hacktxt.txt")))
                {
                    File.Delete(temp_file_name);
                    message = "【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】";
                    HackAlert = true;
                    return false;
                }
                string local_image_folder = context.Server.MapPath("~" + Config.BusinessLicenseImageFolder);
               
                if (!Directory.Exists(local_image_folder))
                {
                    Directory.CreateDirectory(local_image_folder);
                }
                #region 命名并保存文件
                //old name | sw | sh | dm
                new_image_name = CompanyID.ToString() + DateTime.Now.ToString("yyyyMMddhhmmss") + ".jpg";
                //生成缩略图
                CreateThumbnailImage.CreSmaPic(temp_file_name, local_image_folder + new_image_name, "800" + "|" + "0" + "|" + "MaxW");
                File.Delete(temp_file_name);
                message = "Logo已经上传";
                return true;
                #endregion

            }
            else
            {
                return false;
            }
        }
        #endregion
        #region Temp
        /// <summary>
        /// Moves a licence from the temporary folder to the live folder under the same file name.
        /// It returns false when no temporary file has that name.
        /// </summary>
        public static bool MoveTempBusinessLicense2Live(string picture)
        {
            HttpContext context = HttpContext.Current;
            string BusinessLicenseImageFolderTemp=context.Server.MapPath("~" + Config.BusinessLicenseImageFolderTemp + picture);
            string BusinessLicenseImageFolder=context.Server.MapPath("~" + Config.BusinessLicenseImageFolder + picture);
            if (File.Exists(BusinessLicenseImageFolderTemp))
            {
                // Any live file with the same name is deleted first, because File.Move throws when
                // the destination already exists.
                DeleteBusinessLicenseImage(picture);
                File.Move(BusinessLicenseImageFolderTemp, BusinessLicenseImageFolder);
                DeleteTempBusinessLicenseImage(picture);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 显示临时营业执照
        /// </summary>
        public static string ShowTempBusinessLicense(object picture)
        {
            // Same rule as ShowBusinessLicense, but the prefix is the temporary licence folder,
            // for names produced by UploadTempBusinessLicense.
            if (picture is DBNull || string.IsNullOrEmpty(picture.ToString()))
            {
                return "/content/images/company_default_BusinessLicense.jpg";
            }
            else
            {
                return Config.BusinessLicenseImageFolderTemp + picture;
            }
        }
        /// <summary>
        /// 删除临时营业执照图片
        /// </summary>
        /// <param name="picture">原文件名</param>
        /// <returns>删除是否成功</returns>
        public static bool DeleteTempBusinessLicenseImage(string picture)
        {
            // Mirrors DeleteBusinessLicenseImage for the temporary folder;
            // MoveTempBusinessLicense2Live calls it after the move.
            if (!string.IsNullOrEmpty(picture))
            {
                HttpContext context = HttpContext.Current;
                string local = context.Server.MapPath("~" + Config.BusinessLicenseImageFolderTemp) + picture;
                if (File.Exists(local))
                {
                    File.Delete(local);
                }
            }
            return true;
        }
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="fileUpload">上传文件控件</param>
        /// <param name="new_image_name">新文件名，如果为空，则上传失败</param>
        /// <param name="message">上传信息</param>
        /// <returns></returns>
         public static bool UploadTempBusinessLicense(FileUpload fileUpload, ref string new_image_name, ref string message, ref bool HackAlert)
        {
            // This overload takes the FileUpload control and reads its PostedFile. The overload
            // below takes an HttpPostedFile directly and otherwise runs the same steps.
            Config.SizeConfig size = new Config.SizeConfig();
            if (UpLoadFile.CheckFile(fileUpload.PostedFile, "image/bmp,image/jpeg,image/pjpeg,image/gif,image/x-png,image/png", "gif,bmp,jpg,png", int.Parse(size.PersonZP), ref message))
            {
                HttpContext context = HttpContext.Current;
                string temp_Folder = context.Server.MapPath("~" + Config.ImageTempFolder);
                if (!Directory.Exists(temp_Folder))
                {
                    Directory.CreateDirectory(temp_Folder);
                }
                string temp_file_name = temp_Folder + DateTime.Now.ToString("yyyyMMddhhmmss") + ".temp";
                fileUpload.SaveAs(temp_file_name);
                //判断此文件是否黑文件
                if (new HHLimit.netHack().ReadFile(temp_file_name, "注册时临时上传的营业执照", context.Server.MapPath("~/hacktxt.txt")))
                {
                    File.Delete(temp_file_name);
                    message = "【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】";
                    HackAlert = true;
                    return false;
                }
                string local_image_folder = context.Server.MapPath("~" + Config.BusinessLicenseImageFolderTemp);

                if (!Directory.Exists(local_image_folder))
                {
                    Directory.CreateDirectory(local_image_folder);
                }
                #region 命名并保存文件
                //old name | sw | sh | dm
                new_image_name = DateTime.Now.ToString("yyyyMMddhhmmss") + ".jpg";
                //生成缩略图
                CreateThumbnailImage.CreSmaPic(temp_file_name, local_image_folder + new_image_name, "800" + "|" + "0" + "|" + "MaxW");
                // The stored name carries no company ID, only the timestamp and .jpg.
                // MoveTempBusinessLicense2Live later moves the file under that same name.
                File.Delete(temp_file_name);
                message = "营业执照已经上传";
                return true;
                #endregion

            }
            else
            {
                return false;
            }
        }
         /// <summary>
         /// For callers that already hold an HttpPostedFile rather than a FileUpload control.
         /// CheckFile and SaveAs are called on it directly.
         /// </summary>
         public static bool UploadTempBusinessLicense(HttpPostedFile fileUpload, ref string new_image_name, ref string message, ref bool HackAlert)
        {
            Config.SizeConfig size = new Config.SizeConfig();
            if (UpLoadFile.CheckFile(fileUpload, "image/bmp,image/jpeg,image/pjpeg,image/gif,image/x-png,image/png", "gif,bmp,jpg,png", int.Parse(size.PersonZP), ref message))
            {
                HttpContext context = HttpContext.Current;
                string temp_Folder = context.Server.MapPath("~" + Config.ImageTempFolder);
                if (!Directory.Exists(temp_Folder))
                {
                    Directory.CreateDirectory(temp_Folder);
                }
                string temp_file_name = temp_Folder + DateTime.Now.ToString("yyyyMMddhhmmss") + ".temp";
                fileUpload.SaveAs(temp_file_name);
                //判断此文件是否黑文件
                if (new HHLimit.netHack().ReadFile(temp_file_name, "注册时临时上传的营业执照", context.Server.MapPath("~/hacktxt.txt")))
                {
                    File.Delete(temp_file_name);
                    message = "【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】";
                    HackAlert = true;
                    return false;
                }
                string local_image_folder = context.Server.MapPath("~" + Config.BusinessLicenseImageFolderTemp);

                if (!Directory.Exists(local_image_folder))
                {
                    Directory.CreateDirectory(local_image_folder);
                }
                #region 命名并保存文件
                //old name | sw | sh | dm
                new_image_name = DateTime.Now.ToString("yyyyMMddhhmmss") + ".jpg";
                //生成缩略图
                CreateThumbnailImage.CreSmaPic(temp_file_name, local_image_folder + new_image_name, "800" + "|" + "0" + "|" + "MaxW");
                File.Delete(temp_file_name);
                message = "营业执照已经上传";
                return true;
                #endregion

            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
