/*
 * Page class Default, whose every load redirects the browser to Admin_Index.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Code;
using System.Data.SqlClient;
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
