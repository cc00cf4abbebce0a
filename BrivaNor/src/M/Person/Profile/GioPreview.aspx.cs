/*
 * Redirects the signed-in mobile user to the resume preview page, passing their username in the
 * pname query string; the page renders nothing itself.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Person;

namespace BrivaNor.M.Person.Profile
{
    public partial class GoPreview : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin4Mobile();
            string username = Account.GetCurrentUserUsername();

            Response.Redirect("~/m/personHome/previewresume.aspx?pname=" + username);
        }
    }
}
