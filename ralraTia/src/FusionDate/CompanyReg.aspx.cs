/*
 * Writes the RegFusion output for the last t days, defaulting to 7, but only when s is "a". It
 * calls ReferredURL first. Without s=a, the response body is empty.
 */
using System;
using CsbFusion;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralraTia.FusionDate
{
    public class CompanyReg : System.Web.UI.Page
    {
        CsbFusion.Class1 c1 = new CsbFusion.Class1();
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.ReferredURL();
            int times = int.Parse(String.IsNullOrEmpty(Request.QueryString["t"]) ? "7" : Request.QueryString["t"]);
            if (Request.QueryString["s"] == "a")
            {
                // Model.array is passed along with the day count.
                string a = RegClass.RegFusion(times, Model.array);
                Response.Write(a);
            }
        }
    }
}
