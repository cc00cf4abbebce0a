/*
 * Shows and replaces the signed-in company's business-licence image, as the BusinessLicense class.
 * On first load, FillDetails reads the stored licence for the username and turns it into the image
 * URL. The save button stops with a prompt when no file was chosen; otherwise it asks the business
 * layer to store the upload. On success it refreshes the image, and on failure it shows the
 * returned error message in a larger popup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Config;
using BrivaNor.BLL.Company;

namespace BrivaNor.Company.Profile
{
    /// <summary>
    /// 营业执照
    /// </summary>
    public class BusinessLicense : System.Web.UI.Page
    {
        protected UserControls.Nav Nav2;
        protected Menu Menu1;
        protected System.Web.UI.WebControls.Image img_face;
        protected FileUpload file_Picture;
        protected ImageButton btn_save;

        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();

            Nav2.CurrentNavItem = UserControls.NavItem.Profile;

            if (!this.Page.IsPostBack)
            {
                // The same test as the outer one, so FillDetails runs once, on the first load.
                if (!IsPostBack)
                {

                    FillDetails();
                }
            }
        }

        private void FillDetails()
        {
            String pname = Account.GetCurrentUserUsername();

            img_face.ImageUrl = FileManage.ShowBusinessLicense(BrivaNor.BLL.Company.Company.GetBusinessLicense(pname));
        }

        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            // A blank file name means nothing was selected; the handler returns before any upload
            // call.
            if (file_Picture.FileName.Trim() == "")
            {
                Js.RichJsWindows(this, "请选择要上传的图片！");
                return ;
            }

            String msg = "";
            
            String pname = Account.GetCurrentUserUsername();
            // UpdateBusinessLicense reports success as its result and writes the failure reason
            // into msg.
            if (BrivaNor.BLL.Company.Company.UpdateBusinessLicense(pname, file_Picture, ref msg))
            {
                // Refreshes the image first so the new licence is on the page when the popup
                // appears.
                FillDetails();
                Js.RichJsWindows(this, "营业执照已经上传！");
            }
            else
            {
                Js.RichJsWindows(this, "上传失败！<br>错误信息："+msg,150,300);
            }
        }
    }
}
