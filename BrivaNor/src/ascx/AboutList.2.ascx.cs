/*
 * Server-side code for the AboutList user control, whose load handler does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.ascx
{
    public partial class AboutList : System.Web.UI.UserControl
    {
        /// <summary>
        /// The empty body means loading adds no server-side behaviour.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
