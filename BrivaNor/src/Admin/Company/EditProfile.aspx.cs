/*
 * Checks the admin login, then passes the company's pname query value to the company details and
 * contact controls, each with alert type 2.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.Admin.Company
{
    public partial class EditProfile : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The page derives from Page rather than Class1, so the login check goes through a new
            // Class1 instance.
            new ClassLibrary1.Class1().AdminLogin();
            UC_CompanyDetails1.CompanyPname = Request.QueryString["pname"];
            UC_CompanyDetails1.AlertType = "2";
            UC_Contact1.CompanyPname = Request.QueryString["pname"];
            UC_Contact1.AlertType = "2";
        }
    }
}
