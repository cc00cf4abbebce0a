/*
 * Fills _tb with the table from address.FromCompanyTable() on each load, with no query parameters
 * and no Warrant() check.
 */
using System;
using System.Data.SqlClient;
using CsbFusion;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralraTia
{
    public class CompanyRegFrom : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected daohang dh;
        protected Footer Footer;
        public string _tb;
        CsbFusion.Class1 c1 = new CsbFusion.Class1();
        protected void Page_Load(object sender, EventArgs e)
        {
            _tb = address.FromCompanyTable();
        }
    }
}
