/*
 * Code-behind for the admin master page; its Page_Load is empty, so pages fill its content
 * placeholders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ClassLibrary1;

namespace BrivaNor.Admin.MasterPage
{
    public partial class Master : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
