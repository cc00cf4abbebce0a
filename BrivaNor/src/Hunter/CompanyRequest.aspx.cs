/*
 * Redirects every request for this page to the hunter add page under the company area.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Hunter
{
    public class CompanyRequest : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Redirect("~/company/hunter/add.aspx");
        }
    }
}
