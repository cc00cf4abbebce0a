/*
 * Shows the profile editor for the signed-in seeker. After the login check, the first load passes
 * the current username to the editor control's UserPname.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.Model.Person;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.BLL.Person;

namespace BrivaNor.M.Person.Profile
{
    using Account = BrivaNor.BLL.Person.Account;
    public class Default : Class1 // System.Web.UI.Page
    {
        protected UC_EditProfile UC_EditProfile1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin4Mobile();
            if (!this.Page.IsPostBack)
            {
                string username = Account.GetCurrentUserUsername();
                // The name comes from the login, not from the query string, and is set only on the
                // first load.
                this.UC_EditProfile1.UserPname = username;
            }
        }
    }
}
