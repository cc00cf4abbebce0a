/*
 * Code-behind for the posts landing page: on every request, postbacks included, it calls
 * Account.CheckLogin and then Account.CheckIfNeedFinishDetails, then marks Posts as the current
 * Nav2 item; its first-load branch does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Payment;
using BrivaNor.Model.Payment.ProviderEnums;
using BrivaNor.BLL.Company;

namespace BrivaNor.Company.Post
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();
            Account.CheckIfNeedFinishDetails();

            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Posts;
            if (!this.Page.IsPostBack)
            {
                
            }
        }
    }
}
