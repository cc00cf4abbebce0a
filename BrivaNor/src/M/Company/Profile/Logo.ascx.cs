/*
 * Lets a logged-in company view and replace its logo on the mobile site. Page_Load checks the
 * login on every request and, on first load, FillDetails turns the stored logo for the current
 * username into an image URL. btn_save_click uploads the chosen file through UpdateLogo, then
 * reloads the image on success or shows the returned error text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.M.Company.Profile
{
    public partial class Logo : BLL.WebPage.Mobile.MasterPage.Company.LogedIn
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
            BLL.Company.Account.CheckLogin4Mobile();
            if (!Page.IsPostBack)
            {
                FillDetails();
            }
        }
        private void FillDetails()
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();
            string qylogo = BLL.Company.Company.GetLogo(username);
            img_face.ImageUrl = BLL.Company.FileManage.ShowLogo(qylogo,2);
        }
        protected void btn_save_click(object sender, EventArgs e)
        {
            // An empty file name means no file was picked, so nothing is uploaded.
            if (file_Picture.FileName.Trim() == "")
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择要上传的图片！");
                return;
            }
            string errmsg = "";
            if (BLL.Company.Company.UpdateLogo(BLL.Company.Account.GetCurrentUserUsername(), file_Picture, ref errmsg))
            {
                FillDetails();
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "Logo已经上传！");
            }
            else
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "上传失败！<br>错误信息：" + errmsg);
            }
        }
    }
}
