/*
 * Registration step that shows the profile editor for the logged-in person. On the first request
 * the editor gets the current username and Education.aspx as its finished address, which links
 * this step to the education step.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Person;

namespace BrivaNor.Person.Register
{
    public class Profile : System.Web.UI.Page
    {
        protected UC.Common.Nav Nav2;
        protected UC.Common.HotPosts HotPosts1;
        protected BrivaNor.Person.Profile.UC_EditProfile UC_EditProfile1;
        #region page event
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                string userName = BLL.Person.Account.GetCurrentUserUsername();
                this.UC_EditProfile1.UserPname = userName;
                UC_EditProfile1.FinishedGoURL = "Education.aspx";
            }
        }
        #endregion
    }
}
