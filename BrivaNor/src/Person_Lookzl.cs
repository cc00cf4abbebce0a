/*
 * Shows one job intention with its owner's profile and decides what the contact section boollxfs
 * tells the viewer. The WillJob row is found by pname or by id, the profile and that exact
 * intention are bound, and lookcount rises. A logged-in person sees a privacy notice unless the
 * entry is their own. A company needs complete base data and a passed status. Its first view of a
 * person each day records a notice for that person. When paid viewing is on, the package type
 * decides between the free link, the paid prompt and a count message.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

namespace BrivaNor
{
    public class Person_Lookzl : Class1
    {
        /// <summary>
        /// Yearly download limit read from the Team row; it stays -1 when no row matches the
        /// company's package type.
        /// </summary>
        private int _lxfs_time = -1;

        public string urlid = "";
        public string url_nameid = "";
        public string _ShoworDisable = "";
        public string s_username = "";
        public string nameid = "";
        public string s_userJob ="";
        public string s_qyUser = "";
        public string willtime = "";
        public string s_style = "";

        public string _dayorAn = "";
        /// <summary>
        /// 当前Url
        /// </summary>
        public string cookurl = "";

        private BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();

        protected HtmlForm form1;
        protected Repeater RB1;
        protected Repeater qzyx;
        protected Label boollxfs;
        protected ascx_PageFooter Footer;

        protected void Page_Load(object sender, EventArgs e)
        {
            // s offers paid viewing, shows the configured point text and adds m=m to its link; z
            // is the free link. Both are built on every request and chosen further down.
            string s = "系统设置了查看简历需要付费 <b style='color:red'>" + Application["PageLookMoneyText"] + "</b> 点，或超出了您的套餐查看范围。是否继续付费查看？<br /><br /><a href='../Person_Lookzl2.aspx?m=m&id=" + Server.UrlEncode(q("id")) + "' title='查看联系方式'><img src='/images/looklxfs.gif' alt='查看联系方式' border='0' /></a>";
            string z = "点击以下按钮获取求职者联系方式。<br /><a href='../Person_Lookzl2.aspx?id=" + Server.UrlEncode(q("id")) + "' title='查看联系方式'><img src='/images/looklxfs.gif' alt='查看联系方式' border='0' /></a>";

            HHLimit.Model_Time.StartTime = DateTime.Now;

            if (!IsPostBack)
            {
                // Sets the default text on first load only; the later branches overwrite it for
                // logged-in visitors.
                if (Application["PageLookMoney"].ToString() == "1")
                {
                    boollxfs.Text = s;
                }
                else
                {
                    boollxfs.Text = z;
                }
            }

            //模板样式调用
            s_style = UI.default_style;
            urlid = q("id");
            cookurl = Request.Url.AbsolutePath;
            string z1;
            if (q("pname") != "")
            {
                z1 = "select [id],[pname],[prealname],[JobPostText] from [WillJob] where pname='" + SqlText(q("pname")) + "'";
            }
            else
            {
                z1 = "select [id],[pname],[prealname],[JobPostText] from [WillJob] where id='" + SqlText(q("id")) + "'";
            }
            DataTable dr = MyDataSet(z1, "tb1").Tables[0];
            if (dr.Rows.Count > 0)
            {
                if (q("pname") != "")
                {
                    // When the row was found by pname, urlid switches from the query id to the
                    // row's id, so the later WillJob query points at that row.
                    urlid = dr.Rows[0][0].ToString();
                }
                nameid = dr.Rows[0][1].ToString();
                s_username = dr.Rows[0][2].ToString();
                s_userJob = dr.Rows[0][3].ToString();
            }
            else
            {
                JsWindows("该会员还未填写求职意向", "../default.aspx");
                return;
            }
            DataTable da;
            string nmJb = "SELECT * FROM [Person_Basemeans] where pname='" + SqlText(nameid) + "'";
            da = MyDataSet(nmJb, "PersonRB1").Tables[0];
            url_nameid = da.Rows[0]["id"].ToString();
            _ShoworDisable = da.Rows[0]["ShoworDisable"].ToString();
            RB1.DataSource = da.DefaultView;
            RB1.DataBind();
             // Reads the intention matching both owner and id; Rows[0] below needs that pair to
             // exist.
             z1 = "select * from WillJob where pname='" + SqlText(nameid) + "' and id='" + SqlText(urlid) + "'";
            DataTable da1 = MyDataSet(z1, "qzyx").Tables[0];
            willtime = da1.Rows[0]["AddTime"].ToString();
            qzyx.DataSource = da1.DefaultView;
            qzyx.DataBind();
            //会员浏览人数加1
            string sp2 = "update [Person_Basemeans] set lookcount=lookcount+1 where pname='" + SqlText(nameid) + "'";
            MysqlExecute(sp2);

            // Person visitors stop here and never reach the company logic. Only a mismatch between
            // the entry's owner and the cookie's username changes the text; viewing one's own
            // entry keeps the first-load text.
            if (Request.Cookies["User"] != null)
            {
                if (q("pname") != "")
                {
                    z1 = "select [pname] from [willjob] where pname='" + SqlText(q("pname")) + "'";
                }
                else
                {
                    z1 = "select [pname] from [willjob] where id='" + SqlText(q("id")) + "'";
                }
                // Rows[0] requires a WillJob row for the same pname or id used above.
                DataRow zz = MyDataSet(z1, "mytable").Tables[0].Rows[0];
                string pname = (string)zz["pname"];
                // Rows[0] requires a Person_Login row whose username equals the decoded cookie
                // name.
                DataRow z2 = MyDataSet("select [username] from [Person_Login] where username='" + SqlText(Server.UrlDecode(Request.Cookies["User"].Values["name"])) + "'", "mytable").Tables[0].Rows[0];
                string z3 = (string)z2["username"];
                if (pname != z3)
                {
                    boollxfs.Text = "您是个人用户，出于隐私保护，不能查看其他个人的联系方式。";
                }
                return;
            }

            if (Request.Cookies["qyUser"] != null)
            {
                if (!Code.Company_Class.Exists_Base_IsPast(Server.UrlDecode(Request.Cookies["qyUser"]["name"])))
                {
                    JsWindows("您的资料未填写完整，所以暂时无法查阅人才的联系方式！", "../Company/reg_Basemeans.aspx");
                    return;
                }
                s_qyUser = Server.UrlDecode(Request.Cookies["qyUser"]["name"]);
                // Column 1 is baoTimeType, so the da4[1] used below is the package type name.
                DataRow da4 = MyDataSet("select [t1].[isPast],[baoTimeType],[baoTime],t2.[qyname] from [Company_Login] t1 inner join [Company_Basemeans] t2 on (t1.qyname = t2.pname) where t1.qyname='" + SqlText(s_qyUser) + "'", "lookperson").Tables[0].Rows[0];
                SqlDataReader s1 = MyDataReader("select * from [Team] where team_name='" + SqlText(da4["baoTimeType"].ToString()) + "'");
                
                using (s1) {
                    if (s1.Read())
                    {
                        _dayorAn = s1["dayorAn"].ToString();
                        // The (int) cast requires lxfs_time to hold a non-null int.
                        _lxfs_time = (int)s1["lxfs_time"];//获取年度套餐下载简历上限
                    }
                }

                // A company whose status is 未通过 gets only the verification notice, before any view
                // record is made or any charge logic runs.
                if (da4["isPast"].ToString() == "未通过")
                {
                    boollxfs.Text = "请确认贵企业是否通过了企业验证，或者联系管理员！";
                    return;
                }
                
                // The cookie is keyed per company and per profile and lasts one day. For example,
                // company abc viewing profile 12 sets qylooklsabc_12, and repeat views that day
                // add no new soldaria row.
                if (Request.Cookies["qylookls" + s_qyUser + "_" + url_nameid] == null)
                {
                    HttpCookie cookieqySend = new HttpCookie("qylookls" + s_qyUser + "_" + url_nameid);
                    cookieqySend.Expires = DateTime.Now.AddDays(1);
                    Response.Cookies.Add(cookieqySend);
                    // Records the person, the company, and a link to the company's profile page,
                    // with single quotes doubled in each value.
                    string sql3 = "insert into soldaria values('" + SqlText(nameid) + "','" + SqlText(s_qyUser) + "','<a href=\"/Company_Lookzl/pn-" + SqlText(s_qyUser) + ".html\" target=\"_blank\">" + SqlText(da4["qyname"].ToString()) + "</a> 该企业查看了您的简历',getdate())";
                    Code.DbHelper.ExecuteNonQuery(CommandType.Text, sql3, null);
                }

                //系统设置了查看简历要付费 
                if (Application["PageLookMoney"].ToString() == "1")
                {
                    
                    //按天过期
                    if (_dayorAn == "天内")
                    {
                        // Age of this intention in whole days since its AddTime; an intention
                        // added 10 days ago gives qq.Days of 10.
                        TimeSpan qq = DateTime.Now.Subtract(DateTime.Parse(da1.Rows[0]["AddTime"].ToString()));
                        // A package other than 普通服务 gets the free link while that age is below
                        // baoTime. With baoTime 30 and an age of 10, z is shown.
                        if (da4[1].ToString() != "普通服务" && qq.Days < (int)da4["baoTime"])
                        {
                            boollxfs.Text = z;
                            return;
                        }
                        //普通用户必须在套餐期限内查看，否则看不到简历原数据
                        if (da4[1].ToString() == "普通服务" && qq.Days == (int)da4["baoTime"])
                        {
                            boollxfs.Text = z;
                            return;
                        }
                        //超级简历下载功能2011-12-28.
                        boollxfs.Text = s;
                        return;
                    }
                    else //年度下载简历份数做限制
                    {
                        // itme holds the count returned for this company and is shown in the
                        // message below.
                        int itme = Code.Company_Class.qyLookCount(s_qyUser);
                        if (_lxfs_time == -1)
                        {
                            if (itme >= _lxfs_time)
                            {
                                boollxfs.Text = "您的<a href='/Company/downWillJob.aspx'>下载简历份数</a>已经用完，请升级您的套餐后方可继续查看简历。<br /><a href='/Company/goldManage.aspx'>[去充值中心]</a>";
                                return;
                            }
                        }
                        else
                        {
                            // The message shows that count and links to Person_Lookzl2 without
                            // m=m.
                            boollxfs.Text = "您已经查看了" + itme + "份简历。<br />点击以下按钮获取求职者联系方式并增加下载简历数。<br /><a href='/Person_Lookzl2.aspx?id=" + Server.UrlEncode(q("id")) + "' title='查看联系方式'><img src='/images/looklxfs.gif' alt='查看联系方式' border='0' /></a>";
                            return;
                        }
                    }
                }
                else
                {
                    // With paid viewing off, a company that passed the checks above gets the plain
                    // link.
                    boollxfs.Text = z;
                }
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside quoted SQL literals; null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
