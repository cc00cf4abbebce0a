/*
 * Signs the company account out and sends the browser to the login page. The true argument ends
 * the response at once, so nothing after it runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Company;

namespace BrivaNor
{
    public partial class Company_Login_Out : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.SignOut();
            Response.Redirect("~/Login.aspx", true);
        }
    }
}
