/*
 * Lists, in pages of 50, the resumes a headhunter has collected and lets them recommend one to a
 * company posting. For action=tjtoCompany it rejects duplicates and a cookie-counted daily cap,
 * then records the recommendation, credits gold and writes a JSON reply. Each request then
 * rebuilds the group list and the paged, optionally filtered resume list. workhis and birthday
 * format each row during binding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassLibrary1;
using BrivaNor.BLL.Config;

namespace BrivaNor.lietou_Person
{
    public partial class layer_tjtoCompany : System.Web.UI.Page
    {
        private Class1 c1 = new Class1();
        public int PageSize = 50;
        public string paging;
        public int RecordCount;
        public int PageCount;
        private WillJobClass groupClass = new WillJobClass();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without the hunter_person cookie nothing is processed or bound.
            if (Request.Cookies["hunter_person"] != null)
            {
                c1.Hunter_Person_Login();
                // Round-tripping through int.Parse makes uid the text of an integer, and a
                // non-numeric cookie throws.
                string uid = int.Parse(Request.Cookies["hunter_person"]["id"]).ToString();
                if (c1.q("action") == "tjtoCompany")
                {
                    string qyname = c1.F("qyname");
                    string inviteid = c1.F("postID");
                    string showJob = c1.F("willjobID");

                    int inviteNo;
                    int.TryParse(inviteid, out inviteNo);
                    BrivaNor.Code.Hunter_ztTable ztTableHelper = new BrivaNor.Code.Hunter_ztTable();
                    DataTable dtzz = ztTableHelper.GetList("HunterID=" + uid + " and Person='" + (showJob ?? "").Replace("'", "''") + "' and inviteID=" + inviteNo + "").Tables[0];
                    // A row with the same hunter, person and posting means this pair was already
                    // recommended.
                    if (dtzz.Rows.Count > 0)
                    {
                        c1.JsonWrite(-1, "此人已经重复推荐过了，不用再次推荐了");
                    }
                    else if (Request.Cookies["ztCount"] != null && int.Parse(Request.Cookies["ztCount"].Value) >= 60)
                    {
                        // The ztCount cookie written below supplies this count, and at 60 or more
                        // further recommendations are refused.
                        c1.JsonWrite(-1, "今天推荐次数已达上限，请明天再推荐");
                    }
                    else
                    {
                        ztTableHelper.qyName = qyname;
                        ztTableHelper.InviteID = int.Parse(inviteid);
                        ztTableHelper.Person = showJob;
                        ztTableHelper.HunterID = int.Parse(uid);
                        ztTableHelper.Add();

                        Qygoldmanage qygm = new Qygoldmanage();
                        qygm.GetModel_QyName(uid);
                        // Each recommendation credits 5 gold, so a remaining balance of 100
                        // becomes 105 and a new log record is added.
                        qygm.Amount = 5;
                        qygm.RemainAmount += qygm.Amount;
                        qygm.message = string.Format("直推简历：<a href=/PersonHome/Resume.aspx?id={0}>{0}</a>" +
                            " 给企业 <a href=/companyhome/post.aspx?pn={1}&id={2}>{1}</a>，奖励金币" + qygm.Amount + "点"
                            , showJob, qyname, inviteid);
                        // showJob serves as both the resume id in the link and personid, so it
                        // must parse as an integer.
                        qygm.personid = int.Parse(showJob);
                        qygm.hunterType = 0;
                        qygm.Add();

                        //当前推荐次数
                        int count = 1;
                        // Without a cookie the count starts at 1; otherwise it increments and is
                        // capped at 60. Each write resets expiry to one day from now, so the
                        // window follows the last recommendation.
                        if (Request.Cookies["ztCount"] != null)
                        {
                            count = int.Parse(Request.Cookies["ztCount"].Value) + 1;
                            //最多一天推荐60次
                            if (count > 60) count = 60;
                        }
                        HttpCookie ztCookie=new HttpCookie("ztCount");
                        ztCookie.Value = count.ToString();
                        ztCookie.Expires =DateTime.Now.AddDays(1);
                        Response.Cookies.Add(ztCookie);

                        c1.JsonWrite(0, "已推荐给该企业");
                    }
                }

                // Page defaults to 1 when the query value is absent.
                int Page = Request.QueryString["Page"] == null ? 1 : int.Parse(Request.QueryString["Page"]);
                c1.DDL_ListItem_2("select * from WillJobClass where whoid=" + uid + " and shenfen=" + 0 + "", group);
                // Where starts null and grows by concatenation, and in C# appending to null yields
                // just the appended text.
                string Where = null;
                if (!string.IsNullOrEmpty(c1.q("groupID")))
                {
                    int WillJobClassID = int.Parse(c1.q("groupID"));
                    Where += " and q.WillJobClassID=" + WillJobClassID;
                }

                if (c1.q("action") == "search")
                {
                    string key = (c1.q("key") ?? "").Replace("'", "''");
                    // The keyword matches real name, profession or the raw workhis text.
                    Where = Where + " and (p.realname like '%" + key + "%' or p.Professional like '%" + key + "%' or workhis like '%" + key + "%' ) ";
                }
                // Lists only rows whose CompanyPName equals this headhunter's id, newest WillJob
                // first. RecordCount and PageCount come back for the pager.
                DataTable myt =
                Paginator.MyExecutePage("*, e.name as ename,p.mobile as phone", "WillJob w inner join QyDownWillJob q on (q.WillJobID=w.id) "
                +
                " join [CanGoWorkStatus] c on (c.CanGoWorkStatus_ID=w.CanGoWorkStatus) "
                +
                " join Person_Basemeans p on (p.Pname=w.PName) "
                +
                "left "
                +
                " join EducationType e on (e.ID=p.EducationTypeID) ",
                 "CompanyPName='" + uid + "'" + Where, "w.id", "w.id desc", Page, PageSize, out RecordCount, out PageCount);
                willjobList.DataSource = myt;
                paging = Paginator.Hunter_Pagination(Page, PageCount, RecordCount);
                this.Page.DataBind();
            }
        }

        public string workhis()
        {
            string qianChengOBJ = Eval("workhis").ToString();
            try
            {
                // When workhis holds JSON with an Items array, the last item is shown as start
                // date, end date, company and job name, each HTML-encoded.
                if (qianChengOBJ.Contains("Items"))
                {
                    LitJson.JsonData jsondata = LitJson.JsonMapper.ToObject(qianChengOBJ);

                    int zuijinGongZuoID = (jsondata["Items"].Count) - 1;
                    qianChengOBJ = string.Format("<p><span title = '{0} - {1} | {2} | {3}' > {0} - {1} | {2} | {3} </span></p>",
                           HttpUtility.HtmlEncode(Convert.ToString(jsondata["Items"][zuijinGongZuoID]["StartDate"])),
                           HttpUtility.HtmlEncode(Convert.ToString(jsondata["Items"][zuijinGongZuoID]["EndDate"])),
                           HttpUtility.HtmlEncode(Convert.ToString(jsondata["Items"][zuijinGongZuoID]["CompanyName"])),
                           HttpUtility.HtmlEncode(Convert.ToString(jsondata["Items"][zuijinGongZuoID]["JobTreeName"])));
                }
            }
            catch (Exception)
            {
                // Any exception while parsing or reading the items returns a notice instead.
                return "个人工作经验不全，不建议推荐";
            }

            return qianChengOBJ;
        }

        public string birthday()
        {
            try
            {
                DateTime a1 = DateTime.Now;
                TimeSpan d3 = a1.Subtract(DateTime.Parse(Eval("birthday").ToString()));
                // Age is whole days divided by 365, so 10,000 days gives 27. An unparsable
                // birthday returns a notice.
                int result = d3.Days / 365;
                return result.ToString();
            }
            catch
            {
                return "简历资料不全";
            }
        }
    }
}
