/*
 * Code-behind for a user control whose Page_Load does nothing.
 */
using System;
using System.Web.UI;

namespace BrivaNor.Company
{
    public class LeftDH : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
