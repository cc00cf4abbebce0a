/*
 * Checks login, then on first load hands the current username to the work history control, which
 * keeps it in ViewState for postbacks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Person;

namespace BrivaNor.M.Person.Profile
{
    public partial class WorkHistory : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin4Mobile();
            if (!this.Page.IsPostBack)
            {
                UC_WorkHistory1.UserPname = Account.GetCurrentUserUsername();
            }
        }
    }
}
