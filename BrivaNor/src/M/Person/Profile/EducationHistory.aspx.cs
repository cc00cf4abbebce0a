/*
 * Runs the mobile login check on each request and, on the first request only, gives the
 * education-history control the current user's username to work with.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.M.Person.Profile
{
    /// <summary>
    /// 求学经历列表
    /// </summary>
    public partial class EducationHistory : BrivaNor.Class1
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            BLL.Person.Account.CheckLogin4Mobile();
            if (!Page.IsPostBack)
            {
                UC_EducationHistory1.UserPname = BLL.Person.Account.GetCurrentUserUsername();
            }
        }
    }
}
