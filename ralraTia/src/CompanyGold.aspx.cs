/*
 * Builds a gold report table for the last t days, defaulting to 7, and shows it only when
 * Warrant() passes. The search button turns the posted dates into a day count through
 * CandP.DaysBetween. It then redirects back here with that count as t.
 */
using System;
using System.Data.SqlClient;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralraTia
{
    public class CompanyGold : System.Web.UI.Page
    {
        public int times;
        public int ThisMonth;
        public string _tb;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected daohang dh;
        protected System.Web.UI.WebControls.Button searchbtn;
        protected Footer Footer;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (CsbFusion.Class1.Warrant() == false)
            {
                CsbFusion.Class1 ss = new CsbFusion.Class1();
                // Shows the message and navigates away; the return keeps GoldTable from running.
                ss.JsWindowsandGo("该功能为限制功能，请授权后再使用。", "http://www.privaza.com");
                return;
            }
            ThisMonth = DateTime.Now.Day;
            // A non-numeric t makes int.Parse throw.
            times = int.Parse(string.IsNullOrEmpty(Request.QueryString["t"]) ? "7" : Request.QueryString["t"]);
            // The markup is kept in _tb for the page to emit.
            _tb = CsbFusion.CompanyGold.GoldTable(times);
        }

        protected void searchbtn_Click(object sender, EventArgs e)
        {
            string a = Request.Form["STime"];
            string b = Request.Form["ETime"];
            // On bad dates the alert is already queued and no redirect happens.
            if (!CandP.DaysBetween(this, a, b, out times)) return;
            Response.Redirect("CompanyGold.aspx?s=a&t=" + times);

        }
    }
}
