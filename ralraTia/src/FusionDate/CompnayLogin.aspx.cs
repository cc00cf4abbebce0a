/*
 * Writes the LogintimeFusion output for the last t days, defaulting to 7, after calling
 * ReferredURL. This matches the span that CompanyLogin.aspx uses for its table.
 */
using System;
using CsbFusion;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralraTia.FusionDate
{
    public class CompnayLogin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            CsbFusion.Class1 cs = new CsbFusion.Class1();
            cs.ReferredURL();
            // A non-numeric t throws.
            int times = int.Parse(String.IsNullOrEmpty(Request.QueryString["t"]) ? "7" : Request.QueryString["t"]);
            Response.Write(CsbFusion.CompanyGold.LogintimeFusion(times));
        }
    }
}
