/*
 * Builds a registration report for a span of days, shown only when CsbFusion.Class1.Warrant()
 * passes. Page_Load reads the span from the query string t, defaulting to 7, and renders the table
 * markup into _tb. It also stores two out values from RegMsgTable in the static fields RegClass.a
 * and b, which XML.aspx later reads. The search button turns a posted start and end date into a
 * day count and reloads this page with it. DaysBetween is also used by the other report pages'
 * search buttons.
 */
using System;
using System.Data.SqlClient;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralraTia
{
    public class CandP : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected daohang dh;
        protected System.Web.UI.WebControls.Button searchbtn;
        protected Footer Footer;
        public int times;
        /// <summary>
        /// Holds DateTime.Now.Day, the day of the month (1–31), not a month number.
        /// </summary>
        public int ThisMonth;
        public string _tb;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (CsbFusion.Class1.Warrant() == false)
            {
                CsbFusion.Class1 ss = new CsbFusion.Class1();
                // Shows the message and leaves the page; the return stops the rest of the load.
                ss.JsWindowsandGo("该功能为限制功能，请授权后再使用。", "http://www.privaza.com");
                return;
            }
            else
            {
                ThisMonth = DateTime.Now.Day;
                // A missing or empty t means 7; a non-numeric t makes int.Parse throw.
                times = int.Parse(string.IsNullOrEmpty(Request.QueryString["t"]) ? "7" : Request.QueryString["t"]);
                string a;
                string b;
                _tb = CsbFusion.RegClass.RegMsgTable(times, out a, out b);
                // XML.aspx passes these static values to RegClass.RegMsg, so a request to this
                // page has to set them before XML.aspx reads them.
                CsbFusion.RegClass.a = a;
                CsbFusion.RegClass.b = b;
            }
        }

        protected void searchbtn_Click(object sender, EventArgs e)
        {
            //起始时间
            string a = Request.Form["STime"];
            //结束时间
            string b = Request.Form["ETime"];
            // When either date is invalid, DaysBetween has already queued an alert, so returning
            // re-renders the page and shows it.
            if (!CandP.DaysBetween(this, a, b, out times)) return;

            // Page_Load here reads only t, so the reloaded page reports the new span.
            Response.Redirect("CandP.aspx?s=a&t=" + times);
        }

        /// <summary>两个日期相差的天数；日期不正确时提示并返回 false。</summary>
        internal static bool DaysBetween(Page page, string a, string b, out int days)
        {
            DateTime sd, ed;
            days = 0;
            // Both strings must parse; days counts whole days from start to end, truncated, so a
            // start on the 1st and an end on the 8th give 7, and a start after the end gives a
            // negative count.
            if (DateTime.TryParse(a, out sd) && DateTime.TryParse(b, out ed)) { days = (ed - sd).Days; return true; }
            // The fixed key "datemsg" registers the alert only once per page, even if this is
            // called again.
            page.ClientScript.RegisterStartupScript(page.GetType(), "datemsg", "alert('请输入正确的日期。');", true);
            return false;
        }
    }
}
