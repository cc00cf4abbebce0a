/*
 * Shows a company's current homepage skin. Companies allowed to choose a skin also see the list of
 * all skins. A skin is chosen through the setskin query-string value, which ChangeSkin applies on
 * every load before the display is built. When the company's skin row is missing, marked "普通" or
 * past its overtime, the default cover and the cannot-set panel are shown instead.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;
using BrivaNor.Model;
using BrivaNor.BLL.Ctrls;
using BrivaNor.BLL.CommonFunction.File;


namespace BrivaNor.Company.Settings
{
    public partial class Skin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = Company.UserControls.NavItem.Account;
            // ChangeSkin runs before BindCtrls and on postbacks too, so a setskin value in the URL
            // is saved before the current skin is read for display.
            ChangeSkin();
            if (!this.Page.IsPostBack)
            {                
                BindCtrls();
            }
        }

        private void BindCtrls()
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();
            DataTable dt = BLL.Company.Skin.GetSkinDetails(username);
            // Thanks to short-circuit evaluation, row 0 is read only when a row exists. The skin
            // counts as usable only if famous is not "普通" and overtime is still in the future.
            if (dt.Rows.Count == 0 || dt.Rows[0]["famous"].ToString() == "普通" || Convert.ToDateTime(dt.Rows[0]["overtime"]) < DateTime.Now )
            {
                Label_Current_Skin_Name.Text = "默认皮肤";
                Image_Template.ImageUrl = "/CompanyHome/Template/Company/default/cover.jpg";
                Panel_CanNotSetSkin.Visible = true;
                Panel_CanSetSkin.Visible = false;
            }
            else
            {
                Label_Current_Skin_Name.Text = dt.Rows[0]["SkinName"].ToString();
                // TemplateFloder is used as a path prefix, and "/cover.jpg" is appended to get the
                // preview image.
                Image_Template.ImageUrl = dt.Rows[0]["TemplateFloder"].ToString() + "/cover.jpg";
                BindSkins();
                Panel_CanNotSetSkin.Visible = false;
                Panel_CanSetSkin.Visible = true;
            }
        }

        private void ChangeSkin()
        {
            try
            {
                if (!string.IsNullOrEmpty(Request.QueryString["setskin"]))
                {
                    string username = BLL.Company.Account.GetCurrentUserUsername();
                    // A setskin value that does not convert to an int throws here; the catch then
                    // shows the failure alert, and no skin is set.
                    int skin_id = Convert.ToInt32(Request.QueryString["setskin"]);
                    BLL.Company.Skin.SetCompanySkin(username, skin_id);
                    CommonFunction.WebPage.Js.RichJsWindows(this, "您的主页皮肤已经修改！");
                }
            }
            catch (Exception ex)
            {
                CommonFunction.WebPage.Js.RichJsWindows(this, "皮肤修改失败，请稍后重试！");
            }
        }

        private void BindSkins()
        {
            // The full skin table is bound to RP1, and this happens only when BindCtrls has
            // decided the company may set a skin.
            DataTable dt = BLL.Company.Skin.GetAllSkins();
            RP1.DataSource = dt;
            RP1.DataBind();
        }
    }
}
