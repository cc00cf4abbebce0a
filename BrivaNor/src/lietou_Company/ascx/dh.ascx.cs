/*
 * Empty user control whose load handler does nothing; pwd declares a field of this type.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClassLibrary1;
using System.Data.SqlClient;
using BrivaNor.BLL.Config;
namespace BrivaNor.lietou_Company.ascx
{
    public class dh_child : System.Web.UI.UserControl
    {
        
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
