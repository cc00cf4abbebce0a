/*
 * Entry page of the recruitment section: it runs the login and profile checks, then sends the
 * browser to applyjob.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.PersonYPmanage;
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Company.Recruitment
{
    using Account = BrivaNor.BLL.Company.Account;
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();
            Account.CheckIfNeedFinishDetails();

            // The redirect comes after both account checks, so they apply before the application
            // list is reached; Response.Redirect ends the request here.
            Response.Redirect("applyjob.aspx");


            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Recruitment;

            if (!Page.IsPostBack)
            {
                string CurrentUserName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            }
        }
    }
}
