/*
 * Signs the current user out and redirects to the mobile login page; the true argument ends the
 * response straight away.
 */
namespace BrivaNor.M.Person
{
    using BrivaNor.BLL.Person;
    using System;
    using System.Runtime.CompilerServices;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class SignOut : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Person.Account.SignOut();
            base.Response.Redirect("~/m/login.aspx",true);
        }
    }
}
