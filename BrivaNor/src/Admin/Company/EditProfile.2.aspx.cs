/*
 * Sets up the admin company profile editor: AdminLogin is called first, then both user controls
 * receive the pname query value and AlertType "2" on every load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using BrivaNor.BLL.Company;
using BrivaNor.Code;

namespace BrivaNor.Admin.Company
{
    public partial class EditProfile : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            new ClassLibrary1.Class1().AdminLogin();
            UC_CompanyDetails1.CompanyPname = Request.QueryString["pname"];
            UC_CompanyDetails1.AlertType = "2";
            UC_Contact1.CompanyPname = Request.QueryString["pname"];
            UC_Contact1.AlertType = "2";
        }
    }
}
