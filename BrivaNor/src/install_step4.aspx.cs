/*
 * Finishes installation by moving each listed installer page that exists into images/install.
 * install_step3 treats its moved copy there as proof that the site is installed.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

namespace BrivaNor
{
    public partial class install_step4 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            string shu = "install.aspx,install_step1.aspx,install_step2.aspx,install_step3.aspx";

            foreach (string s2 in shu.Split(','))
            {
                string xname = Server.MapPath(s2);
                if (File.Exists(xname))
                {
                    File.Move(Server.MapPath(s2), Server.MapPath("images/install/" + s2));

                }
            }
        }
    }
}
