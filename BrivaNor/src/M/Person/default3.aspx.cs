/*
 * Signs the current person out and redirects to the mobile login page, ending the current
 * response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace BrivaNor.M.Person
{
    public partial class SignOut : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Person.Account.SignOut();
            Response.Redirect("~/m/login.aspx", true);
        }
    }
}
