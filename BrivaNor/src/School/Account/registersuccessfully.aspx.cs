/*
 * Code-behind for the page shown after registration; its load handler does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace BrivaNor.School.Account
{
    public partial class RegisterSuccessfully : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
         
        }
    }
}
