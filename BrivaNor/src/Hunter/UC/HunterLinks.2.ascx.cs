/*
 * Fills the hunter contact labels with the contact person, phone and email read from a UIConfig
 * instance created afresh on every page load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.Hunter.UC
{
    public partial class HunterLinks : System.Web.UI.UserControl
    {        
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Config.UIConfig uicfg = new BLL.Config.UIConfig();
            
            l_hunter_contact_person.Text = uicfg.hunter_contact_person;
            l_hunter_phone.Text = uicfg.hunter_phone;
            l_hunter_email.Text = uicfg.hunter_email;
        }
    }
}
