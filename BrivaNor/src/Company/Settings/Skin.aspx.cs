/*
 * Shows and changes a company's homepage skin. ChangeSkin runs on every request before BindCtrls,
 * so a setskin query value is applied first and the first-load binding already shows the new skin.
 * BindCtrls shows the default skin and hides the chooser unless the company has a row that is not
 * marked "普通" and whose overtime has not passed. Otherwise it shows the current skin and binds all
 * skins to RP1.
 */
using System;
using System.Data;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Company.Settings
{
    public partial class Skin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Account;

            ChangeSkin();

            if (!this.IsPostBack)
            {

                BindCtrls();


            }
        }

        private void BindCtrls()
        {
            DataTable dt = BLL.Company.Skin.GetSkinDetails(BLL.Company.Account.GetCurrentUserUsername());

            // The conditions are checked in order, so an empty table never reaches the column
            // reads.
            if (dt.Rows.Count == 0 || dt.Rows[0]["famous"].ToString() == "普通" || Convert.ToDateTime(dt.Rows[0]["overtime"]) < DateTime.Now)
            {
                Label_Current_Skin_Name.Text = "默认皮肤";
                Image_Template.ImageUrl = "/CompanyHome/Template/Company/default/cover.jpg";
                Panel_CanNotSetSkin.Visible = true;
                Panel_CanSetSkin.Visible = false;
                return;
            }

            Label_Current_Skin_Name.Text = dt.Rows[0]["SkinName"].ToString();
            // For example, a TemplateFloder of "/t/blue" gives "/t/blue/cover.jpg".
            Image_Template.ImageUrl = dt.Rows[0]["TemplateFloder"].ToString()+"/cover.jpg";
            BindSkins();
            Panel_CanNotSetSkin.Visible = false;
            Panel_CanSetSkin.Visible = true;
        }

        private void ChangeSkin()
        {
            try
            {
                if (!string.IsNullOrEmpty(Request.QueryString["setskin"]))
                {
                    string u = BLL.Company.Account.GetCurrentUserUsername();
                    // A non-numeric setskin value such as "abc" throws here, and the catch shows
                    // the failure message.
                    int skinId = Convert.ToInt32(Request.QueryString["setskin"]);
                    BLL.Company.Skin.SetCompanySkin(u, skinId);
                    Js.RichJsWindows(this, "您的主页皮肤已经修改！");
                }
            }
            catch (Exception ex)
            {
                Js.RichJsWindows(this, "主页皮肤修改失败！");
            }
        }

     

        /// <summary>
        /// 绑定皮肤
        /// </summary>
        private void BindSkins()
        {
            DataTable dt = BLL.Company.Skin.GetAllSkins();
            RP1.DataSource = dt;
            RP1.DataBind();
        }
    }
}
