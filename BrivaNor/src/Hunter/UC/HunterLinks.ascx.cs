/*
 * Fills the three contact labels with the headhunter's contact person, phone and email, read from
 * a new UIConfig on every request, including postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Admin;
using BrivaNor.BLL.Config;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.Hunter;
using BrivaNor.Model.Dictionary;
using BrivaNor.Model.Hunter.Model;

namespace BrivaNor.Hunter.UC
{
    public partial class HunterLinks : System.Web.UI.UserControl
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // A new instance is created per request, so each value is read again on every load.
            UIConfig uiconfig = new UIConfig();
            l_hunter_contact_person.Text = uiconfig.hunter_contact_person;
            l_hunter_phone.Text = uiconfig.hunter_phone;
            l_hunter_email.Text = uiconfig.hunter_email;
        }
    }
}
