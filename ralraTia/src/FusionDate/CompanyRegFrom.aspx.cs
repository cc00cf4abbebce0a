/*
 * Calls ReferredURL and then writes the string from address.FromCompany(). It reads no query
 * parameters.
 */
using System;
using CsbFusion;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralraTia.FusionDate
{
    public class CompanyRegFrom : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            CsbFusion.Class1 cs = new CsbFusion.Class1();
            cs.ReferredURL();
            Response.Write(address.FromCompany());
        }
    }
}
