/*
 * Checks login, marks the Profile nav item and, on first load, hands the current username to
 * UC_CompanyDetails1 as CompanyPname so the control can show that company's details.
 */
using System;
using BrivaNor.BLL.Company;

namespace BrivaNor.Company.Profile
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Profile;
            if (!this.IsPostBack)
            {
                UC_CompanyDetails1.CompanyPname = BLL.Company.Account.GetCurrentUserUsername();
              
               
                
            }


        }
    }
}
