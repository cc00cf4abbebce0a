/*
 * Footer control whose only state is a public UIConfig instance, created with each control
 * instance; Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.Config;

namespace BrivaNor.UC.Common
{
    public class Footer : System.Web.UI.UserControl
    {
        public UIConfig ui = new UIConfig();
      
        protected void Page_Load(object sender, EventArgs e)
        {

        }

     

    }
}
