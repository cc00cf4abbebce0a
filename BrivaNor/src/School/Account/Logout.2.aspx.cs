/*
 * Signs the school account out on every request, then redirects to ~/school/. Redirect ends the
 * response, so SignOut must come first.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.School.Account
{
    public class Logout : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.School.Account.SignOut();
            Response.Redirect("~/school/");
        }
    }
}
