/*
 * Shows and replaces the signed-in company's logo. On first load, FillDetails looks up the stored
 * logo for the username and sets the image URL. The save button checks that a file was chosen,
 * then asks the business layer to store it. On success it calls FillDetails again so the new logo
 * shows, and either way a popup reports the result.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL;

namespace BrivaNor.Company.Profile
{
    public class Logo : System.Web.UI.Page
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
                // Repeats the outer postback test, so FillDetails runs once, on the first load
                // only.
                if (!IsPostBack)
                {

                    FillDetails();
                }
            }
        }

        private void FillDetails()
        {
            String pname = Account.GetCurrentUserUsername();

            img_face.ImageUrl = FileManage.ShowLogo(BrivaNor.BLL.Company.Company.GetLogo(pname), 2);
        }

        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            // An empty name after trimming means no file was picked, so the handler stops before
            // UpdateLogo is called.
            if (file_Picture.FileName.Trim() == "")
            {
                Js.RichJsWindows(this, "请选择要上传的图片！");
                return ;
            }

            String msg = "";
            
            String pname = Account.GetCurrentUserUsername();
            // UpdateLogo returns whether the upload was stored and sets msg to the error text when
            // it was not; that text goes into the failure popup.
            if (BrivaNor.BLL.Company.Company.UpdateLogo(pname, file_Picture, ref msg))
            {
                // Reloads the image URL after a successful upload so the page shows the new logo.
                FillDetails();
                Js.RichJsWindows(this, "Logo已经上传！");
            }
            else
            {
                Js.RichJsWindows(this, "上传失败！<br>错误信息："+msg,150,300);
            }
        }
    }
}
