/*
 * Confirmation page after registration. The code-behind only declares the shared nav and hot-posts
 * controls, and Page_Load is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.School.Account
{
    public class RegisterSuccessfully : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
