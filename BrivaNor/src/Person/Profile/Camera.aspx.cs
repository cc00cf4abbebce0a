/*
 * Requires a logged-in user before the camera page renders, and on the first request, not a
 * postback, reads the current user's username.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.Person.Profile
{
    public class Camera : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack) {
                string strUsername = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            }
        }
    }
}
