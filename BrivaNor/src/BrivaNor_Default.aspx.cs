/*
 * Builds the home page of a job site, which can run as a main site ("www") or as a regional
 * sub-site chosen by host name. Page_Load first resolves _hostname, and for a sub-site also
 * fzclass, sometimes redirecting a "www" visitor to a regional host found from their IP. On the
 * first request it then fills the login panels and many repeaters from SQL text. Each query
 * appends the shared _csql fragment, which is rewritten between sections, so the order of the
 * sections matters. The ItemDataBound handlers fill nested repeaters per row and read _hostname,
 * fzclass and _company_showWhere that Page_Load set earlier in the same request.
 */
using BrivaNor.Code;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace BrivaNor
{
    public partial class _Default : Class1
    {
        /// <summary>
        /// Supplies the page-size counts (default_urgentCount, default_newsCount and others) and
        /// default_style, which are spliced into the queries and the style value below.
        /// </summary>
        BrivaNor.BLL.Config.UIConfig UIConfig1 = new BrivaNor.BLL.Config.UIConfig();
        public Company_Class myCompany =new  Company_Class();

        #region ==========页面变量==========

        public string strContent;                   //读取类型
        public string s_style;                     //客户端风格色
        public DateTime _imgnew;                   //新图片时间
        public string fzName;                      //读取分站网站名称
        public string fz_key;                 //读取分站关健字
        public string fz_de;                  //读取分站描述
        public string fzclass;                     //分站父类ID
        /// <summary>
        /// Holds the sub-site filter clause spliced into the next query. It starts null, which
        /// concatenates as an empty string, so on the main site most queries get no extra filter.
        /// Some sections overwrite it, so every section depends on what the earlier ones left in
        /// it.
        /// </summary>
        public string _csql;                //附属SQL语句
        public string _hostname;                  //读取域名
        /// <summary>
        /// Stays null unless the isPastShow application value turns on the approved-only filter.
        /// When set, it ends in "and" because it is inserted directly after a "where".
        /// </summary>
        private string _company_showWhere;        //企业显示条件

        #endregion

        /// <summary>
        /// Resolves which site is being served, fills the sub-site title fields and, on the first
        /// request only, binds every listing on the page. A postback from the login or search
        /// buttons skips the listing queries.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // A non-empty result means the connection string is blank, so the install prompt is
            // written and Response.End stops the page before any database access.
            if (getWebConfig() != "")
            {
                Response.Write(getWebConfig());
                Response.End();
            }
            //记录本页执行时间
            HHLimit.Model_Time.StartTime = DateTime.Now;

            //自动判断地区url
            try
            {
                // Any exception in this block, including one from the IP lookup, lands in the
                // catch below and falls back to the main site.
                _hostname = ClassLibrary1.strClass.SubStringHost();
                if ((_hostname == "www") && BrivaNor.BLL.Config.IPAdd.goHost())
                {
                    BrivaNor.BLL.Config.IPAdd Ip = new BrivaNor.BLL.Config.IPAdd();
                    Ip.IP = Request.UserHostAddress.ToString();
                    // Keeps only the first two characters of the looked-up location, which
                    // returnHostName then maps to a sub-site host. A location string too short for
                    // Remove throws, and the catch below falls back to "www".
                    string _location = Ip.IPLocation().Remove(2);
                    string _url = Ip.ErrMsg;
                    _hostname = ClassLibrary1.strClass.returnHostName(_location);
                    // With no mapping the visitor stays on the main site, and the check below
                    // skips the redirect.
                    if (String.IsNullOrEmpty(_hostname))
                    {
                        _hostname = "www";
                    }

                    if ((!String.IsNullOrEmpty(_hostname)) && (_hostname != "www"))
                    {
                        fzclass = Code.Host.host_class(_hostname);
                        Session["IpUrl"] = "PrivaZa";

                        string YuMing;
                        YuMing = Request.Url.Host;
                        if (YuMing.Split('.').Length >= 3)
                        {
                            YuMing = Request.Url.Host.Substring(Request.Url.Host.IndexOf('.') + 1);
                        }
                        // Passing true ends the response after the redirect, so none of the page
                        // below runs for a redirected visitor.
                        Response.Redirect("http://" + _hostname + "."+ YuMing +"/default.aspx", true);
                    }
                }
                else
                {
                    // For any host other than a plain "www" main request, the host string itself
                    // selects the sub-site, and fzclass receives its class list for the IN filters
                    // below.
                    _hostname = ClassLibrary1.strClass.HostString();
                    //当域名非顶级域名时
                    fzclass = Code.Host.host_class(_hostname);
                }
            }
            catch
            {
                _hostname = "www";
            }
            //如果不是总站
            if (_hostname != "www")
            {
                //取得分站信息
                using (SqlDataReader _rs = Code.Host.host_TitleName(_hostname))
                {
                    // Only the first row is read. If the host has no row, fzName, fz_key and fz_de
                    // stay null.
                    if (_rs.Read())
                    {
                        fzName = _rs["Host_CnName"].ToString();
                        fz_key = _rs["Host_key"].ToString();
                        fz_de = _rs["Host_De"].ToString();
                    }
                }
            }

            //取得前端界面风格
            s_style = UIConfig1.default_style;

            // Runs only on the first request. Login and search postbacks are handled by their
            // click handlers and do not re-run these queries.
            if (!IsPostBack)
            {
                #region ==========核对是否登陆==========
                //个人登陆显示块
                if (Request.Cookies["User"] != null)
                {
                    // A person cookie swaps the login form for the person panel and fills three
                    // counts keyed on the decoded cookie name. The company block below can also
                    // run, so both panels may show.
                    Login0.Visible = false;
                    Login_Personin.Visible = true;
                    session_PLB.Text = Server.UrlDecode(Request.Cookies["User"].Values["name"]);
                    string strzy1 = "select count(id) from [WillJob] where pname=@pname";
                    qzyxcount.Text = DbHelper.ExecuteScalar(System.Data.CommandType.Text, strzy1, new SqlParameter[] { new SqlParameter("@pname", session_PLB.Text) }).ToString();

                    string strqy1 = "select count(id) from Person_YPmanage where whosend='Company' and PersonSessName=@pname";
                    qyyqcount.Text = DbHelper.ExecuteScalar(System.Data.CommandType.Text, strqy1, new SqlParameter[] { new SqlParameter("@pname", session_PLB.Text) }).ToString();

                    string strsend1 = "select count(id) from Person_YPmanage where whosend='Person' and PersonSessName=@pname";
                    sendqzyxcount.Text = DbHelper.ExecuteScalar(System.Data.CommandType.Text, strsend1, new SqlParameter[] { new SqlParameter("@pname", session_PLB.Text) }).ToString();
                }
                //企业登陆显示块
                if (Request.Cookies["qyUser"] != null)
                {
                    Login0.Visible = false;
                    Login_Companyin.Visible = true;
                    session_CLB.Text = Server.UrlDecode(Request.Cookies["qyUser"].Values["name"]);

                    string strqy2 = "select count(id) from invite_info where qyname=@qyname";
                    // count(id) comes back as an int, which makes the direct cast valid. A company
                    // with no postings shows 0.
                    int joblist = (int)DbHelper.ExecuteScalar(System.Data.CommandType.Text, strqy2, new SqlParameter[] { new SqlParameter("@qyname", session_CLB.Text) });
                    qyzpcount.Text = joblist.ToString();
                    string strsend2 = "select count(id) from Person_YPmanage where CompanySessName=@qyname and whosend='Person'";
                    int joblist2 = (int)DbHelper.ExecuteScalar(System.Data.CommandType.Text, strsend2, new SqlParameter[] { new SqlParameter("@qyname", session_CLB.Text) });
                    qyypcount.Text = joblist2.ToString();
                }
                #endregion

                #region ==========读取招聘信息==========
                //紧急职位
                string strJinji;
                if (_hostname != "www")
                {
                    // fzclass is placed verbatim as the body of the IN list. The same fragment is
                    // reused by the high-salary and hot-job sections further down.
                    _csql = "and zpfromid in (" + fzclass + ")";
                }
                // The row cap comes from UIConfig1, and only postings whose overtime is still in
                // the future are listed.
                strJinji = "select top " + UIConfig1.default_urgentCount + " * from [invite_info] where urgent='紧急招聘' and overtime>getdate() " + _csql + " order by uptime desc";
                jinjiRp.DataSource = MyDataSet(strJinji, "urgentTable", true).Tables[0].DefaultView;
                jinjiRp.DataBind();
                #endregion

                #region ==========读取新闻==========
                // On a sub-site, _csql is switched from the job filter to the article-source
                // column for both news queries. On the main site it is still null here.
                if (_hostname != "www")
                {
                    _csql = "and ArticleFrom in (" + fzclass + ")";
                }
                string strNews;
                strNews = "select top " + UIConfig1.default_newsCount + " [id],[AddHTMLUrl],[Title],[TitleColor],[addtime] from [Article_Content] where pid = '1' " + _csql + " order by orders desc, id desc";
                news.DataSource = MyDataSet(strNews, "newtb", true).Tables[0].DefaultView;
                news.DataBind();
                string strNews_marquee;
                // The marquee list has no row cap, unlike the news list above.
                strNews_marquee = "select [id],[AddHTMLUrl],[Title],[TitleColor] from [Article_Content] where marquee = '1' " + _csql+" order by id desc";

                news2.DataSource = MyDataSet(strNews_marquee, "newtb_marquee", true).Tables[0].DefaultView;
                news2.DataBind();
                #endregion

                #region ==========读取高薪职位==========
                // Restores the job-source filter that the news section replaced. The hot-job query
                // below reuses it without resetting it.
                if (_hostname != "www")
                {
                    _csql = "and zpfromid in (" + fzclass + ")";
                }
                string strHeight;
                strHeight = "select top 6 * from [invite_info] where height='高薪职位'  " + _csql + " order by uptime desc";
                Height_Rp.DataSource = MyDataSet(strHeight, "height", true).Tables["height"].DefaultView;
                Height_Rp.DataBind();
                #endregion

                #region ==========读取热门职位==========
                string strHot;
                strHot = "select top 6 * from [invite_info] where hot='热门职位'  " + _csql + " order by uptime desc";
                hot_Rp.DataSource = MyDataSet(strHot, "hot", true).Tables["hot"].DefaultView;
                hot_Rp.DataBind();
                #endregion

                #region ==========读取顶级图片广告==========
                string strVipQy;
                // Advertisement queries take no sub-site filter, so every site shows the same
                // unexpired ads of each type.
                strVipQy = "select * from fast_ad where type='3' and end_time>getdate() order by orderID desc, addtime desc";
                vipqy_right.DataSource = MyDataSet(strVipQy, "fastad").Tables[0].DefaultView;
                vipqy_right.DataBind();
                #endregion

                #region ==========读取广点通==========
                string strgd;
                strgd = "select * from fast_ad where type='2' and end_time>getdate() order by orderID desc, addtime desc";
                gd_ad.DataSource = MyDataSet(strgd, "fastad").Tables[0].DefaultView;
                gd_ad.DataBind();
                #endregion

                #region ==========读取知名企业==========
                // Requires the isPastShow application value to exist. Only the value that turns on
                // the approved-only filter sets _company_showWhere; otherwise it stays null.
                if (Application["isPastShow"].ToString() == "不显示")
                {
                    _company_showWhere = " isPast='通过' and ";
                }
                // Sets the company-source filter before hyList2 is bound below. Binding hyList2
                // raises hyList2_ItemDataBound, which reads the same fields.
                if (_hostname != "www")
                {
                    _csql = "and [qyfromid] in (" + fzclass + ")";
                }
                #endregion

                #region ==========调用类别==========
                // One DataSet feeds both industry repeaters, so the category table is queried
                // once.
                DataSet dsHyTypeList = MyDataSet("select * from TradeTree where show=1", "hyList");
                hyList.DataSource = dsHyTypeList.Tables[0].DefaultView;
                hyList.DataBind();

                hyList2.DataSource = dsHyTypeList.Tables[0].DefaultView;
                hyList2.DataBind();
                #endregion

                #region ==========读取知名企业==========
                string strQy_fm;
                // _company_showWhere sits right after "where": with the filter on, the query reads
                // "where  isPast='通过' and  famous = ..."; without it, "where  famous = ...". The
                // _csql company filter from the earlier section closes the condition.
                strQy_fm = "select top " + UIConfig1.default_qyvipCount + " pname,qyname,color,qyjj from Company_Basemeans where "+ _company_showWhere +" famous = '知企' and up_time <> '' and overtime > getdate()  " + _csql + " order by up_time desc";
                Companyfamous.DataSource = MyDataSet(strQy_fm, "qytb_vip", true).Tables[0].DefaultView;
                Companyfamous.DataBind();
                #endregion

                #region ==========读取图招企业==========
                string strCompanyZpPic;
                strCompanyZpPic = "select top " + UIConfig1.default_qyimgCount + " [pname],[qyname],[qyimg],[color],[qyjj] from [Company_Basemeans] where " + _company_showWhere + " piczp = '通过图招' and overtime > getdate()  " + _csql + " order by up_time desc";
                Companyzp2.DataSource = MyDataSet(strCompanyZpPic, "qytb_pic", true).Tables[0].DefaultView;
                Companyzp2.DataBind();
                #endregion

                #region ==========读取推荐人才==========
                string _field;
                if (_hostname != "www")
                {
                    // On a sub-site this fragment adds the login table and a join before the
                    // status test, giving "from [Person_Basemeans] t1 ,[Person_Login] t2 where
                    // (t1.pname=t2.username) and t2.HostClass in (...) and  status='推荐'".
                    _csql = "t1 ,[Person_Login] t2 where (t1.pname=t2.username) and t2.HostClass in (" + fzclass + ") and";
                    // The id column is qualified with the t1 alias once the second table is joined
                    // in.
                    _field = "t1.id";
                }
                else
                {
                    // On the main site the fragment reduces to a bare "where", so the status test
                    // is the only condition.
                    _csql = "where";
                    _field = "id";
                }
                string strStatus;
                strStatus = "select top " + UIConfig1.default_HotrcCount + " " + _field + ", sex, realname, year, year, personintro, studylevel, lookcount, [picture] from [Person_Basemeans] " + _csql + "  status='推荐' order by addtime desc";
                RP_status.DataSource = MyDataSet(strStatus, "statustbDef", true).Tables[0].DefaultView;
                RP_status.DataBind();
                #endregion

                #region ==========读取意向推荐求职==========
                // Clears the join fragment left by the previous section, which would otherwise
                // corrupt this query.
                _csql = null;
                if (_hostname != "www")
                {
                    _csql = "and JobPost in (" + fzclass + ")";
                }
                string strStatus_yx;
                strStatus_yx = "select top " + UIConfig1.default_HotJL_Count + " id,JobPostText,psex,pstudy,pstudylevel,prealname from WillJob where status='意向推荐中' " + _csql + " order by addtime desc";
                RP_status_yx.DataSource = MyDataSet(strStatus_yx, "yxstatus", true).Tables[0].DefaultView;
                RP_status_yx.DataBind();
                #endregion

                #region ==========读取推荐类职业==========
                // strqzxx first holds only the WHERE keyword for the main site, and is then
                // overwritten with the full query.
                string strqzxx = null;
                if (_hostname != "www")
                {
                    _csql = "where JobFrom in (" + fzclass + ") and";
                }
                else
                {
                    strqzxx = " where ";
                }
                // Exactly one of _csql and strqzxx is non-null here. Sub-site: "... on (...) where
                // JobFrom in (x) and t2.status='普通'". Main site: "... on (...)  where
                // t2.status='普通'". A null piece concatenates as empty.
                strqzxx = "select top " + UIConfig1.default_rcCount + " t1.*, t2.status from [WillJob] t1 inner join Person_Basemeans t2 on (t1.pname=t2.pname) " + _csql + strqzxx + " t2.status='普通' order by t1.addtime desc";
                qzxx.DataSource = MyDataSet(strqzxx, "qzxx").Tables[0].DefaultView;
                qzxx.DataBind();
                #endregion

                #region ==========读取新闻资讯==========
                if (_hostname != "www")
                {
                    // On the main site, _csql is still null from the reset above, so none of the
                    // three article queries below is filtered.
                    _csql = "and articlefrom in (" + fzclass + ")";
                }
                string _strAllNews;
                _strAllNews = "select top 8 * from Article_Content where pid <> 1 and pid <> 3 " + _csql + " order by id desc";
                r_allnews.DataSource = MyDataSet(_strAllNews, "tb_daohang", true).Tables[0].DefaultView;
                r_allnews.DataBind();
                #endregion

                #region ==========读取行业资讯(分类1)==========
                string strNews2;
                // Reuses the filter set just above and returns only the single highest-ordered
                // article.
                strNews2 = "select top 1 * from Article_Content where pid <> 1 " + _csql + " order by orders desc, id desc";
                news_ClassLeft.DataSource = MyDataSet(strNews2, "tb2", true).Tables[0].DefaultView;
                news_ClassLeft.DataBind();
                #endregion

                #region ==========读取行业资讯(分类2)==========
                string strNews3;
                strNews3 = "select top 8 * from Article_Content where pid = 3 " + _csql + " order by id desc";
                news_ClassRight.DataSource = MyDataSet(strNews3, "tb3", true).Tables[0].DefaultView;
                news_ClassRight.DataBind();
                #endregion

                #region ==========调用友情链接图片链接==========
                //优秀公司 
                if (_hostname != "www")
                {
                    // The main site sets a single space instead of leaving the previous value. The
                    // text-link query below reuses whichever value is set here.
                    _csql = " and HostClass in (" + fzclass + ")";
                }
                else
                {
                    _csql = " ";
                }
                string strtb;
                strtb = "select * from [FriendSite] where PageOK='已通过审核' and PageType='图片链接'" + _csql + " order by [orderID] desc";
                DataTable DT_tb = MyDataSet(strtb, "FriendSiteTable").Tables[0];
                // With no rows, only the message literal is filled and DataList1 is left unbound.
                if (DT_tb.Rows.Count <= 0)
                {
                    LT0.Text = "暂无图片友情链接";
                }
                else
                {
                    DataList1.DataSource = DT_tb;
                    DataList1.DataBind();
                }
                #endregion

                #region ==========调用友情链接文字链接==========
                //友情链接 
                string strtxt;
                strtxt = "select * from [FriendSite] where PageOk='已通过审核' and PageType='文字链接'" + _csql + " order by [orderID] desc";
                DataList2.DataSource = MyDataSet(strtxt, "FriendSiteTable").Tables[0].DefaultView;
                DataList2.DataBind();
                #endregion
            }
        }

        //登陆验证
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // The password is hashed to MD5 and then passed through MyFormatstr. Stored passwords
            // must have gone through the same steps, or no row matches.
            string strPwd = MyFormatstr(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox2.Text, "MD5"));
            string RadioSelectd = RadioButtonList1.SelectedValue;
            // The radio value decides which login table and which cookie helper are used. Any
            // other value, including no selection, only shows the prompt.
            if (RadioSelectd == "个人用户")
            {
                string sql1 = "select * from [Person_Login] where username = @LogName and userpwd = @Pwd";
                SqlParameter[] parameters = {
                                            new SqlParameter("@LogName", TextBox1.Text),
                                            new SqlParameter("@Pwd", strPwd) };
                using (SqlDataReader login = Code.DbHelper.ExecuteReader(System.Data.CommandType.Text, sql1, parameters))
                {
                    // A match needs both the name and the hashed password. The reader is used only
                    // to test whether a row exists.
                    if (login.Read() == false)
                    {
                        JsWindows("用户名或密码错误！", "Login.aspx");
                    }
                    else
                    {
                        UserCookie(TextBox1.Text.Trim());
                        // Passing false lets the request continue, so the reader is closed here
                        // and disposed again by the using block.
                        Response.Redirect("Person/Default.aspx",false);
                        login.Close();
                        login.Dispose();
                    }
                }
            }
            else if (RadioSelectd == "企业用户")
            {
                string sql1 = "select * from [Company_Login] where qyname = @LogName and qypwd = @Pwd";
                SqlParameter[] parameters = {
                                            new SqlParameter("@LogName", TextBox1.Text),
                                            new SqlParameter("@Pwd", strPwd) };
                // Same flow as the person login, but against the company table with the company
                // name and password columns.
                using (SqlDataReader login = Code.DbHelper.ExecuteReader(System.Data.CommandType.Text, sql1, parameters))
                {
                    if (login.Read() == false)
                    {
                        JsWindows("用户名或密码错误！", "Login.aspx");
                    }
                    else
                    {
                        qyCookie(TextBox1.Text.Trim());
                        Response.Redirect("Company/Default.aspx",false);
                        login.Close();
                        login.Dispose();
                    }
                }
            }
            else { JsWindows("请选择登陆身份！", "Default.aspx"); }
        }

        /// <summary>
        /// Header, footer and separator items carry no data row, so only normal and alternating
        /// items are filled. Each famous company gets its three latest postings, matched on its
        /// pname value.
        /// </summary>
        protected void Companyfamous_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                if (e.Item.FindControl("Companyfamous_Child") != null)
                {
                    Repeater Companyfamous_Child = (Repeater)e.Item.FindControl("Companyfamous_Child");//声明Repeater
                    DataRowView drv = (DataRowView)e.Item.DataItem;
                    string zplx = drv.Row["pname"].ToString();
                    /* 绑定新的数据 */
                    Companyfamous_Child.DataSource = DbHelper.ExecuteTable(System.Data.CommandType.Text, "select top 3 [id],[zpzw],[qyname] from [invite_info] where qyname =@qyname order by uptime desc", new SqlParameter[] { new SqlParameter("@qyname", zplx) }).DefaultView;
                    Companyfamous_Child.DataBind();
                }
            }
        }

        //新职位图片
        public string imgnew()
        {
            //检查是否为当天更新
            try
            {
                // Eval only works while a templated item is being data-bound, so this method is
                // meant to be called from binding expressions. A missing or non-date up_time falls
                // to the catch.
                _imgnew = (DateTime)Eval("up_time");
            }
            catch
            {
                // A fixed past date never equals today, so the catch path yields no marker.
                _imgnew = DateTime.Parse("2000-1-1");
            }
            string newgif = null;
            // Comparing yyyyMMdd strings tests for the same calendar day, whatever the time of
            // day.
            if (_imgnew.ToString("yyyyMMdd") == DateTime.Now.ToString("yyyyMMdd"))
            {
                newgif = "<div class=\"newgif\"></div>";
            }
            // Returns null unless the update happened today, so the binding renders nothing for
            // older rows.
            return newgif;
        }

        /// <summary>
        /// Lists up to four ordinary postings for the company's pname. Doubling single quotes keeps
        /// a name that contains a quote inside the SQL literal.
        /// </summary>
        protected void Companyzp_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.FindControl("Companyzp_Child") != null)
            {
                DataRowView drv = (DataRowView)e.Item.DataItem;
                string zplx = drv.Row["pname"].ToString();
                Repeater Companyzp_Child = (Repeater)e.Item.FindControl("Companyzp_Child");
                Companyzp_Child.DataSource = MyDataSet("select top 4 [id],[zpzw],[qyname],[qyname2],[addtime],[overtime],[uptime] from [invite_info] where [famous] = '普通' and qyname ='" + zplx.Replace("'", "''") + "' order by uptime desc", "Companyzp_Child").Tables[0].DefaultView;
                Companyzp_Child.DataBind();
            }
        }

        /// <summary>
        /// Returns an empty string when a connection string is configured, and the install prompt
        /// when it is blank. Page_Load uses the result to decide whether to stop.
        /// </summary>
        protected string getWebConfig()
        {
            string connString = ConfigurationManager.ConnectionStrings["jaldeRex"].ToString();
            string strInfo;
            if (String.IsNullOrEmpty(connString))
            {
                strInfo = "请先<a href=\"Install.aspx\">安装人才系统网站</a>。【注意】如有任何疑问，可访问官方论坛：http://forum.example/ 的《使用疑问》区和《使用心得》区。";
            }
            else
            {
                strInfo = "";
            }
            return strInfo;
        }

        protected void hyList2_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Recomputes the same company filters as Page_Load, so each industry row uses the
            // approved-only and sub-site conditions, whatever _csql held before.
            if (Application["isPastShow"].ToString() == "不显示")
            {
                _company_showWhere = " isPast='通过' and ";
            }
            if (_hostname != "www")
            {
                _csql = "and [qyfromid] in (" + fzclass + ")";
            }
            if (e.Item.FindControl("hyList2_Child") != null)
            {
                Repeater _hyList2_Child = (Repeater)e.Item.FindControl("hyList2_Child");
                DataRowView drv = (DataRowView)e.Item.DataItem;
                string _hy = drv.Row["name"].ToString();
                // For one industry name, lists ordinary companies whose pname equals the qyname of
                // some posting, so only companies with at least one posting appear. The _csql
                // filter has no alias and applies to t1 as the only table in the outer query.
                _hyList2_Child.DataSource = MyDataSet("select top " + UIConfig1.default_qyCount + " t1.pname, t1.qyname, t1.color, t1.qyjj, t1.up_time from [Company_Basemeans] t1 where " + _company_showWhere + " qyhy='" + _hy.Replace("'", "''") + "' and famous = '普通' and pname=(select top 1 qyname from invite_info t2 where t2.qyname=t1.pname) " + _csql + " order by up_time desc", "hy_Child_Child").Tables[0].DefaultView;
                _hyList2_Child.DataBind();
            }
        }

        protected void hyList2_Child_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Fills the innermost repeater with up to four of the company's latest postings, keyed
            // on the row's pname with quotes doubled.
            if (e.Item.FindControl("hyList2_Child_C") != null)
            {
                Repeater _hyList2_Child_C = (Repeater)e.Item.FindControl("hyList2_Child_C");
                DataRowView drv = (DataRowView)e.Item.DataItem;
                string _zpqy = drv.Row["pname"].ToString();
                _hyList2_Child_C.DataSource = MyDataSet("select top 4 [id],[zpzw],[qyname],[qyname2] from [invite_info] where qyname ='" + _zpqy.Replace("'", "''") + "' order by uptime desc", "Companyfamous_Child").Tables[0].DefaultView;
                _hyList2_Child_C.DataBind();
            }
        }

        //主搜索功能
        protected void ImgButton_search_ServerClick(object sender, EventArgs e)
        {
            // The job type and area come straight from posted form fields, while sex comes from
            // the drop-down. The keyword goes through MyFormatstr before it is encoded.
            string funtype = Request.Form["funtype"];
            string sex = DropDownList3.SelectedValue;
            string jobarea = Request.Form["jobarea"];
            string keysrc = MyFormatstr(Request["keyword"].ToString());

            // The radio choice picks the target search page. Both pages take the same four values
            // as s2 to s5, each URL-encoded so spaces and ampersands survive.
            if (RadioButtonList2.SelectedValue == "搜索人才")
            {
                Response.Redirect("Default_search.aspx?s2=" + Server.UrlEncode(funtype) + "&s3=" + Server.UrlEncode(sex) + "&s4=" + Server.UrlEncode(jobarea) + "&s5=" + Server.UrlEncode(keysrc));
            }
            else
            {
                Response.Redirect("Default_search2.aspx?s2=" + Server.UrlEncode(funtype) + "&s3=" + Server.UrlEncode(sex) + "&s4=" + Server.UrlEncode(jobarea) + "&s5=" + Server.UrlEncode(keysrc));
            }
        }

        protected void Companyzp2_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Unlike the other child lists, this one has no row cap. It shows every unexpired
            // posting of the company, newest update first.
            if (e.Item.FindControl("JsDiv") != null)
            {
                Repeater tc_div = (Repeater)e.Item.FindControl("JsDiv");
                DataRowView drv = (DataRowView)e.Item.DataItem;
                string zplx = drv.Row["pname"].ToString();
                tc_div.DataSource = DbHelper.ExecuteTable(System.Data.CommandType.Text, "select [id],[zpzw],[qyname] from [invite_info] where overtime>getdate() and qyname =@qyname order by uptime desc", new SqlParameter[] { new SqlParameter("@qyname", zplx) }).DefaultView;
                tc_div.DataBind();
            }
        }
    }
}
