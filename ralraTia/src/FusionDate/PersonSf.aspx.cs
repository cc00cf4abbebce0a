/*
 * Calls ReferredURL and writes the RegPerson output only when the query string has s=a. Otherwise
 * nothing is written.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralraTia.FusionDate
{
    public class PersonSf : System.Web.UI.Page
    {
        CsbFusion.Class1 c1 = new CsbFusion.Class1();
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.ReferredURL();
            // No day count is read here; RegPerson takes no arguments.
            if (Request.QueryString["s"] == "a")
            {
                string a = CsbFusion.RegClass.RegPerson();
                Response.Write(a);
            }
        }
    }
}
