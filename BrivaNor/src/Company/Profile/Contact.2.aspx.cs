/*
 * Runs the company contact page: every request checks login and marks the Profile nav item, and
 * only the first load passes the signed-in user's username to the contact user control.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using BrivaNor.BLL.Company;

namespace BrivaNor.Company.Profile
{
    /// <summary>
    /// 联系方式
    /// </summary>
    public class Contact : System.Web.UI.Page
    {
        protected UserControls.Nav Nav2;
        protected Menu Menu1;
        protected UC_Contact UC_Contact1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();

            Nav2.CurrentNavItem = UserControls.NavItem.Profile;

            if (!this.Page.IsPostBack)
            {
                UC_Contact1.CompanyPname = Account.GetCurrentUserUsername();
            }
        }
    }
}
