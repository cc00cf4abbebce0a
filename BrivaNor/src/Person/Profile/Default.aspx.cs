/*
 * Puts the profile editing page behind a login check. On the first request, not a postback, it
 * gives the current user's username to the embedded profile editor control.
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
    public class Default : System.Web.UI.Page
    {
        protected UC_EditProfile UC_EditProfile1;

        protected void Page_Load(object sender, EventArgs e)
        {
            //判断排除登陆
            BrivaNor.BLL.Person.Account.CheckLogin();

            if (!Page.IsPostBack) {
                string PName = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                // Assigned only when the request is not a postback, so the editor is given the
                // username once per initial request.
                UC_EditProfile1.UserPname = PName;
            }
        }
    }
}
