/*
 * Redirects visitors who already hold a login cookie: CompanyUser goes to /Company/ and takes
 * precedence, because Response.Redirect ends the response before the PersonUser check can send
 * them to /Person/.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Person;

namespace BrivaNor
{
    public partial class Login1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Cookies["CompanyUser"] != null)
            {
                Response.Redirect("/Company/");
            }
            if (Request.Cookies["PersonUser"] != null)
            {
                Response.Redirect("/Person/");
            }
            
        }
    }
}
