/*
 * Checks login, marks the Profile nav item and, on first load, hands the current username to
 * UC_Contact1 as CompanyPname so the control can show that company's contact data.
 */
using System;

namespace BrivaNor.Company.Profile
{
    public partial class Contact : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Profile;
            if (!this.IsPostBack)
            {
                UC_Contact1.CompanyPname = BLL.Company.Account.GetCurrentUserUsername();
            }
        }
    }
}
