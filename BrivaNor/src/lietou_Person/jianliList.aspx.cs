/*
 * Manages the hunter's collected resumes and their groups. Actions create or rename a group (a
 * WillJobClass with ShenFen 0 owned by the hunter), move a resume to a group, or delete one of the
 * hunter's resume rows; rename and delete check ownership first. On first load it builds a
 * filtered, sorted page of resumes from the search, check, type, group and time values. It also
 * binds the group list to two repeaters, lists colleagues from the same Company, and binds the
 * page, with workhis, Education and birthday formatting fields.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LitJson;
using BrivaNor.Code;

namespace BrivaNor.lietou_Person
{
    public partial class jianliList : System.Web.UI.Page
    {
        /// <summary>
        /// Reused by the create, rename and group-list steps within one request.
        /// </summary>
        WillJobClass wObject = new WillJobClass();
        Class1 c1 = new Class1();
        public string paging;
        /// <summary>
        /// Ten rows per page; the pager call fills RecordCount and PageCount.
        /// </summary>
        public int PageSize = 10;
        public int RecordCount;
        public int PageCount;
        public DataTable dt;
        public string _url;
   
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            _url = Request.Url.PathAndQuery.ToLower();
            string hname = Request.Cookies["hunter_person"]["id"];
            //创建分组
            if (Request["action"] == "create")
            {
                wObject.name = Request["groupName"];
                // An empty group name adds nothing and falls through to the listing. A non-empty
                // name is saved and the browser is redirected.
                if (!string.IsNullOrEmpty(wObject.name))
                {
                    wObject.whoID = int.Parse(hname);
                    wObject.ShenFen = 0;
                    wObject.Add();
                    Response.Redirect("jianliList.aspx");
                }
            }
            //转移分组
            if (c1.q("action") == "moveGroup")
            {
                QyDownWillJob qydw = new QyDownWillJob();
                qydw.WillJobID = int.Parse(Request["willID"]);
                qydw.WillJobClassID = int.Parse(Request["GroupID"]);
                qydw.Update(qydw.WillJobID, hname, Request["GroupID"]);
                c1.JsonWrite(0, "移动完成");
            }
            //操作简历
            if (c1.q("action") == "deljl")
            {
                QyDownWillJob qydw = new QyDownWillJob();
                string qid = c1.F("qid");
                // The row is deleted only when its CompanyPName equals the hunter id, but the same
                // reply is sent either way.
                if (new QyDownWillJob(int.Parse(qid)).CompanyPName == hname)
                {
                    qydw.Delete(int.Parse(qid));
                }
                c1.JsonWrite(0, "已处理");
            }

            //修改简历分组
            if (c1.q("action") == "editgroup")
            { 
                string id = Request["id"];
                string txt = Request["txt"];
                wObject.GetModel(int.Parse(id));
                // Renamed only when the group belongs to this hunter with ShenFen 0; the reply is
                // the same when nothing changed.
                if (wObject.whoID == int.Parse(hname) && wObject.ShenFen == 0)
                {
                    wObject.name = txt;
                    wObject.Update();
                }
                c1.JsonWrite(0, "修改完成");
            }

            if (!IsPostBack)
            {
                #region 非动作状态下显示简历信息
                // A missing Page means page 1; non-numeric text throws.
                int pageIndex = (Request.QueryString["Page"] == null) ? 1 : int.Parse(Request.QueryString["Page"]);

                #region 高级筛选
                string check = c1.q("check");
                // Starts as null. C# string concatenation treats null as empty, so with no filters
                // the condition is just the CompanyPName test.
                string where = null;
                if (!string.IsNullOrEmpty(c1.q("search")))
                {
                    // The search text is quote-escaped once and matched as a substring in four
                    // profile columns.
                    string txt = SqlText(c1.q("search"));
                    where += " and (p.Professional like '%" + txt + "%' or p.RealName like '%" + txt + "%' or p.workhis like '%" + txt + "%' or p.studyhis like '%" + txt + "%')";
                }
                // Only the exact text "true" adds the CanGoWorkStatus 1 or 3 filter.
                if (check == "true")
                {
                    where += " and CanGoWorkStatus in (1,3)";
                }
                // type "wt" and type "zf" each filter on the message text; any other type adds
                // nothing.
                if (c1.q("type") == "wt")
                {
                    where += " and q.msg like '%委托%' ";
                }
                if (c1.q("type") == "zf")
                {
                    where += " and q.msg like '%转发%' ";
                }
                if (!string.IsNullOrEmpty(c1.q("group")))
                {
                    string groupID = SqlText(c1.q("group"));
                    where += " and q.WillJobClassID='" + groupID + "' ";
                }
                #endregion
                string orderby = "w.id desc";
                // Sorts by LatestUpdate ascending only when time is "asc" in any case, so "ASC"
                // also works. Any other non-empty value sorts descending, and no value keeps
                // newest WillJob id first.
                if (!string.IsNullOrEmpty(c1.q("time")))
                {
                    orderby = "p.LatestUpdate " + (c1.q("time").ToLower() == "asc" ? "asc" : "desc");
                }
                // The hunter id is escaped and quoted, and the collected filters are appended
                // after it.
                dt = ClassLibrary1.Paginator.MyExecutePage("*, q.id as qid ,e.name as ename,p.mobile as phone", "WillJob w inner join QyDownWillJob q on (q.WillJobID=w.id)  join [CanGoWorkStatus] c on (c.CanGoWorkStatus_ID=w.CanGoWorkStatus)  join Person_Basemeans p on (p.Pname=w.PName) left  join EducationType e on (e.ID=p.EducationTypeID) ", "CompanyPName='" + SqlText(hname) + "'" + where, "w.id", orderby, pageIndex, PageSize, out this.RecordCount, out PageCount);
                this.jobList.DataSource = dt;
                this.paging = ClassLibrary1.Paginator.Hunter_Pagination(pageIndex, PageCount, this.RecordCount);
                #endregion

                // One query feeds both group repeaters.
                groupList.DataSource = grouplayerList.DataSource = wObject.GetList("whoid=" + int.Parse(hname) + " and shenfen=" + 0 + "");

                //推荐同事数据绑定
                BrivaNor.BLL.Hunter_Person b = new BrivaNor.BLL.Hunter_Person();
                BrivaNor.Model.Hunter_Person f = new BrivaNor.Model.Hunter_Person();
                f = b.GetModel(int.Parse(hname));
                // Lists other hunters with the same Company text, excluding the current id.
                colleagues.DataSource = b.GetList("Company='" + SqlText(f.Company) + "' and id not in (" + hname + ")");
                this.Page.DataBind();
            }

        }

        /// <summary>
        /// Doubles single quotes, and null becomes an empty string. Example: it's becomes it''s.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        //json工作经验处理 
        public string workhis()
        {
            string workExp = this.Eval("workhis").ToString();
            if (workExp.Contains("Items"))
            {
                JsonData worktimeStr = LitJson.JsonMapper.ToObject(workExp);
                workExp = "";
                for (int i = worktimeStr["Items"].Count - 1; i > -1; i--)
                {
                    try
                    {
                        // Each entry's four fields are HTML-encoded and shown twice, once in the
                        // title attribute and once as text. Entries run last to first, and failing
                        // ones are skipped.
                        workExp += String.Format("<p><span title = '{0} - {1} | {2} | {3}' > {0} - {1} | {2} | {3} </span></p>", HttpUtility.HtmlEncode(Convert.ToString(worktimeStr["Items"][i]["StartDate"])), HttpUtility.HtmlEncode(Convert.ToString(worktimeStr["Items"][i]["EndDate"])), HttpUtility.HtmlEncode(Convert.ToString(worktimeStr["Items"][i]["CompanyName"])), HttpUtility.HtmlEncode(Convert.ToString(worktimeStr["Items"][i]["JobTreeName"])));
                    }
                    catch { }
                }
            }
            return workExp;
        }
        //教育经历
        public string Education()
        {
            // Same layout as workhis but on studyhis with five fields. It stops at the first
            // failing entry and returns what was built so far.
            string education = this.Eval("studyhis").ToString();
            if (education.Contains("Items"))
            {
                JsonData educationStr = LitJson.JsonMapper.ToObject(education);
                education = "";
                for (int i = educationStr["Items"].Count - 1; i > -1; i--)
                {
                    try
                    {
                        education += String.Format("<p><span title = '{0} - {1} | {2} | {3} | {4}' > {0} - {1} | {2} | {3} | {4} </span></p>", educationStr["Items"][i]["StartDate"], educationStr["Items"][i]["EndDate"], educationStr["Items"][i]["SchoolName"], educationStr["Items"][i]["Profession"], educationStr["Items"][i]["EducationTypeName"]);
                    }
                    catch { return education; }
                }
            }
            return education;
        }

        //计算出年龄
        public string birthday()
        {
            try
            {
                DateTime dt3 = DateTime.Now;
                // Whole years since birthday at 365 days per year. Example: 9,500 days gives 26. A
                // missing or unparseable birthday returns the incomplete-resume text.
                System.TimeSpan diffValue = dt3.Subtract(DateTime.Parse(this.Eval ("birthday").ToString()));
                int length = diffValue.Days / 365;
                return length.ToString();
            }
            catch { return "简历资料不全"; }
        }
    }
}
