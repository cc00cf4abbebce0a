/*
 * On every load, Page_Load calls the static CsbFusion.Class1.Warrant and then constructs a
 * CsbFusion.Class1 instance held only in a local variable.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.kindeditor.plugins.table
{
    public partial class edittable : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            CsbFusion.Class1.Warrant();
            CsbFusion.Class1 f_web = new CsbFusion.Class1();
        }
   
}
}
