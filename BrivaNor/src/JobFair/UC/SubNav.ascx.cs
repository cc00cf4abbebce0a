/*
 * Defines a user control whose CurrentNavItem is assigned by the job fair pages in their
 * Page_Load; its own Page_Load does no work.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.JobFair.UC
{
    public class SubNav : System.Web.UI.UserControl
    {
        public NavItem CurrentNavItem { get; set; }
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
