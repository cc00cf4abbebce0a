/*
 * Maps stored image names to URLs and manages the files behind them for company logos and business
 * licenses, taking every folder from Config. ShowLogo and ShowBusinessLicense return a value
 * containing "/" unchanged, a default image for an empty value, and otherwise folder plus name.
 * Each Upload method checks the file with CheckFile, saves it as a .temp file in ImageTempFolder,
 * runs netHack.ReadFile on it, writes resized .jpg output with CreSmaPic and deletes the temp
 * file. Registration uploads stay in BusinessLicenseImageFolderTemp until
 * MoveTempBusinessLicense2Live moves them to the live folder.
 */
using System;
using System.Web;
using System.IO;
using System.Web.UI.WebControls;
using BrivaNor.Model.Company.Account.Enums;
namespace BrivaNor.BLL.Company
{
    /// <summary>
    /// 文件管理类
    /// </summary>
    public class FileManage
    {
        #region Logo
        /// <summary>
        /// 显示根据后台配置确定，默认小
        /// </summary>
        /// <param name="picture"></param>
        /// <returns></returns>
        public static string ShowLogo(object picture)
        {
            // Size 1 selects the small variant, so callers get the small folder path or the small
            // default image.
            return ShowLogo(picture, 1);
        }
        /// <summary>
        /// 显示 1=小图，2=大图
        /// </summary>
        /// <param name="picture"></param>
        /// <param name="ImageSize"></param>
        /// <returns></returns>
        public static string ShowLogo(object picture, int ImageSize)
        {
            //2012/09/03 新增
            if (picture.ToString().IndexOf("/") > -1)
            {
                // A value that already contains "/" is treated as a full path and returned
                // untouched, before any null or default check. DBNull turns into an empty string,
                // so it falls through to the next branch.
                return picture.ToString();
            }
            else
            {
                // Empty, DBNull and the literal "nologo.gif" all count as no logo. Sizes 1 and 2
                // give the default images. Any other size reaches the default case, which returns
                // the small folder plus the value; for an empty value that is just the folder.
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
                    // Example: picture "57abc.jpg" with size 2 gives BigLogoImageFolder +
                    // "57abc.jpg". Every size other than 1 and 2 uses the small folder.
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
        /// 删除Logo
        /// </summary>
        /// <param name="picture"></param>
        /// <returns></returns>
        public static bool DeleteLogoImage(string picture)
        {
            // UploadLogoImage writes the same file name into both the small and the big folder, so
            // both copies are removed here. A missing file is skipped. The method returns true in
            // every case, including an empty name.
            if (!string.IsNullOrEmpty(picture))
            {
                HttpContext context = HttpContext.Current;
                string ImagePath = context.Server.MapPath("~" + Config.SmallLogoImageFolder) + picture;
                if (File.Exists(ImagePath))
                {
                    File.Delete(ImagePath);
                }
                string ImagePath2 = context.Server.MapPath("~" + Config.BigLogoImageFolder) + picture;
                if (File.Exists(ImagePath2))
                {
                    File.Delete(ImagePath2);
                }
            }
            return true;
        }

        /// <summary>
        /// 更新logo图片
        /// </summary>
        /// <param name="fileUpload"></param>
        /// <param name="new_image_name"></param>
        /// <param name="message"></param>
        /// <param name="HackAlert"></param>
        /// <returns></returns>
        public static bool UploadLogoImage(int CompanyID, string pname, FileUpload fileUpload, ref string new_image_name, ref string message, ref bool HackAlert)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            BrivaNor.BLL.Config.SizeConfig sizeconfig = new Config.SizeConfig();
            // The size limit is parsed from SizeConfig.PersonZP with int.Parse, so a non-numeric
            // setting throws here. On rejection CheckFile fills message, and this method writes
            // nothing to disk.
            if (CommonFunction.Files.UpLoadFile.CheckFile(fileUpload.PostedFile, "image/bmp,image/jpeg,image/pjpeg,image/gif,image/x-png,image/png", "gif,bmp,jpg,png", int.Parse(sizeconfig.PersonZP), ref message))
            {
                HttpContext context = HttpContext.Current;
                string TempPath = context.Server.MapPath("~" + Config.ImageTempFolder);
                if (!Directory.Exists(TempPath))
                {
                    Directory.CreateDirectory(TempPath);
                }
                //20081002 按年月日时分秒格式命名图片
                string temp_image_name = TempPath + DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N") + ".temp";

                // The temp name joins a 14-digit yyyyMMddHHmmss stamp, a 32-character GUID in N
                // format and ".temp", so uploads in the same second still get distinct names. The
                // raw upload is saved before its content is checked.
                fileUpload.SaveAs(temp_image_name);
                HHLimit.netHack nh = new HHLimit.netHack();
                // When ReadFile returns true, the temp file is deleted, message gets the warning
                // text, HackAlert is set for the caller, and no image is produced. The second
                // argument labels the upload with the company ID. The third is the mapped path of
                // hacktxt.txt.
                if (nh.ReadFile(temp_image_name, "企业用户ID：" + CompanyID.ToString(), context.Server.MapPath("~/hacktxt.txt")))
                {
                    File.Delete(temp_image_name);
                    message = "【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】";
                    HackAlert = true;
                    return false;
                }
                // The output folders are created on demand before the thumbnails are written.
                string logo_small_img = context.Server.MapPath("~" + Config.SmallLogoImageFolder);
                string logo_big_img = context.Server.MapPath("~" + Config.BigLogoImageFolder);
                if (!Directory.Exists(logo_small_img))
                {
                    Directory.CreateDirectory(logo_small_img);
                }
                if (!Directory.Exists(logo_big_img))
                {
                    Directory.CreateDirectory(logo_big_img);
                }
                // The final name is the company ID, then a DateTime.Now stamp in yyyyMMddhhmmss
                // format, then ".jpg". For example, ID 57 gives "57", then 14 digits, then ".jpg",
                // whatever the uploaded format was. The same name is used in both folders, which
                // DeleteLogoImage and ShowLogo rely on.
                new_image_name = CompanyID + DateTime.Now.ToString("yyyyMMddhhmmss") + ".jpg";
                // Both outputs are made from the same temp file with different size
                // specifications, so the temp file can only be deleted after the second call.
                CommonFunction.Graphic.CreateThumbnailImage.CreSmaPic(temp_image_name, logo_small_img + new_image_name, "150|66|cut");
                CommonFunction.Graphic.CreateThumbnailImage.CreSmaPic(temp_image_name, logo_big_img + new_image_name, "250|110|cut");
                //删除临时文件
                File.Delete(temp_image_name);
                message = "Logo已经上传";
                return true;
            }
            return false;
        }
        #endregion

        #region BusinessLicense
        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="picture"></param>
        /// <returns></returns>
        public static string ShowBusinessLicense(object picture)
        {
            //2012/09/03 新增
            if (picture.ToString().IndexOf("/") > -1)
            {
                // Uses the same rule as ShowLogo. A value containing "/" is returned as a full
                // path. Otherwise DBNull or empty gives the default license image, and anything
                // else gets BusinessLicenseImageFolder as a prefix.
                return picture.ToString();
            }
            else
            {
                if (picture is DBNull || string.IsNullOrEmpty(picture.ToString()))
                {
                    return "/content/images/company_default_BusinessLicense.jpg";
                }
                else
                {
                    return Config.BusinessLicenseImageFolder + picture;
                }
            }

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="picture"></param>
        /// <returns></returns>
        public static bool DeleteBusinessLicenseImage(string picture)
        {
            // Only the live license folder is touched; DeleteTempBusinessLicenseImage handles the
            // registration copy in the temp folder. Returns true whether or not a file existed.
            if (!string.IsNullOrEmpty(picture))
            {
                HttpContext context = HttpContext.Current;
                string ImagePath = context.Server.MapPath("~" + Config.BusinessLicenseImageFolder) + picture;
                if (File.Exists(ImagePath))
                {
                    File.Delete(ImagePath);
                }
            }
            return true;
        }

        /// <summary>
        /// 更新营业执照图片
        /// </summary>
        /// <param name="fileUpload"></param>
        /// <param name="new_image_name"></param>
        /// <param name="message"></param>
        /// <param name="HackAlert"></param>
        /// <returns></returns>
        public static bool UploadBusinessLicense(int CompanyID, string pname, FileUpload fileUpload, ref string new_image_name, ref string message, ref bool HackAlert)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            BrivaNor.BLL.Config.SizeConfig sizeconfig = new Config.SizeConfig();
            // Runs the same pipeline as UploadLogoImage, but writes a single output into
            // BusinessLicenseImageFolder, again named from CompanyID.
            // Company.UpdateBusinessLicense deletes the previous file and stores this name only
            // after this method returns true.
            if (CommonFunction.Files.UpLoadFile.CheckFile(fileUpload.PostedFile, "image/bmp,image/jpeg,image/pjpeg,image/gif,image/x-png,image/png", "gif,bmp,jpg,png", int.Parse(sizeconfig.PersonZP), ref message))
            {
                HttpContext context = HttpContext.Current;
                string TempPath = context.Server.MapPath("~" + Config.ImageTempFolder);
                if (!Directory.Exists(TempPath))
                {
                    Directory.CreateDirectory(TempPath);
                }
                //20081002 按年月日时分秒格式命名图片
                string temp_image_name = TempPath + DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N") + ".temp";
                fileUpload.SaveAs(temp_image_name);
                HHLimit.netHack nh = new HHLimit.netHack();
                if (nh.ReadFile(temp_image_name, "企业用户ID：" + CompanyID.ToString(), context.Server.MapPath("~/hacktxt.txt")))
                {
                    File.Delete(temp_image_name);
                    message = "【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】";
                    HackAlert = true;
                    return false;
                }
                string logo_big_img = context.Server.MapPath("~" + Config.BusinessLicenseImageFolder);
                if (!Directory.Exists(logo_big_img))
                {
                    Directory.CreateDirectory(logo_big_img);
                }
                new_image_name = CompanyID + DateTime.Now.ToString("yyyyMMddhhmmss") + ".jpg";
                CommonFunction.Graphic.CreateThumbnailImage.CreSmaPic(temp_image_name, logo_big_img + new_image_name, "800|0|MaxW");
                //删除临时原始文件
                File.Delete(temp_image_name);
                message = "Logo已经上传";
                return true;
            }
            return false;
        }

        /// <summary>
        /// 把临时文件转化为正式文件
        /// </summary>
        /// <param name="picture">文件名，不带路径</param>
        /// <returns></returns>
        public static bool MoveTempBusinessLicense2Live(string picture)
        {
            HttpContext context = HttpContext.Current;
            // Both paths are built by mapping folder and file name together, so picture must be a
            // bare file name, as its parameter note says.
            string ImagePathTemp = context.Server.MapPath("~" + Config.BusinessLicenseImageFolderTemp + picture);
            string ImagePath = context.Server.MapPath("~" + Config.BusinessLicenseImageFolder + picture);
            if (File.Exists(ImagePathTemp))//临时文件存在
            {
                // Any live file with the same name is deleted first, because File.Move throws when
                // the destination already exists. When the temp file is missing, the method
                // returns false and changes nothing.
                DeleteBusinessLicenseImage(picture);
                File.Move(ImagePathTemp, ImagePath);
                DeleteTempBusinessLicenseImage(ImagePathTemp);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 显示临时营业执照
        /// </summary>
        /// <param name="picture"></param>
        /// <returns></returns>
        public static string ShowTempBusinessLicense(object picture)
        {
            // Unlike ShowBusinessLicense, there is no "/" check, so every non-empty value gets
            // BusinessLicenseImageFolderTemp as a prefix.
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
        /// 删除临时营业执照
        /// </summary>
        /// <param name="picture"></param>
        /// <returns></returns>
        public static bool DeleteTempBusinessLicenseImage(string picture)
        {
            // The name is appended to the mapped BusinessLicenseImageFolderTemp path. Empty input
            // does nothing, and true is returned in every case.
            if (!string.IsNullOrEmpty(picture))
            {
                HttpContext context = HttpContext.Current;
                string ImagePath = context.Server.MapPath("~" + Config.BusinessLicenseImageFolderTemp) + picture;
                if (File.Exists(ImagePath))
                {
                    File.Delete(ImagePath);
                }
            }
            return true;
        }

        /// <summary>
        /// 上传临时营业执照图片
        /// </summary>
        /// <param name="fileUpload"></param>
        /// <param name="new_image_name"></param>
        /// <param name="message"></param>
        /// <param name="HackAlert"></param>
        /// <returns></returns>
        public static bool UploadTempBusinessLicense(FileUpload fileUpload, ref string new_image_name, ref string message, ref bool HackAlert)
        {
            // This registration variant takes no company ID. Its ReadFile label is therefore fixed
            // text, and its output name is a timestamp plus a GUID rather than an ID-based name.
            BrivaNor.BLL.Config.SizeConfig sizeconfig = new Config.SizeConfig();
            if (CommonFunction.Files.UpLoadFile.CheckFile(fileUpload.PostedFile, "image/bmp,image/jpeg,image/pjpeg,image/gif,image/x-png,image/png", "gif,bmp,jpg,png", int.Parse(sizeconfig.PersonZP), ref message))
            {
                HttpContext context = HttpContext.Current;
                string TempPath = context.Server.MapPath("~" + Config.ImageTempFolder);
                if (!Directory.Exists(TempPath))
                {
                    Directory.CreateDirectory(TempPath);
                }
                //20081002 按年月日时分秒格式命名图片
                string temp_image_name = TempPath + DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N") + ".temp";
                fileUpload.SaveAs(temp_image_name);
                HHLimit.netHack nh = new HHLimit.netHack();
                if (nh.ReadFile(temp_image_name, "注册时临时上传的营业执照", context.Server.MapPath("~/hacktxt.txt")))
                {
                    File.Delete(temp_image_name);
                    message = "【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】";
                    HackAlert = true;
                    return false;
                }
                string logo_big_img = context.Server.MapPath("~" + Config.BusinessLicenseImageFolderTemp);
                if (!Directory.Exists(logo_big_img))
                {
                    Directory.CreateDirectory(logo_big_img);
                }
                // The output name is a 14-digit yyyyMMddHHmmss stamp, a 32-character GUID and
                // ".jpg". It is a bare name in the temp license folder, the form
                // MoveTempBusinessLicense2Live takes as picture.
                new_image_name = DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N") + ".jpg";
                CommonFunction.Graphic.CreateThumbnailImage.CreSmaPic(temp_image_name, logo_big_img + new_image_name, "800|0|MaxW");
                //删除临时原始文件
                File.Delete(temp_image_name);
                message = "营业执照已经上传";
                return true;
            }
            return false;
        }

        /// <summary>
        /// 企业注册时文件上传
        /// 20130117
        /// </summary>
        /// <param name="fileUpload"></param>
        /// <param name="new_image_name"></param>
        /// <param name="message"></param>
        /// <param name="HackAlert"></param>
        /// <returns></returns>
        public static bool UploadTempBusinessLicense(System.Web.HttpPostedFile fileUpload, ref string new_image_name, ref string message, ref bool HackAlert)
        {
            BrivaNor.BLL.Config.SizeConfig sizeconfig = new Config.SizeConfig();
            // Same steps as the FileUpload overload, but it checks and saves an HttpPostedFile
            // directly instead of reading PostedFile from a FileUpload control.
            if (CommonFunction.Files.UpLoadFile.CheckFile(fileUpload, "image/bmp,image/jpeg,image/pjpeg,image/gif,image/x-png,image/png", "gif,bmp,jpg,png", int.Parse(sizeconfig.PersonZP), ref message))
            {
                HttpContext context = HttpContext.Current;
                string TempPath = context.Server.MapPath("~" + Config.ImageTempFolder);
                if (!Directory.Exists(TempPath))
                {
                    Directory.CreateDirectory(TempPath);
                }
                //20081002 按年月日时分秒格式命名图片
                string temp_image_name = TempPath + DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N") + ".temp";
                fileUpload.SaveAs(temp_image_name);
                HHLimit.netHack nh = new HHLimit.netHack();
                if (nh.ReadFile(temp_image_name, "注册时临时上传的营业执照", context.Server.MapPath("~/hacktxt.txt")))
                {
                    File.Delete(temp_image_name);
                    message = "【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】";
                    HackAlert = true;
                    return false;
                }
                string logo_big_img = context.Server.MapPath("~" + Config.BusinessLicenseImageFolderTemp);
                if (!Directory.Exists(logo_big_img))
                {
                    Directory.CreateDirectory(logo_big_img);
                }
                new_image_name = DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N") + ".jpg";
                CommonFunction.Graphic.CreateThumbnailImage.CreSmaPic(temp_image_name, logo_big_img + new_image_name, "800|0|MaxW");
                //删除临时原始文件
                File.Delete(temp_image_name);
                message = "营业执照已经上传";
                return true;
            }
            return false;
        }


        #endregion
    }
}
