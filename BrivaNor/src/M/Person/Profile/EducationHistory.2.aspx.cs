/*
 * Mobile education-history page that runs the login check and then, on first load only, tells the
 * embedded education-history control which username to show.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Person;

namespace BrivaNor.M.Person.Profile
{
    public partial class EducationHistory : BrivaNor.M.Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin4Mobile();

            if (!this.Page.IsPostBack)
            {
                UC_EducationHistory1.UserPname = Account.GetCurrentUserUsername();
            }
        }
    }
}
