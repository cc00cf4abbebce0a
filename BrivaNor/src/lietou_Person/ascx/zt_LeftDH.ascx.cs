/*
 * User control whose Page_Load is empty, so it only renders its own markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Code;

namespace BrivaNor.lietou_Person.ascx
{
    public class zt_LeftDH : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
