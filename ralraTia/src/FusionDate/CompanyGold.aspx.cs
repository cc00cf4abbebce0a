/*
 * Writes the string from CompanyGold.GoldFusion as the response for the last t days, defaulting to
 * 7. It calls ReferredURL before writing anything.
 */
using System;

namespace ralraTia.FusionDate
{
    public class CompanyGold : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            CsbFusion.Class1 cs = new CsbFusion.Class1();
            cs.ReferredURL();
            // A non-numeric t throws.
            int times = int.Parse(string.IsNullOrEmpty(Request.QueryString["t"]) ? "7" : Request.QueryString["t"]);
            Response.Write(CsbFusion.CompanyGold.GoldFusion(times));
        }
    }
}
