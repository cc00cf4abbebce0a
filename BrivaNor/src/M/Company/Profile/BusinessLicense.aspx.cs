/*
 * Lets a signed-in company view and replace its business-licence image on the mobile site.
 * Page_Load checks the login first. On the first load, FillDetails turns the current user's stored
 * licence into an image URL. The save handler uploads the picked file and, if the upload succeeds,
 * runs FillDetails again so the new image shows.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Company;

namespace BrivaNor.M.Company.Profile
{
    public partial class BusinessLicense : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, before any company data is read.
            BLL.Company.Account.CheckLogin4Mobile();
            if (!this.Page.IsPostBack)
            {
                if (!IsPostBack)
                {
                    FillDetails();
                }
            }
        }

        private void FillDetails()
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();
            //获取营业执照
            img_face.ImageUrl = BLL.Company.FileManage.ShowBusinessLicense(BLL.Company.Company.GetBusinessLicense(username));
        }

        #region
        protected void btn_save_click(object sender, EventArgs e)
        {
            if (file_Picture.FileName.Trim() == "")
            {
                Js.JsWindows4Mobile(this, "请选择要上传的图片！");
                return;
            }

            string exceptionMsg = "";
            string username = BLL.Company.Account.GetCurrentUserUsername();

            // The update call fills exceptionMsg through ref when it fails, and that text is
            // appended to the failure alert.
            if (BLL.Company.Company.UpdateBusinessLicense(username, file_Picture, ref exceptionMsg))
            {
                //刷新图片
                FillDetails();

                Js.JsWindows4Mobile(this, "营业执照已经上传！");
            }
            else
            {
                Js.JsWindows4Mobile(this, "上传失败！<br>错误信息：" + exceptionMsg);
            }
        }
        #endregion
    }
}
