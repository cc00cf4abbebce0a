/*
 * Static personal service page. Its load handler only marks the hunter tab and the PersonService
 * sub-tab as current, and it binds no data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Hunter
{
    public partial class PersonService : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.Hunter;
            SubNav.CurrentNavItem = BrivaNor.Hunter.UC.NavItem.PersonService;
            if (!Page.IsPostBack)
            {
            }
        }

    }
}
