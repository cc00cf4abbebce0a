/*
 * Shows the registration success page. On first load the phone number from UIConfig is copied into
 * the public phone field; on postbacks that field stays empty.
 */
using System;

namespace BrivaNor.Company.Register
{
    public partial class Successfully : System.Web.UI.Page
    {
       public string phone="";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                BrivaNor.BLL.Config.UIConfig u = new BLL.Config.UIConfig();
                this.phone = u.Phone;
            }
        }
    }
}
