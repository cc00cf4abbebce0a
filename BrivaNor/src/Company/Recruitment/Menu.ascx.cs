/*
 * Code-behind for the recruitment menu user control, whose load handler does nothing.
 */
using System;
 
 
 
 
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Company.Recruitment
{
    public partial class Menu : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
