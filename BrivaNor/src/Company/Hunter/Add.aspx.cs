/*
 * Page for adding a hunter post: it requires a company login, marks the Hunter nav item and, on
 * first load, gives the current username to the embedded UC_PostAdd control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Company.UserControls;

namespace BrivaNor.Company.Hunter
{
    public partial class Add : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = UserControls.NavItem.Hunter;
            if (!Page.IsPostBack)
            {
                UC_PostAdd1.CompanyPName = BLL.Company.Account.GetCurrentUserUsername();
            }
        }
    }
}
