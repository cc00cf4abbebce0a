/*
 * Checks the mobile login on every request. On the first request, it gives the work-history
 * control the current username during page Load, which ASP.NET raises before the control's own
 * Load binds data.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.M.Person.Profile
{
    /// <summary>
    /// 工作经验列表
    /// </summary>
    public partial class WorkHistory : BrivaNor.Class1
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            BLL.Person.Account.CheckLogin4Mobile();
            if (!Page.IsPostBack)
            {
                UC_WorkHistory1.UserPname = BLL.Person.Account.GetCurrentUserUsername();
            }
        }
    }
}
