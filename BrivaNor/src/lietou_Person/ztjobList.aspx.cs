/*
 * Lists open job posts for the hunter, ten per page with the newest first. It selects invite_info
 * rows whose overtime is later than the database's getdate() and that pass the uptime check,
 * joined to the company and to the salary name. The query values search, groupID, icity and
 * jobTitle each add one condition. selectOption is rebuilt from TradeTree on every request, and
 * statusCount counts hunter_ztTable rows for each post during binding.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;
using BrivaNor.Model;
using ClassLibrary1;
using BrivaNor.Code;

namespace BrivaNor.lietou_Person
{
    public partial class ztjobList : System.Web.UI.Page
    {
        public string paging;
        public int PageSize = 10;
        public int RecordCount;
        public int PageCount;
        public DataTable dt;
        public string selectOption;
        private WillJobClass wObject = new WillJobClass();

        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            string hID = Request.Cookies["hunter_person"]["id"];

            // This call receives the TradeTree query, the prompt text, and the name and id
            // columns, and it runs on postbacks too, before the IsPostBack test.
            selectOption = c1.selectOption("select * from TradeTree", "请选择行业", "name", "id");
            if (!IsPostBack)
            {
                // A missing Page value starts at page 1, and a non-numeric one throws.
                int thisPage = Request.QueryString["Page"] == null ? 1 : int.Parse(Request.QueryString["Page"]);

                string check = c1.q("check");
                string del_conditions = "invite.overtime>getdate() and uptime<>'1900-01-01'";

                if (!string.IsNullOrEmpty(c1.q("search")))
                {
                    string search = SqlText(c1.q("search"));
                    // The search value is quote-doubled once and tested against four fields inside
                    // a single OR group, so a match on any one field is enough.
                    del_conditions += " and (p.Professional like '%" + search + "%' or p.RealName like '%" + search + "%' or p.workhis like '%" + search + "%' or p.studyhis like '%" + search + "%')";
                }
                if (!string.IsNullOrEmpty(c1.q("groupID")))
                {
                    string cTradeId = c1.q("groupID");
                    // A groupID of -1 keeps posts whose company has any TradeID. Any other value
                    // must equal cb.TradeID exactly.
                    if (cTradeId != "-1") //如果是父级分类
                    {
                        del_conditions = del_conditions + " and cb.TradeID='" + SqlText(cTradeId) + "'";
                    }
                    else
                    {
                        del_conditions = del_conditions + " and cb.TradeID is not null";
                    }
                }
                if (!string.IsNullOrEmpty(c1.q("icity")))
                {
                    // icity is matched as a substring of zpfromid, so 10 also matches an id such
                    // as 110.
                    del_conditions = del_conditions + " and invite.zpfromid like '%" + SqlText(c1.q("icity")) + "%'";
                }
                if (!string.IsNullOrEmpty(c1.q("jobTitle")))
                {
                    // jobTitle is matched as a substring of the post title zpzw.
                    del_conditions = del_conditions + " and invite.zpzw like'%" + SqlText(c1.q("jobTitle")) + "%'";
                }

                string order = "invite.id desc";

                dt = Paginator.MyExecutePage(
                    @"invite.qyname as pname, 
                      invite.id,
                      invite.zpzw,
                      invite.zpzwid,
                      invite.zpfromid,
                      invite.uptime,
                      cb.qyname,
                      st.name as money
                    ",
                    @"invite_info invite 
                        join Company_Basemeans cb 
                            on (invite.qyname=cb.pname) 
                          join SalaryType st on (st.id=invite.SalaryTypeID)",
                    del_conditions,
                    "invite.id",
                      order,
                      thisPage,
                      PageSize, out RecordCount, out PageCount);

                // Each bound row exposes its post id as id, which statusCount reads through Eval.
                this.jobList.DataSource = dt;

                paging = Paginator.Hunter_Pagination(thisPage, PageCount, RecordCount);
                BrivaNor.BLL.Hunter_Person bll = new BrivaNor.BLL.Hunter_Person();
                BrivaNor.Model.Hunter_Person md = new BrivaNor.Model.Hunter_Person();
                md = bll.GetModel(int.Parse(hID));

                this.Page.DataBind();
            }
        }

        /// <summary>
        /// Counts hunter_ztTable rows for the bound post in the given status across all hunters.
        /// The ztMyList version of this method also filters by HunterID.
        /// </summary>
        public int statusCount(int status)
        {
            string iid = Eval("id").ToString();
            using (SqlDataReader dr = DbHelper.ExecuteReader(CommandType.Text, @"select 
                count(person) as [Count] 
                 from Hunter_ztTable where InviteID=" + iid + " and status=" + status + "", null))
            {
                // COUNT yields one row, whose column 0 is parsed. The 0 fallback covers an empty
                // reader, and the using block disposes the reader afterwards.
                if (dr.Read())
                {
                    return int.Parse(dr[0].ToString());
                }
                return 0;
            }
        }

        private Class1 c1 = new Class1();

        private static string SqlText(string value)
        {
            // Doubles single quotes for use inside a quoted SQL literal, so a'b becomes a''b. A
            // null value comes back as null.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
