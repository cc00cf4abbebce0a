/*
 * Runs the login check and loads the hunter company named by the hunter_gs cookie into gs, for the
 * page markup to read alongside the UI config.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Config;

namespace BrivaNor.lietou_Company
{
    public class buyservice : System.Web.UI.Page
    {
        public BLL.Config.UIConfig UI = new BLL.Config.UIConfig();
        public Hunter_gs_Basemeans gs;
        protected void Page_Load(object sender, EventArgs e)
        {
            Class1 c1 = new Class1();
            c1.Hunter_gs_Login();
            string id = Request.Cookies["hunter_gs"].Value;
            gs = new Hunter_gs_Basemeans(int.Parse(id));

        }
    }
}
