/*
 * The class is named PersonSf and builds a table from RegClass.sfTablt2 for the last t days,
 * defaulting to 7, into _tb. Its search button computes a day count with CandP.DaysBetween. It
 * then redirects to PersonSf.aspx with only t in the query string.
 */
using System;
using System.Data.SqlClient;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralraTia
{
    public class PersonSf : System.Web.UI.Page
    {
        public int times;
        public int ThisMonth;
        public string _tb;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected daohang dh;
        protected System.Web.UI.WebControls.Button searchbtn;
        protected Footer Footer;
        CsbFusion.Class1 c1 = new CsbFusion.Class1();
        protected void Page_Load(object sender, EventArgs e)
        {
            ThisMonth = DateTime.Now.Day;
            // A non-numeric t throws.
            times = int.Parse(string.IsNullOrEmpty(Request.QueryString["t"]) ? "7" : Request.QueryString["t"]);
            _tb = CsbFusion.RegClass.sfTablt2(times);
        }

        protected void searchbtn_Click(object sender, EventArgs e)
        {
            string a = Request.Form["STime"];
            string b = Request.Form["ETime"];
            if (!CandP.DaysBetween(this, a, b, out times)) return;
            // No s=a is added here, unlike the other search redirects.
            Response.Redirect("PersonSf.aspx?t=" + times);
        }
    }
}
