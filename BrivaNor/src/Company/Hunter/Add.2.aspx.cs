/*
 * After the login check, hands the current username to the post-adding control on first load; the
 * control keeps it in its ViewState across postbacks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Company.Hunter
{
    public partial class Add : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Hunter;
            if (!this.Page.IsPostBack)
            {
                UC_PostAdd1.CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            }
        }
    }
}
