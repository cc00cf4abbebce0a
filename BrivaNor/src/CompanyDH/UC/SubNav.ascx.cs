/*
 * Navigation control whose Page_Load does nothing. It only carries a settable CurrentNavItem for
 * the hosting page to assign.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace BrivaNor.CompanyDH.UC
{
    public partial class SubNav : System.Web.UI.UserControl
    {
        /// <summary>
        /// Holds whatever NavItem the host assigns; nothing in this class reads it.
        /// </summary>
        public NavItem CurrentNavItem { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
                   
        }

    }
}
