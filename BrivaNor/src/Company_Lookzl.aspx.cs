/*
 * Shows one company's profile, selected by the pn query value, with its job postings, related and
 * random companies, guestbook entries and, when id is given, one posting. Page_Load loads the
 * Company_Basemeans row and leaves early when pn is empty, when the row is missing, when
 * templateNum is "1", or when the company is unapproved and hidden from non-admins. Otherwise it
 * assigns the repeater sources and binds them all at once with Page.DataBind. After binding it
 * decides showzl from cookies, admin state and the company's service flags; the markup reads that
 * flag. GetHtml is evaluated inside repeater templates to render each posting.
 */
namespace BrivaNor {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using BrivaNor.Code;

    public class Company_Lookzl: Class1 {
        /// <summary>
        /// qpn and qid hold the pn and id query values with single quotes doubled, and are spliced
        /// into most queries below.
        /// </summary>
        public string qpn;
        public string qid;
        public string s_qyname;
        public string s_zw;
        public string s_mapKey;
        public string s_isPast;
        public string s_famous;
        public string s_ShoworDisable;
        public string _content;
        public string _pic;
        public string s_style;
        private BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        public string VideoUrl;
        public bool showzl = false;
        public bool _showorDisable = false;
        public string zwid;
        protected HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected Repeater AllInfo;
        protected Repeater Rp1;
        protected Repeater Rp2;
        protected Repeater GuestBookRP;
        protected Label show_Rp2;
        protected Repeater company_rightBasemeans;
        protected Repeater Rp3;
        protected Repeater VIPCompany;
        protected Repeater Rp4;
        protected ascx_PageFooter PageFooter;

        protected void Page_Load(object sender, System.EventArgs e) {
            HHLimit.Model_Time.StartTime = System.DateTime.Now;
            string url = "";
            // UrlReferrer is null without a Referer header; url then stays "" and the Contains
            // check below is false.
            if (Request.UrlReferrer != null) {
                url = Request.UrlReferrer.AbsolutePath;
            }

            // Arriving from the resume-forwarding management page with a User cookie marks the
            // company-sent rows for that user as seen (isPast=1).
            if (url.Contains("sendypapp_manage.aspx") && Request.Cookies["User"] != null) {//从简历转发管理页面过来
                MysqlExecute("update Person_YPmanage set isPast=1 where whosend='Company' and PersonSessName='" + SqlText(Request.Cookies["User"]["name"]) + "'");
            }

            qpn = SqlText(q("pn"));
            qid = SqlText(q("id"));
            s_zw = "";
            s_style = UI.default_style;
            if (string.IsNullOrEmpty(qpn)) {
                // Passing true ends the response, so nothing below runs for an empty pn.
                Response.Redirect("Default.aspx", true);
            }
            // Only a plain profile view (no id) increments the view counter; opening a single
            // posting does not.
            if (qpn != "" && qid == "") {
                string s = "update [Company_Basemeans] set qylookcount=qylookcount+1 where pname='" + qpn + "'";
                MysqlExecute(s);
            }

            string sqlc = "select * from [Company_Basemeans] where pname='" + qpn + "'";
            DataTable dt = MyDataSet(sqlc, "t1").Tables[0];
            // JsWindows shows the message and the method returns before any data source is
            // assigned.
            if (dt.Rows.Count == 0) {
                JsWindows("该企业未填写任何资料", "../default.aspx");
                return;
            }
            string temp = dt.Rows[0]["templateNum"].ToString();
            // Template "1" has its own page. For example, pn "abc" redirects to
            // /Company_Lookzl1/pn-abc.html; Redirect(string) also ends the response.
            switch (temp) { //模版号
                case "1":
                    Response.Redirect("/Company_Lookzl1/pn-" + qpn + ".html");
                    break;
                default:
                    break;
            }

            s_qyname = HttpUtility.HtmlEncode(dt.Rows[0]["qyname"].ToString());
            // Runs the same query a second time; Rp2 later reuses this same view.
            Rp1.DataSource = MyDataSet(sqlc, "t1").Tables[0].DefaultView;
            s_mapKey = dt.Rows[0]["mapKey"].ToString();
            s_isPast = dt.Rows[0]["isPast"].ToString();
            s_famous = dt.Rows[0]["famous"].ToString();
            s_ShoworDisable = dt.Rows[0]["ShoworDisable"].ToString();
            _content = MyFormatnoHtml(dt.Rows[0]["qyjj"].ToString());
            // Falls back to "nologo.gif" when qyimg is empty.
            _pic = string.IsNullOrEmpty(dt.Rows[0]["qyimg"].ToString()) ? "nologo.gif" : dt.Rows[0]["qyimg"].ToString();
            //管理员未登录 且不显示未通过
            if (!BrivaNor.BLL.Admin.Account.IsAdmin() && Application["isPastShow"].ToString() == "不显示" && s_isPast == "未通过") {
                JsWindows("该企业未通过审核，暂不可查看，请等待管理员进行审核。", "../Default.aspx");
                return;
            }
            // Only the first video name is used; VideoUrl stays null when the company has none.
            System.Data.SqlClient.SqlDataReader dr = MyDataReader("select VideoName from Video where UserName='" + qpn + "' and UserClass='企业'");
            if (dr.Read()) {
                VideoUrl = dr[0].ToString();
            }
            dr.Close();
            Rp2.DataSource = Rp1.DataSource;

            //最新招聘
            string sql3 = "select [id],[qyname],[zpzw],[overtime],[uptime] from [invite_info] where qyname='" + qpn + "' order by uptime desc";
            Rp3.DataSource = MyDataSet(sql3, "t3").Tables[0].DefaultView;

            //以下两条用来访问表里的一些基本资料
            company_rightBasemeans.DataSource = MyDataSet("select qyrycount,qytype,qyhy,qyfrom,qyfromid,up_time from Company_Basemeans where pname='" + qpn + "'", "company_rightBasemeans").Tables[0].DefaultView;
            VIPCompany.DataSource = MyDataSet("select top 10 [pname],[qyname] from Company_Basemeans order by newid()", "vipTable").Tables[0].DefaultView;

            string isPast = null;
            // isPast stays null otherwise, and concatenating null adds nothing. The leading and
            // trailing spaces keep "...'普通' and isPast='通过' order by" well formed.
            if (Application["isPastShow"].ToString() == "不显示") {
                isPast = " and isPast='通过' ";
            }
            //相关企业
            string sql4 = "select top 10 [pname],[qyname] from [Company_Basemeans] where pname <> '" + qpn + "' and famous = '普通'" + isPast + "order by id desc";
            Rp4.DataSource = MyDataSet(sql4, "t4").Tables[0].DefaultView;

            if (qid != "") {
                // Shows a single posting, matched by both company and id, which adds the title
                // prefix and may increment its view count.
                string sql = "select * from [invite_info] where qyname='" + qpn + "' and id='" + qid + "' order by id desc";
                DataTable AllDt = MyDataSet(sql, "allt").Tables[0];
                AllInfo.DataSource = AllDt.DefaultView;
                if (AllDt.Rows.Count > 0) {
                    // s_zw ends with " - " so it can sit in front of the company name in the page
                    // title.
                    s_zw = HttpUtility.HtmlEncode(AllDt.Rows[0]["zpzw"].ToString()) + " - ";
                    zwid = AllDt.Rows[0]["id"].ToString();
                }
                // Admins always see the posting. For an unapproved company the message is shown
                // and AllInfo.Visible is left unchanged.
                if (BrivaNor.BLL.Admin.Account.IsAdmin()) {
                    AllInfo.Visible = true;
                } else if (dt.Rows[0]["isPast"].ToString() == "未通过") {
                    JsWindows("该企业未通过验证，暂不能查看招聘信息");
                } else {
                    //vip 1，检查是否登录
                    if (Request.Cookies["qyUser"] != null) {
                        // Rows[0] expects a Company_Login row for the cookie's name. An unapproved
                        // company viewer returns here, so the guestbook and Page.DataBind are
                        // skipped.
                        DataRow qydr = MyDataSet("select [ispast] from [Company_Login] where qyname='" + SqlText(Server.UrlDecode(Request.Cookies["qyUser"].Values["name"])) + "'", "mydr").Tables[0].Rows[0];
                        string qyIsCheck = qydr["ispast"].ToString();
                        if (qyIsCheck == "未通过") {
                            JsWindows("您未通过验证，暂不能查看VIP企业的联系方式");
                            return;
                        }
                    }
                    int lookId;
                    // TryParse leaves lookId at 0 when qid is not numeric, so the update then
                    // targets id 0.
                    int.TryParse(qid, out lookId);
                    MysqlExecute("update [invite_info] set lookcount=lookcount+1 where id=" + lookId);
                    AllInfo.Visible = true;
                }
            }
            GuestBookRP.DataSource = DbHelper.ExecuteTable(System.Data.CommandType.Text, "select top 4 * from GuestBook where qyname='" + qpn + "'", null);
            // Binds every repeater at once, using the data sources assigned above.
            Page.DataBind();

            // A personal user with at least one WillJob row may see contact details.
            if (Request.Cookies["User"] != null) {
                //用来控制登陆企业下载简历
                string userName = Request.Cookies["User"]["name"];
                int num = Convert.ToInt32(DbHelper.ExecuteScalar(System.Data.CommandType.Text, "select count(id) from WillJob where pname='" + SqlText(userName) + "'", null));
                if (num > 0) {
                    showzl = true;
                }
            }

            if (Request.Cookies["qyUser"] != null) {
                string qyUserName = Server.UrlDecode(Request.Cookies["qyUser"]["name"]);
                System.Data.SqlClient.SqlDataReader read = DbHelper.ExecuteReader(System.Data.CommandType.Text, "select qyname from Company_Login where qyname = '" + qpn + "'", null);
                // The logged-in company sees contact details only on its own page, when the cookie
                // name equals the stored qyname.
                if (read.Read() && qyUserName == read["qyname"].ToString()) {
                    showzl = true;
                }
                read.Close();
            }

            if (BrivaNor.BLL.Admin.Account.IsAdmin()) {
                showzl = true;
            }

            //是否显示联系方式
            if (Application["Showlxfs"].ToString() == "1") {
                using (System.Data.SqlClient.SqlDataReader lxDR = MyDataReader("select t1.ispast, baotimetype, piczp, famous from Company_Login t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname) where t1.qyname='" + qpn + "'")) {
                    if (lxDR.Read()) {//包10天服务、通过图招、知企
                        if (lxDR["baotimetype"].ToString() != "普通服务" || lxDR["piczp"].ToString() == "通过图招" || lxDR["famous"].ToString() == "知企") {
                            if (lxDR["isPast"].ToString() == "通过") {
                                showzl = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 没有结束时间或结束时间小于系统时间则显示“停止招聘”
        /// </summary>
        public string GetHtml() {
            // Eval reads the current data item of the repeater that is being bound.
            object uptime = Eval("uptime");
            object overtime = Eval("overtime");
            // Both casts need DateTime values; DBNull would throw InvalidCastException. For
            // example, an overtime of yesterday renders the encoded title followed by "[停止招聘]".
            if ((DateTime)uptime == DateTime.Parse("1900-1-1 0:00:00") || (DateTime)overtime < DateTime.Now) {
                return HttpUtility.HtmlEncode(Convert.ToString(Eval("zpzw"))) + "[停止招聘]";
            }
            // For example, qyname "abc" and id 5 give the link
            // /Company_Lookzl2/pn-abc-id-5.html#Look.
            return "<a class='list' href='/Company_Lookzl2/pn-" + HttpUtility.HtmlEncode(Convert.ToString(Eval("qyname"))) + "-id-" + Eval("id") + ".html#Look'>" + HttpUtility.HtmlEncode(Convert.ToString(Eval("zpzw"))) + "</a>";
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Brien becomes O''Brien; null stays null.
        /// </summary>
        private static string SqlText(string value) {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
