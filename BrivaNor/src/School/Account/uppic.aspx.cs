/*
 * Shows and replaces the logged-in user's logo image stored under ~/school/Logo. FillData asks
 * BLL.School.Basemeans.GetLogo for the stored file name and falls back to nologo.gif when it is
 * empty. The submit handler checks the posted file's MIME type, extension and size against the
 * SizeConfig.PersonZP limit, then saves it under a new unique name. It records that name with
 * ChangeLogo, deletes the previous file if it exists, and calls FillData again so the image shows
 * the new logo.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.School.Account
{
    public partial class UpPic : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.School.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                FillData();
            }
        }

        #region 填充数据
        private void FillData()
        {
            //当前用户
            string Username = BLL.School.Account.GetCurrentUserUsername();

            //学校logo文件名
            string cPName = BLL.School.Basemeans.GetLogo(Username);

            if (string.IsNullOrEmpty(cPName))
            {
                img_logo.ImageUrl = "~/school/Logo/nologo.gif";
            }
            else
            {
                img_logo.ImageUrl = "~/school/Logo/"+cPName;
            }
        }
        #endregion
        protected void btn_submit_Click(object sender, EventArgs e)
        {
            //判断是否选择图片
            if (FileUpload1.PostedFile.FileName != "")
            {
                //当前用户
                string Username = BLL.School.Account.GetCurrentUserUsername();
                //旧logo文件名
                string oldlogoName = BLL.School.Basemeans.GetLogo(Username);

                //大小设置
                BLL.Config.SizeConfig SizeConfig = new BLL.Config.SizeConfig();

                //保存错误
                string Error = "";
                //检查文件
                if (BLL.CommonFunction.Files.UpLoadFile.CheckFile(this.FileUpload1.PostedFile, "image/bmp,image/jpeg,image/pjpeg,image/gif,image/x-png,image/png", "gif,bmp,jpg,png", int.Parse(SizeConfig.PersonZP), ref Error))
                {
                    //取得文件扩展名   
                    string fileExtension = FileUpload1.PostedFile.FileName;
                    // Keeps the extension including its dot, e.g. "photo.jpg" gives ".jpg".
                    fileExtension = fileExtension.Substring(fileExtension.LastIndexOf("."));
                    //自动生成文件名
                    string FileName = DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N") + fileExtension;

                    //保存      
                    FileUpload1.PostedFile.SaveAs(Server.MapPath("~/school/Logo/") + FileName);

                    // The old name was read before ChangeLogo, so it still names the previous file
                    // that is deleted below.
                    BLL.School.Basemeans.ChangeLogo(Username, FileName);
                    // Skipped when there was no earlier logo or its file is already gone.
                    if (!string.IsNullOrEmpty(oldlogoName) && System.IO.File.Exists(Server.MapPath("~/school/Logo/") + oldlogoName))
                    {
                        System.IO.File.Delete(Server.MapPath("~/school/Logo/") + oldlogoName);
                    }
                    //提示修改logo成功
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "logo已经修改!");

                    //填充图片
                    FillData();
                }
                else
                {
                    // PersonZP is divided by 1000 for the KB figure, so 200000 shows as 200KB;
                    // this text replaces whatever CheckFile put in Error.
                    Error = "图片不要超过" + (int.Parse(SizeConfig.PersonZP) / 1000).ToString() + "KB，或文件格式被禁止，只支持jpeg/bmp/gif/png格式的图片";
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, Error);
                }
             
            }
        }
    }
}
