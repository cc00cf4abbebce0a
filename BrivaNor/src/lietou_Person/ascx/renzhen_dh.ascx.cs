/*
 * User control whose Page_Load is empty, so it only renders its markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.lietou_Person.ascx
{
    public class renzhen_dh : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
