/*
 * Registration success page that, on the first load, puts the phone number from UIConfig into a
 * label.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;

namespace BrivaNor.Company.Register
{
    public partial class Successfully : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BLL.Config.UIConfig c = new BLL.Config.UIConfig();
                l_phone.Text = c.Phone;
            }
        }
    }
}
