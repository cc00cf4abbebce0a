/*
 * Sidebar control with an empty Page_Load and no fields; the school pages declare an instance of
 * it next to their nav bar.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using System.Data.Common;
using ClassLibrary1;

namespace BrivaNor.UC.Common
{
    public class HotPosts : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

    }
}
