/*
 * Runs the company basic-details page. Every request checks login and highlights the Profile nav
 * item. On the first load only, it gives the signed-in user's username to the company-details user
 * control, which does the rest of the work.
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
using BrivaNor.BLL.Company;

namespace BrivaNor.Company.Profile
{
    /// <summary>
    /// 企业基本资料
    /// </summary>
    public class Default : System.Web.UI.Page
    {
        protected UserControls.Nav Nav2;
        protected Menu Menu1;
        protected UC_CompanyDetails UC_CompanyDetails1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();

            Nav2.CurrentNavItem = UserControls.NavItem.Profile;

            if (!this.Page.IsPostBack)
            {
                // Assigned only on the initial GET; postbacks do not assign the username again.
                UC_CompanyDetails1.CompanyPname = Account.GetCurrentUserUsername();
                
            }
        }
    }
}
