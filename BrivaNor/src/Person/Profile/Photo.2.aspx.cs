/*
 * Lets a logged-in person view and replace their profile photo. On the first load, FillDetails
 * shows the stored photo. btn_save_Click1 rejects an empty file choice and passes the upload to
 * Profile.UpdatePhoto. On success it calls FillDetails again so the image shows the new photo, and
 * it reports either outcome in a script popup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace BrivaNor.Person.Profile
{
    public class Photo : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Image img_face;
        protected FileUpload file_Picture;
        protected ImageButton btn_save;
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                FillDetails();
            }
        }
        private void FillDetails()
        {
            string pname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            // GetPhoto returns the person's stored photo value, and ShowFaceImage turns it, with
            // argument 2, into the image URL.
            img_face.ImageUrl = BrivaNor.BLL.Person.FileManage.ShowFaceImage(BrivaNor.BLL.Person.Profile.GetPhoto(pname), 2);
        }
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            // Trim makes a file name of only spaces count as no file chosen.
            if (file_Picture.FileName.Trim() == "")
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择要上传的照片！");
                return;
            }
            // UpdatePhoto receives ErrorInfo by reference. On failure its text is appended to the
            // message in the larger 150 by 300 popup.
            string ErrorInfo = "";
            string Pname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            if (BrivaNor.BLL.Person.Profile.UpdatePhoto(Pname, file_Picture, ref ErrorInfo))
            {
                FillDetails();
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "照片已经上传！");
            }
            else
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "照片上传失败！<br>错误信息：" + ErrorInfo, 150, 300);
        }
    }
}
