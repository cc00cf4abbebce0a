/*
 * Ends a company session on page load: calls the company account sign-out, then redirects the
 * browser to the login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace BrivaNor
{
    public class Company_Login_Out : Class1
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Company.Account.SignOut();
            Response.Redirect("~/Login.aspx");
        }
    }
}
