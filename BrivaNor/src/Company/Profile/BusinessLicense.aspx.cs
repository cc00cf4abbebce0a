/*
 * Lets a logged-in company view and replace its business licence image. Page_Load checks login and
 * marks the Profile nav item, then on first load FillDetails looks up the stored licence for the
 * current username and turns it into the image URL. The save button uploads the chosen file and,
 * on success, calls FillDetails again so the new image shows in the same response.
 */
using System;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Company.Profile
{
    public partial class BusinessLicense : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Profile;

            if (!this.IsPostBack)
            {

                if (!IsPostBack)
                {
                    FillDetails();
                }
            }
        }

        private void FillDetails()
        {
            string pname = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();

            img_face.ImageUrl = BLL.Company.FileManage.ShowBusinessLicense(BLL.Company.Company.GetBusinessLicense(pname));

        }



        protected void btn_save_Click1(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // An empty or whitespace-only file name means nothing was chosen, so the upload is
            // refused before any storage call.
            if (file_Picture.FileName.Trim() == "")
            { Js.RichJsWindows(this, "请选择要上传的图片！"); return; }


            string err = "";
            // err is filled by UpdateBusinessLicense when it returns false and is shown in the
            // failure message.
            if (BLL.Company.Company.UpdateBusinessLicense(BLL.Company.Account.GetCurrentUserUsername(), file_Picture, ref err))
            {
                FillDetails();
                Js.RichJsWindows(this, "营业执照已经上传！");
            }
            else
            {
                Js.RichJsWindows(this, "上传失败！<br>错误信息：" + err, 150, 300);
            }
        }

    }
}
