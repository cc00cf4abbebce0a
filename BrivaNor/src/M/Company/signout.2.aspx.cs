/*
 * Signs the current company user out through Account.SignOut on every request, then redirects to
 * the mobile login page and ends the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.M.Company
{
    public partial class SignOut : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.SignOut();
            Response.Redirect("~/m/login.aspx", true);
        }
    }
}
