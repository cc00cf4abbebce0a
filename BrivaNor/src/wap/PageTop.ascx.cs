/*
 * Page header control whose code-behind does nothing on load.
 */
using System;
using System.Web.UI;

namespace BrivaNor.wap
{
    public partial class PageTop : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
