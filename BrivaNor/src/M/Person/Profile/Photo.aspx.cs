/*
 * Shows the logged-in candidate's current photo and replaces it with an uploaded file. Page_Load
 * checks the login on every request and loads the image only on the first one. The save handler
 * rejects an empty file choice, hands the FileUpload to Profile.UpdatePhoto, and on success
 * reloads the image through FillDetails so the new photo appears at once.
 */
namespace BrivaNor.M.Person.Profile
{
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.BLL.Person;
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Photo : M_PersonPage
    {
        protected Image img_face;
        protected FileUpload file_Picture;
        protected RequiredFieldValidator RequiredFieldValidator13;
        protected UpdateProgress UpdateProgress1;
        protected Button btn_save;

        protected void btn_save_click(object sender, EventArgs e)
        {
            if (this.file_Picture.FileName.Trim() == "")
            {
                Js.JsWindows4Mobile(this, "请选择要上传的照片！");
            }
            else
            {
                string str = "";
                // UpdatePhoto reports failure through its return value and puts the reason in str,
                // which is appended to the failure alert.
                if (Profile.UpdatePhoto(Account.GetCurrentUserUsername(), this.file_Picture, ref str))
                {
                    this.FillDetails();
                    Js.JsWindows4Mobile(this, "照片已经上传！");
                }
                else
                {
                    Js.JsWindows4Mobile(this, "照片上传失败！<br>错误信息：" + str);
                }
            }
        }

        private void FillDetails()
        {
            string currentUserUsername = Account.GetCurrentUserUsername();
            this.img_face.ImageUrl = FileManage.ShowFaceImage(Profile.GetPhoto(currentUserUsername), 2);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin4Mobile();
            if (!base.Page.IsPostBack)
            {
                this.FillDetails();
            }
        }
    }
}
