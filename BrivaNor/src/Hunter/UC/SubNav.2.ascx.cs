/*
 * Holds CurrentNavItem as a plain property set by the hosting page; it is not kept in ViewState,
 * and Page_Load does nothing.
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
    public class SubNav : System.Web.UI.UserControl
    {
        public NavItem CurrentNavItem { get; set; }
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
