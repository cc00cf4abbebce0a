/*
 * Requires an admin login, then puts UC_Edit1 into admin mode for the resume whose id is in the
 * query string; a missing id gives 0.
 */
using System;

namespace BrivaNor.Admin.Person
{
    /// <summary>
    /// 修改简历页面
    /// </summary>
    public partial class EditResume : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            new ClassLibrary1.Class1().AdminLogin();
            UC_Edit1.AdminModel = true;
            UC_Edit1.ResumeID = Convert.ToInt32(Request.QueryString["id"]);
        }
    }
}
