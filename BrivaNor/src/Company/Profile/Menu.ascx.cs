/*
 * Code-behind for the profile menu control; its Page_Load does nothing.
 */
using System;

namespace BrivaNor.Company.Profile
{
    public partial class Menu :System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
