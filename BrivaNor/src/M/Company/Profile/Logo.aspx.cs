/*
 * Lets a signed-in company view and replace its logo on the mobile site. The login is checked on
 * every request, and FillDetails turns the current user's stored logo into the image URL. A
 * successful upload runs FillDetails again to show the new file; a failed one shows the error text
 * that UpdateLogo returned.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Company;

namespace BrivaNor.M.Company.Profile
{
    public partial class Logo : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin4Mobile();
            if (!this.Page.IsPostBack)
            {
                FillDetails();
            }
        }

        private void FillDetails()
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();
            //获取logo
            img_face.ImageUrl = BLL.Company.FileManage.ShowLogo(BLL.Company.Company.GetLogo(username), 2);
        }

        #region
        protected void btn_save_click(object sender, EventArgs e)
        {
            // If no file was chosen, the handler shows an alert and returns before any upload
            // call.
            if (file_Picture.FileName.Trim() == "")
            {
                Js.JsWindows4Mobile(this, "请选择要上传的图片！");
                return;
            }

            string exceptionMsg = "";
            string username = BLL.Company.Account.GetCurrentUserUsername();

            if (BLL.Company.Company.UpdateLogo(username, file_Picture, ref exceptionMsg))
            {
                //刷新图片
                FillDetails();

                Js.JsWindows4Mobile(this, "Logo已经上传！");
            }
            else
            {
                Js.JsWindows4Mobile(this, "上传失败！<br>错误信息：" + exceptionMsg);
            }
        }
        #endregion
    }
}
