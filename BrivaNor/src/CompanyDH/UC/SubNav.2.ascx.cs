/*
 * Holds the highlighted NavItem that a hosting page such as Map sets; its Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.CompanyDH.UC
{
    public partial class SubNav : System.Web.UI.UserControl
    {
        public NavItem CurrentNavItem { get; set; }
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
