/*
 * Shows and replaces the logged-in school account's logo. FillData points img_logo at
 * ~/school/Logo/ plus the stored file name, or at nologo.gif when none is stored. On submit with a
 * chosen file, the upload is checked against allowed MIME types, extensions and the
 * SizeConfig.PersonZP size limit. It is then saved under a new unique name and recorded with
 * ChangeLogo, and the previous file is deleted if it still exists.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.IO;
using BrivaNor.BLL.CommonFunction.WebPage;

using BrivaNor.BLL.CommonFunction.Files;
using BrivaNor.BLL.Config;

namespace BrivaNor.School.Account
{
    public class UpPic : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected LeftMenu LeftMenu1;
        protected System.Web.UI.WebControls.Image img_logo;
        protected System.Web.UI.WebControls.FileUpload FileUpload1;
        protected System.Web.UI.WebControls.LinkButton btn_submit;

        protected void Page_Load(object sender, EventArgs e)
        {

            BrivaNor.BLL.School.Account.CheckLogin();
            if (!this.Page.IsPostBack)
            {
                FillData();
            }
        }
        //====================================实现方法 开始====================
        /// <summary>
        /// 页面数据初始化
        /// </summary>
        private void FillData()
        {

            string slname = BrivaNor.BLL.School.Account.GetCurrentUserUsername();
            string imgName = BrivaNor.BLL.School.Basemeans.GetLogo(slname);
            if (string.IsNullOrEmpty(imgName))
            {
                // An empty or null stored name falls back to the default image.
                img_logo.ImageUrl = "~/school/Logo/nologo.gif";
            }
            else
            {
           
                img_logo.ImageUrl = "~/school/Logo/" + imgName;
            }
        }
        //====================================实现方法 结束====================
       protected void btn_submit_Click(object sender, EventArgs e)
        {
            // With no file chosen, the click does nothing and shows no message.
            if (FileUpload1.PostedFile.FileName != "")
            {
                string slname = BrivaNor.BLL.School.Account.GetCurrentUserUsername();
                // The old name is captured before ChangeLogo overwrites it, so that file can be
                // removed afterwards.
                string oldPicPath = BrivaNor.BLL.School.Basemeans.GetLogo(slname);
       
                SizeConfig sizeConfig = new SizeConfig();
                string message = "";
                // int.Parse throws if PersonZP is not numeric. The same limit is used in the
                // failure message.
                if (UpLoadFile.CheckFile(FileUpload1.PostedFile, "image/bmp,image/jpeg,image/pjpeg,image/gif,image/x-png,image/png", "gif,bmp,jpg,png", int.Parse(sizeConfig.PersonZP), out message))
                {
                    string strFileName = FileUpload1.PostedFile.FileName;
                    // The extension is taken from the last dot and includes the dot, so "a.b.png"
                    // gives ".png".
                    string _fileext = strFileName.Substring(strFileName.LastIndexOf("."));
                    //定义存储路径
                    string newFileName = System.DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + Guid.NewGuid().ToString("N") + _fileext;

                    FileUpload1.PostedFile.SaveAs(Server.MapPath("~/school/Logo/") + newFileName);
                    // The new file is saved and recorded before the old one is removed.
                    BrivaNor.BLL.School.Basemeans.ChangeLogo(slname, newFileName);
                    //删除原有的图片
                    if (File.Exists(Server.MapPath("~/school/Logo/") + oldPicPath))
                    {
                        File.Delete(Server.MapPath("~/school/Logo/") + oldPicPath);
                    }
                    Js.RichJsWindows(this, "logo已经修改!");
                    FillData();
                }
                else
                {
                    // Replaces CheckFile's message. The limit uses integer division by 1000, so
                    // 204800 shows as 204KB.
                    message = "图片不要超过" + (int.Parse(sizeConfig.PersonZP) / 1000) + "KB，或文件格式被禁止，只支持jpeg/bmp/gif/png格式的图片";
                    Js.RichJsWindows(this, message);

                }
            }
        }
    }
}
