/*
 * Code-behind of the recruitment landing page. On every request it runs the login and details
 * checks and then redirects the browser to applyjob.aspx.
 */
using System;
 
 
 
 
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.Ctrls;
using BrivaNor.Model.HomeIndex;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.UserYPmanage;
using BrivaNor.Model.UserYPmanage;

namespace BrivaNor.Company.Recruitment
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();
            Account.CheckIfNeedFinishDetails();
            // Response.Redirect ends the current response, so this page itself renders no list.
            Response.Redirect("applyjob.aspx");
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Recruitment;
            if (!Page.IsPostBack)
            {
                string username = Account.GetCurrentUserUsername();
            }
        }
    }
}
