/*
 * Checks that the user is logged in, then sends them straight to the resume preview page with
 * their username as the pname query value.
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
    public class GoPreview : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断排除登陆
            BrivaNor.BLL.Person.Account.CheckLogin();

            // Runs on every request, postbacks included, because the page renders nothing of its
            // own and always redirects.
            string pname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            Response.Redirect("~/PersonHome/PreviewResume.aspx?pname=" + pname);
        }
    }
}
