/*
 * Lists the hunter's type-1 resume matches and lets the hunter approve or delete one. Both actions
 * first confirm through OwnsRecord that the row's CompanyPName equals the hunter id. If not, they
 * reply -1 and return, which also skips the listing. The first load pages the matches 10 at a
 * time, optionally filtered by an exact status from filter_flag, and workhis formats work history
 * during binding.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LitJson;

namespace BrivaNor.lietou_Person
{
    public partial class jianli_resumelist : System.Web.UI.Page
    {
        Class1 c1 = new Class1();
        public string paging;
        public int PageCount;
        public int RecordCount;

        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            // Parsed to int at once, so a non-numeric cookie throws before any action runs.
            int id = int.Parse(Request.Cookies["hunter_person"]["id"]);
            //动作执行
            if (c1.q("action") == "app")//批准
            {
                int qid = int.Parse(c1.q("qid"));
                if (!OwnsRecord(qid, id)) { c1.JsonWrite(-1, "无权操作"); return; }
                QyDownWillJob qydwj = new QyDownWillJob(qid);
                // The new status comes from the caller's status value, not the stored one: 1
                // becomes 2, anything else becomes 1. Example: status=2 gives 1, and status=0
                // gives 1.
                int status = int.Parse(c1.q("status"));
                if (status == 1)
                {
                    qydwj.status = 2;
                }
                else {
                    qydwj.status = 1;
                }
                qydwj.Update();
                c1.JsonWrite(0, "操作完成");
            }
            if (c1.q("action") == "del")
            {
                // The empty object is only used to call Delete once ownership is confirmed.
                QyDownWillJob qydwj = new QyDownWillJob();
                int qid = int.Parse(c1.F("id"));
                if (!OwnsRecord(qid, id)) { c1.JsonWrite(-1, "无权操作"); return; }
                qydwj.Delete(qid);
                c1.JsonWrite(0, "已删除");
            }
            //动作执行到此
            if (!IsPostBack)
            {
                int pSize = 10;
                int pageIndex = Convert.ToInt32(Request.QueryString["Page"]);
                string whereClause = @"CompanyPname='" + id + "' and type=" + 1;
                if (!string.IsNullOrEmpty(c1.q("filter_flag")))
                {
                    // filter_flag goes through int.Parse, so non-numeric text throws instead of
                    // reaching the SQL.
                    whereClause += " and q.status=" + int.Parse(c1.q("filter_flag"));
                }
                this.resumeList.DataSource = ClassLibrary1.Paginator.MyExecutePage("*, e.name as ename, q.id as qid, i.id as iid", "qyDownWillJob q left join WillJob w on (q.WillJobID=w.ID)  join Person_Basemeans p on (p.Pname=w.Pname) left join EducationType e on (e.id=p.EducationTypeID) left join invite_info i on (i.id=q.HunterJobID)", whereClause, "q.id", "q.id desc", pageIndex, pSize, out RecordCount, out PageCount);
                this.paging = ClassLibrary1.Paginator.Hunter_Pagination(pageIndex, PageCount, RecordCount);
                this.Page.DataBind();
            }
        }
        //json工作经验处理 
        public string workhis()
        {
            string workExp = this.Eval("workhis").ToString();
            if (workExp.Contains("Items"))
            {
                JsonData worktimeStr = LitJson.JsonMapper.ToObject(workExp);
                workExp = "";
                // There is no try here, so an entry that fails to format aborts the whole call
                // instead of being skipped.
                for (int i = worktimeStr["Items"].Count - 1; i > -1; i--)
                {
                    workExp += String.Format("<p><span title = '{0} - {1} | {2} | {3}' > {0} - {1} | {2} | {3} </span></p>", HttpUtility.HtmlEncode(Convert.ToString(worktimeStr["Items"][i]["StartDate"])), HttpUtility.HtmlEncode(Convert.ToString(worktimeStr["Items"][i]["EndDate"])), HttpUtility.HtmlEncode(Convert.ToString(worktimeStr["Items"][i]["CompanyName"])), HttpUtility.HtmlEncode(Convert.ToString(worktimeStr["Items"][i]["JobTreeName"])));
                }
            }
            return workExp;
        }
        //记录归属校验
        private bool OwnsRecord(int qid, int id)
        {
            // True only when the stored CompanyPName string equals the id's decimal text, for
            // example "57" for 57.
            return new QyDownWillJob(qid).CompanyPName == id.ToString();
        }
    }
}
