/*
 * Hunter service page whose code-behind only marks the hunter entry in the main menu and the
 * service entry in the hunter sub-menu.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.UC.Common;

namespace BrivaNor.Hunter
{
    public partial class Service : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //设置当前所在导航
            Nav.CurrentNavItem = NavItem.Hunter;
            // Fully qualified because the section menu has its own NavItem enum.
            SubNav.CurrentNavItem = BrivaNor.Hunter.UC.NavItem.Service;
        }
    }
}
