/*
 * Code-behind for the headhunting entry page: on every load it calls the company account login
 * check first, then sets the Nav control's current item to Hunter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Model;

namespace BrivaNor.Company.Hunter
{
    public partial class Default : System.Web.UI.Page
    {
        protected BrivaNor.Company.UserControls.Nav Nav2;
        protected Menu Menu1;
        protected UC_PostList UC_PostList1;

        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();
            // This runs on postbacks too, because there is no IsPostBack check.
            Nav2.CurrentNavItem = UserControls.NavItem.Hunter;
        }
    }
}
