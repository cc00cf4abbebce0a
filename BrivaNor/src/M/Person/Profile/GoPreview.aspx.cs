/*
 * Sends the signed-in seeker to the résumé preview page for their own account. On every request it
 * checks the login, then redirects with the current username as the pname query value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person;

namespace BrivaNor.M.Person.Profile
{
    using Account = BrivaNor.BLL.Person.Account;
    public class GoPreview : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin4Mobile();
            string username = Account.GetCurrentUserUsername();
            this.Response.Redirect("~/m/personHome/previewresume.aspx?pname=" + username);
        }
    }
}
