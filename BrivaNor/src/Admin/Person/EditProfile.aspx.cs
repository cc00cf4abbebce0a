/*
 * An admin page that requires an admin login, URL-decodes the pname query value and hands it to
 * three user controls: the profile editor (with AlertType "2") and the education and work history
 * controls.
 */
using System;
using System.Web;

namespace BrivaNor.Admin.Person
{
    public partial class EditProfile : System.Web.UI.Page
    {
        /// <summary>
        /// 页面加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            new ClassLibrary1.Class1().AdminLogin();
            string pname = Server.UrlDecode(Request.QueryString["pname"]);
            UC_EditProfile1.UserPname = pname;
            UC_EditProfile1.AlertType = "2";

            this.UC_EducationHistory1.CompanyPName = pname;
            UC_WorkHistory1.CompanyPName = pname;
        }
    }
}
