/*
 * Mobile page for viewing and replacing the current user's profile photo. On first load,
 * FillDetails shows the stored photo. The save handler checks that a file was chosen and passes
 * the FileUpload control to the business layer. On success it calls FillDetails again so the new
 * image appears, and a mobile alert reports the outcome either way.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Person;

namespace BrivaNor.M.Person.Profile
{
    public partial class Photo : BrivaNor.M.Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin4Mobile();
            if (!this.Page.IsPostBack)
            {
                FillDetails();
            }
        }

        private void FillDetails() {
            string username = Account.GetCurrentUserUsername();
            img_face.ImageUrl = FileManage.ShowFaceImage(BrivaNor.BLL.Person.Profile.GetPhoto(username), 2);
        }

        protected void btn_save_click(object sender, EventArgs e)
        {
            // A file name that is empty or only whitespace means nothing was selected, so only a
            // prompt is shown and nothing is uploaded.
            if (this.file_Picture.FileName.Trim()=="")
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择要上传的照片！");
            }
            else
            {
                string strResult = "";
                string username = Account.GetCurrentUserUsername();
                // UpdatePhoto fills strResult through ref; on failure that text is appended to the
                // alert after a <br>.
                if (BrivaNor.BLL.Person.Profile.UpdatePhoto(username, this.file_Picture, ref strResult))
                {
                    FillDetails();
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "照片已经上传！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "照片上传失败！<br>错误信息：" + strResult);
                }
            }
        }
    }
}
