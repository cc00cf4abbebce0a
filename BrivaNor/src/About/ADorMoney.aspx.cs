/*
 * Reads the ADorMoney column of the first row of PageAbout into the public Content field on every
 * load, ignoring any further rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.DAL.Basic;
using BrivaNor.DAL;

namespace BrivaNor.About
{
    public partial class ADorMoney : System.Web.UI.Page
    {
        public string Content;

        protected void Page_Load(object sender, EventArgs e)
        {
            DataTable dt = DbHelper.ExecuteTable("select ADorMoney from PageAbout");
            // When the table has no rows, Content is left null.
            if (dt.Rows.Count > 0)
            {
                Content = dt.Rows[0][0].ToString();
            }
        }
}
}
