/*
 * Sends every request for this page straight to Admin_Index.aspx.
 */
using System;

namespace BrivaNor.Admin
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Redirect("Admin_Index.aspx");
        }
    }
}
