/*
 * Hosts the post-editing control and passes it the current username and the post id from the query
 * string on first load.
 */
using System;

namespace BrivaNor.Company.Hunter
{
    public partial class Edit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Hunter;
            if (!this.Page.IsPostBack)
            {
                this.UC_PostEdit.CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                // A missing id converts to 0.
                this.UC_PostEdit.PostID = Convert.ToInt32(Request.QueryString["id"]);
            }
        }
    }
}
