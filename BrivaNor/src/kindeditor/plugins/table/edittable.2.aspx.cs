/*
 * Runs on every load, postback or not. It first calls the static CsbFusion.Class1.Warrant, then
 * creates a CsbFusion.Class1 instance, and writes nothing to the page itself.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BrivaNor.Code;
using CsbFusion;

namespace BrivaNor.kindeditor.plugins.table
{
    public class edittable : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
           
        protected void Page_Load(object sender, EventArgs e)
        {
            CsbFusion.Class1.Warrant();
            CsbFusion.Class1 c1 = new CsbFusion.Class1();
           
        }
    }
}
