/*
 * Gives the Simple master page a public UI configuration instance whose settings its markup can
 * read.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.MasterPage
{
    public partial class Simple : System.Web.UI.MasterPage
    {
        public BLL.Config.UIConfig ui = new BLL.Config.UIConfig();
    }
}
