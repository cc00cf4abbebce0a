/*
 * On every load, writes a fixed short text to the response ahead of whatever the page markup
 * renders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BrivaNor.Code;

namespace BrivaNor.kindeditor.plugins.table
{
    public class WebForm1 : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write("gaweg");
        }
    }
}
