/*
 * Lets a logged-in applicant view and replace their profile photo. Page_Load requires a login and,
 * on first load, FillDetails shows the stored photo. btn_save_Click1 rejects an empty file choice
 * and hands the upload to the profile layer. On success it calls FillDetails again, so the new
 * image shows in the same response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Model;


namespace BrivaNor.Person.Profile
{
    public class Photo : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Image img_face;
        protected System.Web.UI.WebControls.FileUpload file_Picture;
        protected System.Web.UI.WebControls.ImageButton btn_save;

        protected void Page_Load(object sender, EventArgs e)
        {

            BLL.Person.Account.CheckLogin();

            if (!Page.IsPostBack && !IsPostBack)
            {
                FillDetails();
            }
        }

        private void FillDetails()
        {
           String pname = BLL.Person.Account.GetCurrentUserUsername();
            // The stored photo value for the current user is turned into an image URL by the file
            // layer, with the second argument passed exactly as given.
            img_face.ImageUrl = BLL.Person.FileManage.ShowFaceImage(BLL.Person.Profile.GetPhoto(pname), 2);
        }

        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            if (file_Picture.FileName.Trim() == "")
            {
                // A blank or whitespace-only file name means nothing was chosen, so the user is
                // warned and no upload is attempted.
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择要上传的照片！");
                return;
            }
            String FileName="";
            // UpdatePhoto reports success by its return value. FileName goes in by ref, and on
            // failure it holds the error text appended to the message below.
            if (BLL.Person.Profile.UpdatePhoto(BLL.Person.Account.GetCurrentUserUsername(), file_Picture, ref FileName))
            {
                FillDetails();

                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "照片已经上传！");
            }
            else {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "照片上传失败！<br>错误信息：" + FileName, 150, 300);
            }
        }
    }
}
