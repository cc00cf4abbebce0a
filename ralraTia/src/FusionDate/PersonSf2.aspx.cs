/*
 * Calls ReferredURL and writes the sfFusion2 output for the last t days, defaulting to 7. This is
 * the same span that the PersonSf page passes to sfTablt2.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CsbFusion;

namespace ralraTia.FusionDate
{
    public class PersonSf2 : System.Web.UI.Page
    {
        CsbFusion.Class1 c1 = new CsbFusion.Class1();
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.ReferredURL();
            // A non-numeric t throws.
            int times = int.Parse(String.IsNullOrEmpty(Request.QueryString["t"]) ? "7" : Request.QueryString["t"]);
            string a = RegClass.sfFusion2(times);
            Response.Write(a);
        }
    }
}
