/*
 * Profile step of sign-up. After the login check, the first load tells the embedded profile editor
 * which username to edit and to go to Education.aspx when finished. Postbacks do not set either
 * value again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.CommonFunction.Safe.DataValid;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person;
using BrivaNor.UC.Common;

namespace BrivaNor.Person.Register
{
    public partial class Profile : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                string userPname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();

                this.UC_EditProfile1.UserPname = userPname;
                this.UC_EditProfile1.FinishedGoURL = "Education.aspx";
            }
        }
    }
}
