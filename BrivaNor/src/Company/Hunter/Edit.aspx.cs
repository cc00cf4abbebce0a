/*
 * Page for editing a hunter post: after the login check it marks the Hunter nav item and, on first
 * load, passes the current username and the id query value to UC_PostEdit.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Company.UserControls;

namespace BrivaNor.Company.Hunter
{
    public partial class Edit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = UserControls.NavItem.Hunter;
            if (!Page.IsPostBack)
            {
                UC_PostEdit.CompanyPName = BLL.Company.Account.GetCurrentUserUsername();
                UC_PostEdit.PostID = Convert.ToInt32(Request.QueryString["id"]);
            }
        }
    }
}
