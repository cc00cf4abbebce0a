/*
 * Writes the result of CompanyGold.showMoney for the work and adds values of the request. Unlike
 * the other handlers here, it does not call ReferredURL.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralraTia.FusionDate
{
    public class showMoney : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            CsbFusion.Class1 ss = new CsbFusion.Class1();
            // Request's indexer looks in the query string, form, cookies and server variables in
            // that order, and yields null when none has the key.
            string work = Request["work"];
            string adds = Request["adds"];
            Response.Write(CsbFusion.CompanyGold.showMoney(work, adds));
        }
    }
}
