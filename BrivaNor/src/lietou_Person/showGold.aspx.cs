/*
 * Lists a logged-in hunter's qyGoldManage records on the first GET, twelve per page with the
 * highest id first. Rows are matched by qyname equal to the hunter id and can be narrowed by
 * startTime and endTime on addgoldtime. The rows are bound to goldlist and the pager HTML goes
 * into paging. gold.GetModel_QyName is called with the same id before the list query runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Model;
using BrivaNor.BLL;
using ClassLibrary1;

namespace BrivaNor.lietou_Person
{
    public partial class showGold : System.Web.UI.Page
    {
        public BrivaNor.Model.Hunter_Person model = new BrivaNor.Model.Hunter_Person();
        private BrivaNor.BLL.Hunter_Person bll = new BrivaNor.BLL.Hunter_Person();
        public string paging;
        public Qygoldmanage gold = new Qygoldmanage();
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            int hId = int.Parse(Request.Cookies["hunter_person"]["id"]);

            if (!IsPostBack)
            {
                model = bll.GetModel(hId);

                gold.GetModel_QyName(hId.ToString());


                string startTime = c1.q("startTime");
                string endTime = c1.q("endTime");
                string conditions = "";
                if (!string.IsNullOrEmpty(startTime))
                {
                    // Both bounds are inclusive and either one may be given alone. Each is
                    // quote-doubled and compared as a quoted literal.
                    conditions += " and addgoldtime>='" + SqlText(startTime) + "' ";
                }
                if (!string.IsNullOrEmpty(endTime))
                {
                    conditions += " and addgoldtime<='" + SqlText(endTime) + "' ";
                }
                int ps = 12;
                int recordCount;
                int pageCount;
                // Convert.ToInt32 turns a missing Page value into 0.
                int nowpage = Convert.ToInt32(Request.QueryString["Page"]);
                goldlist.DataSource = Paginator.MyExecutePage("*", "qyGoldManage", "qyname='" + hId + "'" + conditions, "id", "id desc", nowpage, ps, out recordCount, out pageCount);

                paging = Paginator.Hunter_Pagination(nowpage, pageCount, recordCount);
                this.Page.DataBind();
            }
        }

        private Class1 c1 = new Class1();

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }



}
