/*
 * Holds the NavItem that host pages assign in their Page_Load to mark the current sub-navigation
 * entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.Hunter.UC
{
    public partial class SubNav : System.Web.UI.UserControl
    {
        public NavItem CurrentNavItem { get; set;}

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
