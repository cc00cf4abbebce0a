/*
 * Company home page. On every request it checks the login, takes the company name from the qyUser
 * cookie, and reads the point balance, service type and expiry. An expired paid service is reset
 * to "普通服务" before anything is shown. On the first request it binds the two team lists, scores
 * profile completeness in wzdCount with links in wzdStr, and shows counts. It also handles
 * q("Action"): tzajax reports the _zt state kept in session, Pic toggles the picture application,
 * tjajax and famous handle the recommendation request, and sf buys a service type from a team row.
 */
using System;
using System.Web;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BrivaNor.Code;
using System.Data;
using ClassLibrary1;
namespace BrivaNor
{
    public class Company_Default : Class1
    {
        /// <summary>
        /// goldCount starts as "0" and later holds either the latest balance or a message text when
        /// no balance row exists.
        /// </summary>
        public string goldCount = "0", str_famous, str_qyimg, str_piczp, str_baofuwTime, str_baoTimeType, str_baotime, str_baoCount, str_fwTime, isLookGold, s_LookCount;
        /// <summary>
        /// Stored in Session so a later tzajax request can report what an earlier Pic request did.
        /// "0" means no profile or logo, "1" a cancelled application, "2" a submitted one, and "3"
        /// is set when famous is "知企".
        /// </summary>
        public string _zt
        {
            get { return Session["Company_Default_zt"] as string; }
            set { Session["Company_Default_zt"] = value; }
        }
        /// <summary>
        /// Starts at 3. A found profile adds 20, the six filled fields add 12, 5, 10, 10, 10 and
        /// 10, and an existing job adds 20, so the total reaches at most 100.
        /// </summary>
        public int wzdCount = 3;
        public string wzdStr;
        public string sSession;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ispatdiv;
        protected BrivaNor.Company.LeftDH LeftPage;
        protected Label Label1;
        protected Label Label2;
        protected Panel guoqiPanel;
        protected Label sendypapp;
        protected Label issuejob;
        protected Label favocount;
        protected Label qiuzhicount;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl famousdiv;
        protected System.Web.UI.HtmlControls.HtmlGenericControl changediv;
        protected Repeater RP_Team;
        protected Repeater RP_Team2;
        protected ascx_PageFooter PageFooter;
        /// <summary>
        /// Doubles single quotes for use inside quoted SQL text and returns null unchanged; for
        /// example, O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();
            // The cookie value is URL-decoded, so sSession is the plain name shown in Label1, and
            // its quoted form is used in every query.
            sSession = Server.UrlDecode(Request.Cookies["qyUser"].Values["name"]);
            string sqlName = SqlLiteral(sSession);
            if (!IsPostBack)
            {
                string s = SqlLiteral(Request.ServerVariables["REMOTE_ADDR"]);
                // Three updates run in one batch: the login IP, the profile update time, and the
                // job update time. Job rows whose uptime is '1900-1-1' are skipped.
                string _idstr = "update Company_Login set IPAdd='" + s + "' where qyname='" + sqlName + "';update Company_Basemeans set up_time=getdate() where pname='" + sqlName + "';update invite_info set uptime=getdate() where qyname='" + sqlName + "' and uptime<>'1900-1-1'";
                MysqlExecute(_idstr);
            }
            //获取子企业充值记录点数
            using (SqlDataReader dr_gold = MyDataReader("select top 1 qygold from qygoldmanage where qyname='" + sqlName + "' order by id desc")) if (dr_gold.Read()) goldCount = dr_gold["qygold"].ToString(); else goldCount = "点卡库里不存在您的充值记录。请联系管理员确认。";
            // The notice is shown only when the application value PageLookMoney is "1".
            if (Application["PageLookMoney"].ToString() == "1")
                isLookGold = "【注意】系统设置了普通服务的企业查看简历和越权查看简历的企业需要支付 " + Application["PageLookMoneyText"] + " 点数/个/天。";
            Label1.Text = sSession;
            // This read runs on postbacks too, so the expiry check below happens on every request.
            DataRow dr = MyDataSet("select * from Company_Login where qyname='" + sqlName + "'", "tb").Tables[0].Rows[0];//获取子企业充值时间，企图通过这两个值验证子企业是否到期。
            string p_id = dr["id"].ToString(), isPast = dr["isPast"].ToString();
            str_baofuwTime = dr["serverTime"].ToString(); str_baoTimeType = dr["baotimetype"].ToString(); str_baotime = dr["baotime"].ToString(); str_baoCount = dr["baoCount"].ToString();
            if (isPast == "通过") { ispatdiv.Visible = false; }//如果未通过，则弹出是否填写基本资料的窗口。提示填写。
            // Any service type other than "普通服务" whose serverTime is already past is reset to
            // "普通服务" with baotime 1 and baocount 3, and a balance row is inserted.
            if ((dr["baotimetype"].ToString() != "普通服务") && ((DateTime)dr["serverTime"] < DateTime.Now))//当包月或季或年的到期时间在今天之前，则执行恢复初始值。
            {
                string ssText;
                // goldCount still holds the no-record message here when no balance row exists. In
                // that case the new row stores "0" with a note; otherwise it copies the current
                // balance with an empty note.
                if (goldCount.Contains("不存在您的充值记录")) { ssText = "包月/季/年身份已经到期"; goldCount = "0"; } else ssText = "";
                string _isq;
                _isq = "update Company_Login set baotimetype='普通服务',baotime='1',baocount='3' where qyname='" + sqlName + "';insert into qygoldmanage (qyname,qygold,goldshow,addgoldtime) values ('" + sqlName + "','" + SqlLiteral(goldCount) + "','" + ssText + "',getdate())";
                MysqlExecute(_isq);
                // The return skips the rest of Page_Load, so no lists or counts are bound on this
                // request.
                JsWindows("您的包月/季/年身份已经到期。", "Default.aspx");
                return;
            }
            if (!IsPostBack)
            {
                ////分类读取团队详细
                RP_Team.DataSource = MyDataSet("select * from [team] where team_pic like '%图招%' order by id asc", "team_table").Tables[0].DefaultView;
                RP_Team.DataBind();
                RP_Team2.DataSource = MyDataSet("select * from [team] where team_pic not like '%图招%' order by id asc", "team_table").Tables[0].DefaultView;
                RP_Team2.DataBind();
                //分类读取团队详细
                using (SqlDataReader baseDR = MyDataReader("select * from [Company_Basemeans] where pname='" + sqlName + "'")) //读取基本资料
                {
                    // Without a profile row the page shows the notice, calls JsWindows toward
                    // reg_Basemeans.aspx and uses the default logo, and wzdCount stays at 3.
                    if (!baseDR.Read())
                    {
                        Label2.Text = "<div style='border:2px solid #FF0000; font-size:14px;'>您的企业基本资料、联系方式和招聘信息尚未填写完整，这将会影响到你的招聘效果。请尽快填写完整,谢谢。</div>";
                        JsWindows("您的企业基本资料、联系方式和招聘信息尚未填写完整，这将会影响到你的招聘效果。请尽快填写完整,谢谢。", "reg_Basemeans.aspx");
                        Image1.ImageUrl = "UpImage\\nologo.gif";
                    }
                    else
                    {
                        Label2.Text = "您的企业基本资料、联系方式已经填写完整。";
                        wzdCount += 20;
                        // Each empty field adds a link to its anchor on reg_Basemeans.aspx. For
                        // example, an empty qyimg and mapkey give two links and cost 5 and 10
                        // points.
                        wzdStr = string.IsNullOrEmpty(baseDR["qyname"].ToString()) ? wzdStr + "<a href='reg_Basemeans.aspx'>企业名称</a> " : wzdStr;
                        wzdStr = string.IsNullOrEmpty(baseDR["qyimg"].ToString()) ? wzdStr + "<a href='reg_Basemeans.aspx#logo'>上传企业图片</a> " : wzdStr;
                        wzdStr = string.IsNullOrEmpty(baseDR["qyjj"].ToString()) ? wzdStr + "<a href='reg_Basemeans.aspx#qyjj'>企业简介</a> " : wzdStr;
                        wzdStr = string.IsNullOrEmpty(baseDR["mapkey"].ToString()) ? wzdStr + "<a href='reg_Basemeans.aspx#map'>地图定位</a> " : wzdStr;
                        wzdStr = string.IsNullOrEmpty(baseDR["qylxmobile"].ToString()) ? wzdStr + "<a href='reg_Basemeans.aspx#mobile'>企业联系电话</a> " : wzdStr;
                        wzdStr = string.IsNullOrEmpty(baseDR["qyemail"].ToString()) ? wzdStr + "<a href='reg_Basemeans.aspx#mobile'>企业邮箱</a> " : wzdStr;
                        wzdCount += string.IsNullOrEmpty(baseDR["qyname"].ToString()) ? 0 : 12;
                        wzdCount += string.IsNullOrEmpty(baseDR["qyimg"].ToString()) ? 0 : 5;
                        wzdCount += string.IsNullOrEmpty(baseDR["qyjj"].ToString()) ? 0 : 10;
                        wzdCount += string.IsNullOrEmpty(baseDR["mapkey"].ToString()) ? 0 : 10;
                        wzdCount += string.IsNullOrEmpty(baseDR["qylxmobile"].ToString()) ? 0 : 10;
                        wzdCount += string.IsNullOrEmpty(baseDR["qyemail"].ToString()) ? 0 : 10;
                        if (baseDR["qyimg"].ToString() == "") { Image1.ImageUrl = "UpImage\\nologo.gif"; } else { Image1.ImageUrl = "UpImage\\" + baseDR["qyimg"].ToString(); }
                        // The job check either adds the last 20 points or, when there is no job,
                        // extends Label2 and wzdStr with the issuejob.aspx link.
                        using (SqlDataReader co_dr = MyDataReader("select id from invite_info where qyname='" + sqlName + "'")) if (co_dr.Read()) { wzdCount += 20; } else { Label2.Text += "但您还未填写职位招聘信息，请<a href=\"issuejob.aspx\">单击此处填写</a>。"; wzdStr += "<a href='issuejob.aspx'>发布招聘</a> "; };
                        // Keeps the text before the first space, the date part. An empty overtime
                        // gives "" and skips the check below.
                        str_fwTime = baseDR["overtime"].ToString().Split(' ')[0];
                        if (str_fwTime != "")
                            if ((baseDR["famous"].ToString() == "知企") && (DateTime.Parse(str_fwTime) < DateTime.Now))
                            {
                                string _str = "update Company_Basemeans set piczp='未通过图招',famous='普通' where pname='" + sqlName + "'";
                                MysqlExecute(_str);
                            }
                        str_piczp = baseDR["piczp"].ToString(); str_famous = baseDR["famous"].ToString() + "企业"; s_LookCount = baseDR["qylookcount"].ToString(); str_qyimg = baseDR["qyimg"].ToString();
                        // Both dates must be present. TimeSpan.Days truncates toward zero, so a
                        // date 3.5 days ahead gives 3 and a few hours past gives 0. Either case
                        // shows the panel, which appears for 0 to 7 whole days.
                        if (str_baofuwTime != "" && str_fwTime != "")
                        {
                            TimeSpan _spanTime = DateTime.Parse(str_baofuwTime) - DateTime.Now;
                            TimeSpan _spanTime2 = DateTime.Parse(str_fwTime) - DateTime.Now;
                            if ((_spanTime.Days <= 7 && _spanTime.Days > -1) || (_spanTime2.Days <= 7 && _spanTime2.Days > -1))
                            {
                                guoqiPanel.Visible = true;
                            }
                        }
                        if (baseDR["famous"].ToString() == "申请知企")
                        { famousdiv.InnerHtml = "<span style='color:red;'>正在等待管理员处理推荐申请……</span>"; }
                        else if (baseDR["famous"].ToString() == "知企") { _zt = "3"; famousdiv.InnerHtml = "<span style='color:red;'>您已经在推荐招聘专区！</span>"; }
                        if (str_piczp == "申请通过图招")
                        { changediv.InnerHtml = "<span style='color:red;'>正在等待管理员处理图招申请……</span>"; }
                        else if (str_piczp == "通过图招") { changediv.InnerHtml = "<span style='color:red;'>您已经在推荐的企业图片招聘专区！</span>"; }

                        string intsend = "select count(id) from invite_info where qyname='" + sqlName + "'";
                        issuejob.Text = DbHelper.ExecuteScalar(CommandType.Text, intsend).ToString();

                        DataRow countq = MyDataSet("select count(id) from Person_YPmanage where CompanySessName='" + sqlName + "' and whosend='Person'", "tb1").Tables[0].Rows[0];
                        qiuzhicount.Text = countq[0].ToString();

                        string intsend2 = "select count(id) from Person_YPmanage where CompanySessName='" + sqlName + "' and whosend='Company'";
                        sendypapp.Text = DbHelper.ExecuteScalar(CommandType.Text, intsend2).ToString();
                        DataRow countf = MyDataSet("select count(id) from Person_YPmanage where CompanySessName='" + sqlName + "' and whosend='Companyfavorite'", "tb2").Tables[0].Rows[0];
                        favocount.Text = countf[0].ToString();
                    }
                    // Writes only the message for the session's _zt and ends the response. A
                    // session with no _zt yet falls to the default message.
                    if (q("Action") == "tzajax")
                    {
                        switch (_zt)
                        {
                            case "0":
                                Response.Write("您还未上传企业图片Logo，请在基本资料里<a href='reg_Basemeans.aspx#logo'>上传Logo资料</a>。");
                                Response.End(); break;
                            case "1":
                                Response.Write("您的申请已经取消，现在仍是未通过图招企业。");
                                Response.End(); break;
                            case "2":
                                Response.Write("您的申请已经提交，管理员稍后会处理。");
                                Response.End(); break;
                            case "3":
                                Response.Write("您已经在推荐招聘专区");
                                Response.End(); break;
                            default:
                                Response.Write("出现未知错误！");
                                Response.End(); break;
                        }
                    }
                    if (q("Action") == "Pic")//图招申请
                    {
                        // A missing profile or the default logo gives "0"; otherwise piczp becomes
                        // "申请通过图招" and the state becomes "2".
                        if (!Company_Class.Exists_Base(sSession) || str_qyimg == "nologo.gif")
                        {
                            _zt = "0";
                        }
                        else
                        {
                            string _str = "update [Company_Basemeans] set piczp='申请通过图招' where pname = '" + sqlName + "'";
                            MysqlExecute(_str);
                            _zt = "2";
                        }
                        // str_piczp was read before the update above, so a company that had
                        // already applied is switched back and ends with "1". A second Pic request
                        // therefore cancels the application.
                        if (str_piczp == "申请通过图招")
                        {
                            string _str = "update [Company_Basemeans] set piczp='未通过图招' where pname = '" + sqlName + "'";
                            MysqlExecute(_str);
                            _zt = "1";
                        }
                    }
                    if (q("Action") == "tjajax")//推荐申请
                    {
                        // Returns the famous text read on this request, inside a div with class
                        // none.
                        Response.Write(string.Format("你的请求状态已经改变。<div class='none'>{0}</div>", str_famous));
                        Response.End();
                    }
                    if (q("Action") == "famous")
                    {
                        if (Company_Class.Exists_Base(sSession))
                        {
                            // Toggles "普通" to "申请知企" and back. Any other famous value writes
                            // nothing, and the page goes on rendering.
                            if (baseDR["famous"].ToString() == "普通")
                            {
                                string _str = "update Company_Basemeans set famous='申请知企' where pname='" + sqlName + "'";
                                MysqlExecute(_str);
                                Response.Write("您的申请已经提交，管理员稍后会处理。");
                                Response.End();
                            }
                            if (baseDR["famous"].ToString() == "申请知企")
                            {
                                string _str = "update Company_Basemeans set famous='普通' where pname='" + sqlName + "'";
                                MysqlExecute(_str);
                                Response.Write("您的申请已经取消，现在仍然为普通企业。");
                                Response.End();
                            }
                        }
                        else
                        {
                            Response.Write("您还未填写基本资料，不能进行申请操作。");
                            Response.End();
                        }
                    }
                    if (q("Action") == "sf")//身份转换
                    {
                        // cation is the team row id and is passed as a SQL parameter. The row
                        // gives the price up_money and the days up_time.
                        string cation = q("cation");
                        if (!Company_Class.Exists_Base(sSession))
                        {
                            JsWindows("您还未填写基本资料，不能进行申请操作。", "Default.aspx");
                            return;
                        }
                        string s = "select * from [team] where id=@id";
                        SqlParameter[] p = { new SqlParameter("@id", cation) };
                        DataTable dt = DbHelper.ExecuteTable(CommandType.Text, s, p);
                        int serve_time = (int)dt.Rows[0]["up_time"];
                        int gold = (int)dt.Rows[0]["up_money"];
                        int goldNum;
                        // When goldCount holds the no-record message, TryParse leaves goldNum at
                        // 0, so any positive price fails the check.
                        int.TryParse(goldCount, out goldNum);
                        if (goldNum < gold)
                        {
                            JsWindows("点卡不够，不能转换身份，请充值。", "goldManage.aspx");
                            return;
                        }
                        string fss = "select baotimetype from Company_Login where qyname='" + sqlName + "'";
                        using (SqlDataReader dr_num = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, fss))
                        {
                            if (dr_num.Read())
                            {
                                // The switch runs only when the current baotimetype differs from
                                // the row's team_pic. Otherwise the company is told it already has
                                // that service.
                                if (dr_num[0].ToString() != (string)dt.Rows[0]["team_pic"])
                                {
                                    // The new balance is inserted as a new qygoldmanage row. For
                                    // example, 500 points and a price of 300 give a row of 200.
                                    int ss = goldNum - gold;
                                    string _fss = "insert into qygoldmanage (qyname,qygold,goldshow,addgoldtime) values ('" + sqlName + "','" + ss + "','【转换身份服务】" + dt.Rows[0]["team_name"] + "',getdate())";
                                    // baotimetype becomes team_name, and lxfs_time, zpcount and
                                    // up_time are added to baotime, baocount and serverTime.
                                    string _str = "update Company_Login set baotimetype='" + dt.Rows[0]["team_name"] + "',baotime+='" + dt.Rows[0]["lxfs_time"] + "',baocount+='" + dt.Rows[0]["zpcount"] + "',serverTime+=" + (int)dt.Rows[0]["up_time"] + " where qyname='" + sqlName + "'";
                                    MysqlExecute(_fss + ";" + _str);
                                    // A tj of "1" marks the profile and job rows "知企", and a tz of
                                    // "1" sets piczp. Each adds up_time to overtime, so with both
                                    // set, overtime grows by twice up_time.
                                    if (dt.Rows[0]["tj"].ToString() == "1")
                                    {
                                        string _fss2 = "update Company_Basemeans set famous='知企', overtime+=" + (int)dt.Rows[0]["up_time"] + " where pname='" + sqlName + "';update invite_info set famous='知企' where qyname='" + sqlName + "'";
                                        MysqlExecute(_fss2);
                                    }
                                    if (dt.Rows[0]["tz"].ToString() == "1")
                                    {
                                        string _fss2 = "update Company_Basemeans set piczp='通过图招', overtime+=" + (int)dt.Rows[0]["up_time"] + " where pname='" + sqlName + "'";
                                        MysqlExecute(_fss2);
                                    }
                                    JsWindows("身份转换完毕，请刷新招聘职位以显示最新动态", "Default.aspx");
                                }
                                else { JsWindows("您已经具备该身份", "Default.aspx"); }
                            }
                        }
                    }
                }
            }
        }
    }
}
