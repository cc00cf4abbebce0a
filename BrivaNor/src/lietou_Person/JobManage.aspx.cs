/*
 * Handles a recruiter's job-management page. Each request runs Hunter_Person_Login, takes the
 * hunter id from the hunter_person cookie, and then checks each action in turn: refresh or pause
 * one job, pause or refresh a batch, follow a person, exclude, approve or delete matched resumes.
 * The actions are independent if blocks rather than an else chain, and the job listing code
 * follows them in the same method. Ownership comes from the private helpers OwnJobs, IsOwnJob and
 * IsOwnMatch, or from a Hunter subquery inside the SQL. During binding, RP1_ItemDataBound fills
 * two nested repeaters per job, and workhis and Education turn JSON history columns into HTML
 * paragraphs.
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
    public partial class JobManage : System.Web.UI.Page
    {
        Class1 c1 = new Class1();
        /// <summary>
        /// Public field that only the reload and pause actions set; on other requests it stays
        /// null.
        /// </summary>
        public Invite_Info invite;
        /// <summary>
        /// Pager HTML built at the end of Page_Load from the page index, page count and record
        /// count.
        /// </summary>
        public string paging;

        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            // Hunter id as text; the helpers parse it with int.Parse, so a non-numeric cookie
            // value throws at the first parse.
            string id = Request.Cookies["hunter_person"]["id"];
            //刷新职位
            if (c1.q("button") == "reload")
            {
                // The job id is parsed and the job is loaded before the ownership test, so a
                // non-integer id throws here whoever the owner is.
                int idx = int.Parse(c1.q("id"));
                invite = new Invite_Info(idx);
                DateTime now = DateTime.Now;
                // Ownership is tested first, and the expiry test only applies to owned jobs.
                // Update runs only for an owned job whose overtime has not passed. Example:
                // overtime yesterday 18:00, now today 09:00, so it is refused.
                if (!IsOwnJob(c1.q("id"), id))
                {
                    c1.JsonWrite(-1, "无权操作此职位");
                }
                else if (now > invite.overtime)
                {
                    c1.JsonWrite(-1, "不能刷新了，已经超过截止日期了，如需重新发布，请点击修改-更改截止日期");
                }
                else {
                    invite.Update();
                    c1.JsonWrite(0, "修改完成");
                }
            }
            // 排除简历
            if (c1.q("action") == "removevipresume" && IsOwnMatch(c1.F("id"), id))
            {
                int qid = int.Parse(c1.F("id"));
                QyDownWillJob qydwj = new QyDownWillJob(qid);
                qydwj.status = 1;
                qydwj.Update();
                c1.JsonWrite(0, "已排除此人，放入待定区");
            }
            //批量暂停
            if (c1.q("action") == "stopall")
            {
                string cid = Request["cid"];
                // OwnJobs drops ids that belong to other hunters, so stopSelect only ever receives
                // this hunter's jobs. If none of the ids are owned, it gets an empty string.
                Invite_Info.stopSelect(OwnJobs(cid, id));
                c1.JsonWrite(0, "已暂停所选职位");
            }
            //关注此人
            if (c1.q("action") == "gz")
            {
                guanzhu gz = new guanzhu();
                gz.guanzhu_ID = int.Parse(id);
                gz.gzsf = "Hunter_Person";
                gz.beiguanzhu_ID = int.Parse(Request["uid"]);
                gz.bgzsf = "Person";
                gz.gurouID = 0;
                // There checks the (follower, followed) pair, so a repeated follow answers -1
                // instead of adding a second row.
                if (!gz.There(gz.guanzhu_ID, gz.beiguanzhu_ID))
                {
                    gz.Add();
                    c1.JsonWrite(0, "关注成功");
                }
                else
                {
                    c1.JsonWrite(-1, "已经关注过此人了");
                }
            }
            //删除匹配简历
            if (c1.q("action") == "del")
            {
                string qid = c1.F("id");
                // SqlIdList rebuilds the list from parsed integers. The Hunter subquery limits the
                // delete to matches under this hunter's own jobs, so listed ids that belong to
                // others are left untouched.
                DbHelper.ExecuteNonQuery(CommandType.Text, "delete from qydownwilljob where id in (" + SqlIdList(qid) + ") and HunterJobID in (select id from invite_info where Hunter=@Hunter)", new SqlParameter("@Hunter", int.Parse(id)));
                c1.JsonWrite(0, "已删除所选简历");
            }
            //批量刷新
            if (c1.q("action") == "chk_reload")
            {
                string ckvalue = Request["ckvalue"];
                // Same ownership filtering as the batch pause: only this hunter's ids reach
                // reloadSelect.
                Invite_Info.reloadSelect(OwnJobs(ckvalue, id));
                c1.JsonWrite(0, "更新完成所有未过期的职位");
            }

            //择机启用/停用职位
            if (c1.q("button") == "pause" && IsOwnJob(c1.q("id"), id)) //如果点了按钮
            {
                int idx = int.Parse(c1.q("id"));
                invite = new Invite_Info(idx); //初始化职位类
                // Flips between -3 and -4, and any other value becomes -3. Example: -4 becomes -3,
                // and 0 becomes -3.
                if (invite.ispast == -3) //是择机职位
                {
                    invite.ispast = -4;
                }
                else
                {
                    invite.ispast = -3;
                }
                invite.Update();
                c1.JsonWrite(0, "修改完成");
            }

            //动作-批示简历
            if (c1.q("action") == "app")
            {
                string ff = c1.F("idarray");
                // Sets status 2 on each listed match that belongs to this hunter's jobs.
                // RP1_ItemDataBound uses the same status value to split its two nested lists.
                DbHelper.ExecuteNonQuery(CommandType.Text, "update qydownwilljob set status=" + 2 + " where id in (" + SqlIdList(ff) + ") and HunterJobID in (select id from invite_info where Hunter=@Hunter)", new SqlParameter("@Hunter", int.Parse(id)));
                c1.JsonWrite(0, "操作完成");
            }

            #region
            //loading
            int pSize = 10;
            // Convert.ToInt32 gives 0 when Page is missing and throws on non-numeric text.
            int pageIndex = Convert.ToInt32(Request.QueryString["Page"]);
            int RecordCount;   
            int PageCount;


            // Without a status value, all of the hunter's jobs are listed. With one, only jobs
            // whose isPast equals it are listed. Both cases sort by newest id first, 10 per page.
            if (String.IsNullOrEmpty(Request.QueryString["status"]))
            {
                RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "invite_info", "Hunter='" + SqlText(id) + "'", "id", "id desc", pageIndex, pSize, out RecordCount, out PageCount);
            }
            else
            {
                // Both values pass through SqlText before they are placed inside quoted literals.
                RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "invite_info", "isPast='" + SqlText(Request.QueryString["status"]) + "' and Hunter='" + SqlText(id) + "'", "id", "id desc", pageIndex, pSize, out RecordCount, out PageCount);
            }
            RP1.DataBind();
            paging = ClassLibrary1.Paginator.Hunter_Pagination(pageIndex, PageCount, RecordCount);
            #endregion
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; null becomes
        /// an empty string. Example: O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses each comma-separated element as an int and joins them again, so only digits and
        /// commas reach the SQL. Example: "3, 5,7" becomes "3,5,7". An empty element or any text
        /// throws FormatException, and null throws at Split.
        /// </summary>
        private static string SqlIdList(string ids)
        {
            return string.Join(",", ids.Split(',').Select(s => int.Parse(s)));
        }

        /// <summary>
        /// True when jobId is one of this hunter's invite_info ids. The comparison is on text, so
        /// "04" does not match 4.
        /// </summary>
        private static bool IsOwnJob(string jobId, string hunterId)
        {
            return OwnJobs(jobId, hunterId) != "";
        }

        /// <summary>
        /// Loads every invite_info id the hunter owns, then keeps the trimmed input entries found
        /// among them, in input order. Example: owned {4, 9} and input "9, 5,4" give "9,4".
        /// Duplicates stay, and null input or no match gives an empty string.
        /// </summary>
        private static string OwnJobs(string jobIds, string hunterId)
        {
            var own = DbHelper.ExecuteTable(CommandType.Text, "select id from invite_info where Hunter=@Hunter", new SqlParameter("@Hunter", int.Parse(hunterId))).Rows.Cast<DataRow>().Select(r => r["id"].ToString()).ToList();
            return string.Join(",", (jobIds ?? "").Split(',').Select(s => s.Trim()).Where(own.Contains));
        }

        /// <summary>
        /// True when the match row exists and its HunterJobID points at one of this hunter's jobs.
        /// Both ids go through int.Parse, so non-numeric input throws.
        /// </summary>
        private static bool IsOwnMatch(string matchId, string hunterId)
        {
            return DbHelper.ExecuteTable(CommandType.Text, "select id from qydownwilljob where id=@id and HunterJobID in (select id from invite_info where Hunter=@Hunter)", new SqlParameter("@id", int.Parse(matchId)), new SqlParameter("@Hunter", int.Parse(hunterId))).Rows.Count > 0;
        }

        /// <summary>
        /// Runs once per RP1 item. Each nested repeater is bound only if the item template contains
        /// it, and both take the job id from the bound row.
        /// </summary>
        protected void RP1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            Repeater heshiListRP = (Repeater)e.Item.FindControl("heshiListRP");
            if (heshiListRP != null)
            {
                DataRowView drv = (DataRowView)e.Item.DataItem;
                string hid = drv.Row["id"].ToString();
                //repeater数据源
                string strNewsql =
                    @"select qy.id as qyid, w.id as wid, e.name as ename, ii.zpfrom, p.Professional ,w.WorkCityID, p.* from Person_Basemeans p left join willjob w on (p.pname=w.pname) left join qydownwilljob qy on (qy.willjobid=w.id) left join invite_info ii on (ii.id=qy.HunterJobID) left join EducationType e on (e.ID=p.EducationTypeID) where qy.HunterJobID=" + hid + " and qy.status='" + 2 + "' ";

                // Lists the people whose match row for this job has status 2, together with their
                // profile and education name.
                heshiListRP.DataSource = DbHelper.ExecuteTable(CommandType.Text, strNewsql);
                heshiListRP.DataBind();
            }
            Repeater ypRPList = (Repeater)e.Item.FindControl("ypRPList");
            if (ypRPList != null)
            {
                DataRowView drv = (DataRowView)e.Item.DataItem;
                string id = drv.Row["id"].ToString();
         
                // Lists this hunter's type-1 matches for the job whose status is anything but 2,
                // newest download first. Because the status tests are opposite, this list and the
                // status-2 list never share a row.
                string mysql =
                    @"select qdw.*, p.*, p.id as PID, w.id as wid from QyDownWillJob qdw join willjob w on (qdw.willjobID=w.id) join Person_Basemeans p on (p.pname=w.pname)  where qdw.HunterJobID='" + id + "' and qdw.CompanyPName='" + SqlText(Request.Cookies["hunter_person"]["id"]) + "' and qdw.type='" + 1 + "' and qdw.status<>" + 2 + " order by qdw.downloadDate desc";

                ypRPList.DataSource = DbHelper.ExecuteTable(CommandType.Text, mysql);
                ypRPList.DataBind();
            }
        }

        //json工作经验处理 
        public string workhis()
        {
            // Text without "Items" is returned unchanged. Entries are emitted from last to first,
            // and an entry that fails to format is skipped while the others continue.
            string workExp = this.Eval("workhis").ToString();
            if (workExp.Contains("Items"))
            {
                JsonData worktimeStr = LitJson.JsonMapper.ToObject(workExp);
                workExp = "";
                for (int i = worktimeStr["Items"].Count - 1; i > -1; i--)
                {
                    try
                    {
                        workExp += String.Format("<p>{0} - {1} | {2} | {3}</p>", worktimeStr["Items"][i]["StartDate"], worktimeStr["Items"][i]["EndDate"], worktimeStr["Items"][i]["CompanyName"], worktimeStr["Items"][i]["JobTreeName"]);
                    }
                    catch { }
                }
            }
            return workExp;
        }
        //教育经历
        public string Education()
        {
            // Works like workhis but on studyhis, except that the first failing entry ends the
            // loop and returns only the paragraphs built before it. Example: entries walked C, B,
            // A with B failing return only C's paragraph.
            string education = this.Eval("studyhis").ToString();
            if (education.Contains("Items"))
            {
                JsonData educationStr = LitJson.JsonMapper.ToObject(education);
                education = "";
                for (int i = educationStr["Items"].Count - 1; i > -1; i--)
                {
                    try
                    {
                        education += String.Format("<p> {0} - {1} | {2} | {3} | {4}</p>", educationStr["Items"][i]["StartDate"], educationStr["Items"][i]["EndDate"], educationStr["Items"][i]["SchoolName"], educationStr["Items"][i]["Profession"], educationStr["Items"][i]["EducationTypeName"]);
                    }
                    catch { return education; }
                }
            }
            return education;
        }
    }
}
