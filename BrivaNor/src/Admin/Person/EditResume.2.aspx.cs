using System;

namespace BrivaNor.Admin.Person
{
    public partial class EditResume : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            UC_Edit1.AdminModel = true;
            UC_Edit1.ResumeID = Convert.ToInt32(Request.QueryString["id"]);
        }
    }
}
