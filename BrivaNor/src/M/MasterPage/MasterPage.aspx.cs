/*
 * Code-behind for the site master page; Page_Load is empty, so the master adds no server-side
 * behaviour to the pages that use it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person;

namespace BrivaNor.M.MasterPage
{
    public partial class Site : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
