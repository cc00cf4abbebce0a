/*
 * Lists hunter ledger rows page by page, twelve to a page, with optional date bounds. Page_Load
 * runs the login check, loads the company and its ledger row into gold for display. On a first
 * request it builds a filter from startTime and endTime, asks Paginator for one page ordered by id
 * descending, and renders the paging links into paging.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.lietou_Company
{
    public class moneyList : System.Web.UI.Page
    {

        private Hunter_gs_Basemeans gs;
        public Qygoldmanage gold = new Qygoldmanage();
        public string paging;
        protected Repeater moneyListRP;
        protected void Page_Load(object sender, EventArgs e)
        {
            Class1 c1 = new Class1();
            c1.Hunter_gs_Login();
            string id = Request.Cookies["hunter_gs"].Value;
            gs = new Hunter_gs_Basemeans(int.Parse(id));
            gold.GetModel_HunterGs(id);
            if (!IsPostBack)
            {
                int pageSize = 12;//每页显示记录数
                // A missing Page parameter converts to 0.
                int pageIndex = Convert.ToInt32(Request.QueryString["Page"]);//当前页数


                int totalCount, pageCount;
                string startTime = c1.q("startTime");
                string endTime = c1.q("endTime");
                string h_id = c1.q("h_id");
                string timestr = "";
                // Each bound adds an inclusive condition with quotes doubled. For example, only
                // endTime set gives " and addgoldtime<='…' ".
                if (!string.IsNullOrEmpty(startTime)) { timestr += " and addgoldtime>='" + (startTime ?? "").Replace("'", "''") + "' "; }

                if (!string.IsNullOrEmpty(endTime)) { timestr += " and addgoldtime<='" + (endTime ?? "").Replace("'", "''") + "' "; }

                // The where clause is "hunterType=1" followed by any date terms, with id as the
                // key and "id desc" as the order.
                moneyListRP.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "qygoldmanage", "hunterType=" + 1 + "" + timestr, "id", "id desc", pageIndex, pageSize, out pageCount, out totalCount);
                paging = ClassLibrary1.Paginator.Hunter_Pagination(pageIndex, totalCount, pageCount);
                this.Page.DataBind();
            }
        }
    }
}
