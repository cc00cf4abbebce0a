/*
 * After the admin login check, passes the URL-decoded pname query value to all three profile user
 * controls and sets the edit-profile control's alert type to "2".
 */
using BrivaNor.Code;
using System;
namespace BrivaNor.Admin.Person
{
    public partial class EditProfile : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            new ClassLibrary1.Class1().AdminLogin();
            string pname = Server.UrlDecode(Request.QueryString["pname"]);
            UC_EditProfile1.UserPname = pname;
            UC_EditProfile1.AlertType = "2";
            UC_EducationHistory1.CompanyPName = pname;
            UC_WorkHistory1.CompanyPName = pname;
        }
    }
}
