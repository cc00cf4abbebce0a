/*
 * Checks login, then on the first load hands the current username to the embedded UC_EditProfile
 * control through its UserPname property, so the control edits that person's profile.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.Person;
namespace BrivaNor.Person.Profile
{
    public class Default : System.Web.UI.Page
    {
        protected UC_EditProfile UC_EditProfile1;
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                string pname = Account.GetCurrentUserUsername();
                UC_EditProfile1.UserPname = pname;
            }
        }
    }
}
