/*
 * Writes the RegMsg output for t days, using RegClass.a and b as CandP.aspx last set them. It
 * writes only when s is "a".
 */
using System;
using System.Data.SqlClient;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralraTia
{
    public class XML : System.Web.UI.Page
    {
        CsbFusion.Class1 c1 = new CsbFusion.Class1();
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.ReferredURL();
            // There is no default here: a missing t throws ArgumentNullException and a non-numeric
            // one throws FormatException.
            int times = int.Parse(Request.QueryString["t"]);
            if (Request.QueryString["s"] == "a")
            {
                // Reads the static values that CandP's Page_Load stores; before any CandP load
                // they hold whatever RegClass starts with.
                string RegXml = CsbFusion.RegClass.RegMsg(times, CsbFusion.RegClass.a, CsbFusion.RegClass.b);
                Response.Write(RegXml);
            }
        }
    }
}
