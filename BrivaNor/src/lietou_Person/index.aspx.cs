/*
 * Drives a hunter's home page. Each request runs the login check and loads the hunter record and
 * gold record by the cookie id. It then handles any of several actions as independent if blocks:
 * refresh a job's time, a daily sign-in reward, clearing the sure flag, following a person, or a
 * JSON preview of matched people. On first load it fetches newjl jobs and type-2 matches, calls
 * Update_Urgent, marks expired jobs, and finally binds the page. ypCount, ypAllCount and worktime
 * are evaluated per row during that binding.
 */
using System;
using System.Data;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LitJson;
using BrivaNor.Code;
using BrivaNor.Model;
using BrivaNor.BLL;


namespace BrivaNor.lietou_Person
{
    public partial class index : Page
    {
        Class1 c1 = new Class1();
        public BrivaNor.Model.Hunter_Person model = new BrivaNor.Model.Hunter_Person();
        private BrivaNor.BLL.Hunter_Person bll = new BrivaNor.BLL.Hunter_Person();
        public int tjCount = 0;
        /// <summary>
        /// Loaded once near the top of Page_Load. The sign-in action uses its own local instance,
        /// so this field keeps the values read before any reward.
        /// </summary>
        public Qygoldmanage gold = new Qygoldmanage();
        Invite_Info invite = new Invite_Info();
        public string paging;
        public string pagingwt;
        public string pagingtj;
        /// <summary>
        /// Cookie hunter id kept as a public field so binding expressions can reach it.
        /// </summary>
        public string id;

        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            id = Request.Cookies["hunter_person"]["id"];

            model = bll.GetModel(int.Parse(id));
            gold.GetModel_QyName(id);
            guanzhu gz = new guanzhu();
            //刷新职位
            if (c1.q("action") == "refresh")
            {
                string rid = c1.F("id");
                invite.GetModel(int.Parse(rid));
                // uptime changes only when the job's Hunter matches. Otherwise the reply still
                // carries the job's existing uptime.
                if (invite.Hunter == int.Parse(id))
                {
                    invite.uptime = DateTime.Now;
                    invite.Update();
                }
                c1.JsonWrite(0, invite.uptime.ToString());
            }
            //签到
            if (c1.q("action") == "qiandao")
            {
                model = bll.GetModel(int.Parse(id));
                // The reward is allowed when there has been no sign-in yet or the last sign-in
                // date is before today; times of day are ignored. Example: last 23:59 yesterday,
                // now 00:05, so it is rewarded; last 00:05 today, so it is refused.
                if (!model.qiandao.HasValue || model.qiandao.Value.Date < DateTime.Now.Date)
                {
                    model.qiandao = DateTime.Now;
                    bll.Update(model);
                    //金币管理增加奖励
                    Qygoldmanage gold = new Qygoldmanage();
                    gold.GetModel_QyName(id);
                    gold.qyname = id;
                    gold.Amount = 5;
                    gold.hunterType = 0;
                    // The stored RemainAmount is read first, and the new row carries it plus 5.
                    // Example: 12 becomes 17.
                    gold.RemainAmount = gold.RemainAmount + 5;
                    gold.message = "签到奖励金币" + gold.Amount + "点";
                    gold.addgoldtime = DateTime.Now;
                    gold.Add();
                    c1.JsonWrite(0, "签到成功，奖励5金币");
                }
                else { c1.JsonWrite(-1, "签到过了"); }
            }

            //解除关系
            if (c1.q("action") == "jc")
            {
                // Only sure changes; the model loaded at the top of Page_Load is saved back.
                model.sure = 0;
                bll.Update(model);
                c1.JsonWrite(0, "关系已经解除");
            }
            //关注此人
            if (c1.q("action") == "gz")
            {
                gz.guanzhu_ID = int.Parse(id);
                gz.gzsf = "Hunter_Person";
                gz.beiguanzhu_ID = int.Parse(Request["uid"]);
                gz.bgzsf = "Person";
                gz.gurouID = 0;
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
            //查看预览
            if (c1.q("action") == "showman")
            {
                string wid = Request["wid"];
                // wid goes through int.Parse and the hunter id through a parameter. Only status-0,
                // type-1 matches of that job owned by this hunter are returned.
                string sql = "select * from qydownwilljob q inner join willjob w on (q.willjobid=w.id) left join person_basemeans p on (p.pname=w.pname) where q.status=" + 0 + " and q.hunterJobID=" + int.Parse(wid) + " and q.CompanyPName=@hunter and type=" + 1 + "" ?? "";
                DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, new SqlParameter("@hunter", id));
                JsonData dtjson = new JsonData();
                // Each row becomes one JSON object. The worktime key carries personintro, and zy
                // carries Professional.
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData jdata = new JsonData();
                    jdata["WillJob"] = dr["WillJobID"].ToString();
                    jdata["realname"] = dr["realname"].ToString();
                    jdata["sex"] = dr["sex"].ToString();
                    jdata["zy"] = dr["Professional"].ToString();
                    jdata["worktime"] = dr["personintro"].ToString();
                    dtjson.Add(jdata);
                }
                c1.JsonWrite(0, dtjson);
            }
            // Listing and maintenance run only on the first load, not on postbacks.
            if (!IsPostBack)
            {
                #region

                //数据绑定(page_load)
                int pSize = 10;
                int pageIndex = System.Convert.ToInt32(Request.QueryString["Page"]);
                int RecordCount;
                int PageCount;
                DataTable dt = ClassLibrary1.Paginator.MyExecutePage("*", "invite_info", "newjl=1 and Hunter=" + id + " ", "id", "id desc", pageIndex, pSize, out PageCount, out RecordCount);
                this.ypJob.DataSource = dt;
                this.paging = ClassLibrary1.Paginator.Hunter_Pagination(pageIndex, RecordCount, PageCount);

                Invite_Info bllone = new Invite_Info();
                // Update_Urgent is called with the hunter id on every first load, before any
                // binding.
                bllone.Update_Urgent(int.Parse(id));

                int wtRecordCount;
                int wtPageCount;
                DataTable wtdt = ClassLibrary1.Paginator.MyExecutePage("*, e.name as ename, p.Professional as pProfessional", "QyDownWillJob q inner join WillJob w on (q.WillJobID=w.id) left join Person_Basemeans p on (p.pname=w.pname) left join EducationType e on (e.id=p.EducationTypeID)", "q.status=" + 0 + " and CompanyPname='" + id + "' and type=" + 2 + "" ?? "", "q.id", "q.id desc", pageIndex, pSize, out wtPageCount, out wtRecordCount);
                this.wtList.DataSource = wtdt;
                pagingwt = ClassLibrary1.Paginator.Hunter_Pagination(pageIndex, wtRecordCount, wtPageCount);

                //过期刷新职位状态
                string mysql = "update invite_info set isPast=" + -2 + " where Hunter=" + id + " and overtime<getdate()";
                // Runs after both DataTables were fetched, so jobs that expire now still show
                // their old isPast until the next load.
                DbHelper.ExecuteNonQuery(CommandType.Text, mysql);


                #endregion
                // Binds every control at once; this is when ypCount, ypAllCount and worktime run
                // for each row.
                this.Page.DataBind();
            }
        }



        /// <summary>
        /// Counts this hunter's type-1 matches with status 0 for the job in the current row, one
        /// query per row.
        /// </summary>
        public int ypCount()
        {
            int passidx = int.Parse(this.Eval("id").ToString());
            passidx = (int)DbHelper.ExecuteScalar(CommandType.Text, "select count(id) from QyDownWillJob where HunterJobID='" + passidx + "' and status=" + 0 + " and CompanyPName='" + Request.Cookies["hunter_person"]["id"] + "' and type='" + 1 + "'");
            return passidx;
        }
        /// <summary>
        /// The same count without the status filter, so it counts a superset of the ypCount rows.
        /// </summary>
        public int ypAllCount()
        {
            int passidx = int.Parse(this.Eval("id").ToString());
            passidx = (int)DbHelper.ExecuteScalar(CommandType.Text, "select count(id) from QyDownWillJob where HunterJobID='" + passidx + "' and CompanyPName='" + Request.Cookies["hunter_person"]["id"] + "' and type='" + 1 + "'");
            return passidx;
        }
        /// <summary>
        /// Whole years since birthday, taking 365 days per year. Example: 10,000 days gives 27. A
        /// missing or unparseable birthday returns the incomplete-profile text instead.
        /// </summary>
        public string worktime()
        {
            string worktime = "";
            try
            {
                DateTime DT2 = DateTime.Now;
                int length = DT2.Subtract(DateTime.Parse(this.Eval("birthday").ToString())).Days;
                worktime = (length / 365).ToString();
            }
            catch { worktime = "该经理人资料不全"; }
            return worktime;
        }
    }
}
