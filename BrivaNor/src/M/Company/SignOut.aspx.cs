/*
 * Signs the current company user out and sends them to the mobile login page, ending the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrivaNor.BLL.Company;

namespace BrivaNor.M.Company
{
    public partial class SignOut : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Company.Account.SignOut();
            Response.Redirect("~/m/login.aspx", true);
        }
    }
}
