/*
 * Renders the home page from an HTML template file: Page_Load resolves the sub-site first, which
 * may redirect by visitor IP, then sends mobile browsers to /m/ unless a stay cookie is set. It
 * then fills the template's placeholders with sub-site text, application settings, the newest jobs
 * and the newest articles, records a promotion visit when asked, and writes the result before
 * ending the response. IntSubSiteInfo sets fzName, fz_key, fz_de, SubSiteCityID, fzclass and
 * _hostname, which the template filling, the job lists and the friend-link filter all read, so it
 * must run first. The other methods bind the repeaters and panels declared for the page.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BrivaNor.Code; 
using System.Data;
using LitJson;

namespace BrivaNor
{
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// Supplies default_qyCount and default_newsCount, which are spliced into the TOP clauses
        /// of the job and news queries.
        /// </summary>
        private BLL.Config.UIConfig UI = new BLL.Config.UIConfig();

        /// <summary>
        /// Set by IntCityNav to the PageUrl application setting with the scheme and a leading www
        /// removed.
        /// </summary>
        public string domain = "";

        /// <summary>
        /// fzName, fz_key and fz_de stay null on the main site; for a known sub-site they hold its
        /// Host_CnName plus a trailing space, its keywords and its description, which are prefixed
        /// to the template's title, keywords and description.
        /// </summary>
        public string fzName;
        public string fz_key;
        public string fz_de;
        /// <summary>
        /// WHERE fragment built by BindFriendLinks: either an HostClass IN filter or a single
        /// space.
        /// </summary>
        public string _csql;

        /// <summary>
        /// Taken from Host_EnClass, or an empty string when the sub-site has none; BindFriendLinks
        /// inserts it verbatim into an IN (...) list, so it must already be a valid comma-separated
        /// list.
        /// </summary>
        public string fzclass;

        public string _company_showWhere;
        public DataTable serviceData;

        Class1 c1 = new Class1();

        int 图片招聘LOGO显示数量 = 21;

        /// <summary>
        /// The value "www" stands for the main site, and it is also the fallback after any error or
        /// an unknown sub-site.
        /// </summary>
        public string _hostname = null;  
        /// <summary>
        /// Passed as FromCity to the new-company and trade-company lists; it stays null when no
        /// sub-site is resolved.
        /// </summary>
        private string SubSiteCityID = null;

        /// <summary>
        /// Image path and target link of the top banner ad, filled by TopBigBanner; both stay empty
        /// when no single ad is found.
        /// </summary>
        public string TopBigBanner_Big = "";
        public string TopBigBanner_Link = "";

        /// <summary>
        /// Sub-site resolution comes first because it may redirect to another host and because the
        /// template title, keywords and description read the fields it sets.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            IntSubSiteInfo();

            #region 手机端跳转
            // true means the visitor may be sent to the mobile site; it is cleared when the
            // visitor has just come from a /m/ page or carries the stay cookie.
            bool status = true;

            string keyName = "stay_pc_site_cookie_name";

            // Arriving from any path under /m/ marks the visitor as choosing the PC site. The
            // cookie has no expiry, so it lasts for the browser session and suppresses the
            // redirect on later requests.
            if (Request.UrlReferrer != null && Request.UrlReferrer.PathAndQuery.ToLower().StartsWith("/m/"))
            {
                status = false;
                System.Web.HttpCookie newCookie = new System.Web.HttpCookie(keyName);
                newCookie.Values["stay"] = "1";
                Response.Cookies.Add(newCookie);
            }
            else
            {
                // The cookie is checked for null before it is indexed, because a missing cookie
                // would otherwise throw.
                if (Request.Cookies[keyName] != null)
                {
                    if (Request.Cookies[keyName]["stay"] == "1")
                    {
                        status = false;
                    }
                }
            }

            //允许跳转
            if (status)
            {
                //判断是否使用手机登陆来访
                string u = (Request.UserAgent == null ? "" : Request.UserAgent).ToLower().Trim();

                //需要进行处理的 ua 关键字, 增减可用|分开
                string mkey = "MicroMessenger|iphone|ipod|android|mobile|j2me|mobi|htc|mot|blackberry|samsung|sonyericsson|webos|opera mini|incognito|webmate|bada|nokia|lg|ucweb|skyfire|symbian";

                // The user agent is lowercased and matched by substring against each key in turn;
                // Response.Redirect ends the request at the first match, so later keys are not
                // tried.
                foreach (string k in mkey.Split('|'))
                {
                    if (u.Contains(k))
                    {
                        Response.Redirect("~/m/");
                    }
                }
            }
            #endregion

            // The theme folder comes from a shared style setting, and index.html inside it is the
            // page skeleton whose {{...}} placeholders are replaced below.
            string theme = ClassLibrary1.strClass.style_css;
            
            string htmlFile = ReadTemplate(Server.MapPath(theme + "/index.html"));

            // On the main site fzName is null and concatenates as empty, so the title is just
            // PageTitle; on a sub-site the title is Host_CnName, a space, then PageTitle.
            htmlFile = htmlFile.Replace("{{title}}", fzName + Application["PageTitle"].ToString());
            htmlFile = htmlFile.Replace("{{des}}", fz_de + Application["Pagede"].ToString());
            htmlFile = htmlFile.Replace("{{key}}", fz_key + Application["PageKeywords"].ToString());
            htmlFile = htmlFile.Replace("{{PageTitleF}}", Application["PageTitleF"].ToString()); 
            htmlFile = htmlFile.Replace("{{pageUrl}}", Application["PageUrl"].ToString()); 
            htmlFile = htmlFile.Replace("{{ICP}}", Application["ICP"].ToString()); 

            #region 右侧招聘最新渲染
            // Newest job posts, one row per post, joined with company, experience, salary,
            // education and region names. Only companies with IsPast=1 are included, newest
            // addtime first, limited to UI.default_qyCount rows.
            System.Data.DataTable dns = BrivaNor.Code.DbHelper.ExecuteTable(
                    CommandType.Text,

                    "SELECT TOP " + UI.default_qyCount + " bztx, f.Name as diqu, ii.uptime, c.pname,c.qyname, ii.id as iiid, ii.zpzw, c.qyimg, e.name as gzyear, s.name as Money, edu.name as xueli "
                    + " FROM [Company_Basemeans] c join invite_info ii on (c.pname=ii.qyname) "
                    + " join ExperienceType e on (e.ID = ii.ExperienceID) "
                    + " join SalaryType s on ii.SalaryTypeID=s.id join EducationType edu on (edu.id=ii.EducationTypeID) join FromTree f on (f.id=ii.zpfromid) "
                    + " where c.IsPast=1 order by addtime desc"
                );

            // Starts as null rather than empty: with no rows, the Replace below receives null,
            // which removes the {{newJob}} placeholder.
            string jobStr = null;

            foreach (System.Data.DataRow dns2 in dns.Rows)
            {
                // {0} and {1} carry the company key pname and the post id into the links. The post
                // title {2} and company name {7} are HTML-encoded, while salary, experience and
                // education text are inserted as stored.
                jobStr += string.Format(@"<li>
                        <div class='index_newjobname'>
                            <a target='_blank' href='companyhome/post.aspx?pn={0}&id={1}'>{2}</a>
                            <span class='index_newjobtime'>
                                <span style='color: red;'>{3}</span>
                            </span>
                        </div>
                        <div class='index_newjob_com nowrap'>
                            <a target='_blank' href='/companyhome/company.aspx?pn={0}'>{7}</a>
                        </div>
                        <div class='index_newjob_info nowrap'>
                            <span class='index_newjob_info_xz'>￥{4}
                            </span>
                            <i class='index_newjob_info_line'>|</i>{5}<i class='index_newjob_info_line'>|</i> {6}
                        </div>
                    </li>", dns2["pname"], dns2["iiid"], Server.HtmlEncode(dns2["zpzw"].ToString()), c1.FormatTime(dns2["uptime"].ToString()), dns2["Money"], dns2["gzYear"], dns2["xueli"], Server.HtmlEncode(dns2["qyname"].ToString()));
            }

            htmlFile = htmlFile.Replace("{{newJob}}", jobStr);
            #endregion

            #region 右侧资讯最新渲染
           // Newest articles except those with pid 1, which feed the marquee query, ordered by
           // newest addtime with id as the tie-breaker and limited to UI.default_newsCount rows.
           System.Data.DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(
                CommandType.Text,
                "select top " + UI.default_newsCount + " ac.id, ac.title, ac.Content, addtime, TitleColor from Article_Content ac where ac.pid!=1 order by ac.addtime desc, ac.id desc",null);

            // Jlist collects only the plain list items built below; the two picture items are not
            // added to it.
            JsonData Jlist = new JsonData();
            JsonData Jlist2 = new JsonData();
            string newpicnum = null;
            string newnum = null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows 0 and 1 become picture blocks using newpic1.jpg and newpic2.jpg (i+1), with
                // titles cut by FormatLeft to 11. Every later row becomes a list entry cut to 32,
                // with the full title kept in the title attribute. With default_newsCount 20 that
                // gives 2 pictures and 18 list items.
                if (i < 2)
                {
                    #region 渲染头2个
                    JsonData newJson = new JsonData();
                    newJson["id"] = dt.Rows[i]["id"].ToString();
                    newJson["title"] = ClassLibrary1.strClass.FormatLeft(dt.Rows[i]["title"].ToString(),11,11);
                    newJson["alt"] = dt.Rows[i]["title"].ToString();
					newJson["color"] = dt.Rows[i]["titleColor"].ToString();
                    
                    newpicnum+=string.Format(@"<div class='index_news_list'>
                            <div class='index_news_list_img'>
                                <img src='/html/indexTemplate/4/img/newpic{0}.jpg' width='190' height='120' />
                            </div>
                            <div class='index_news_list_info'>
                                <div class='index_news_list_name'>
                                    <a href='/news/news.aspx?id={1}' target='_blank'>{2}</a>
                                </div>
                            </div>
                        </div>", i+1, newJson["id"], newJson["title"]);
                    #endregion
                }
                else
                {
                    #region 渲染生成下面18个新闻
                    JsonData newJson = new JsonData();
                    newJson["id"] = dt.Rows[i]["id"].ToString();
                    newJson["addtime"] = dt.Rows[i]["addtime"].ToString();
                    newJson["alt"] = dt.Rows[i]["title"].ToString();
                   
                    newJson["title"] = ClassLibrary1.strClass.FormatLeft(newJson["alt"].ToString(),32,32);
					newJson["color"] = dt.Rows[i]["titleColor"].ToString();
                    Jlist.Add(newJson);
                    
                    // TitleColor is written straight into the link style; {1} is the shortened
                    // title and {3} is the full one shown on hover.
                    newnum+=string.Format(@"<li>
                        <a style='color:{4}' href='/news/news.aspx?id={0}' title='{3}' target='_blank'>
                            <i class='index_news_list_icon'></i>{1}
                        </a>
                        <em>{2}</em>
                    </li>", newJson["id"], newJson["title"], c1.FormatTime(newJson["addtime"].ToString()), newJson["alt"],newJson["color"]);
                    #endregion
                }
            }

            htmlFile = htmlFile.Replace("{{picNews}}", newpicnum);
            htmlFile =htmlFile.Replace("{{newsTmp}}", newnum); 
            #endregion
            // Promotion visit: record pid's counter rises only when no tgcookie is present and the
            // value from MyFormatstr equals the record's tgURL. The cookie is then set for one day
            // whether or not the count rose, so repeat visits from the same browser within that
            // day are not counted.
            if (c1.q("action") == "promote")
            {
                string user = c1.MyFormatstr(c1.q("user"));
                // int.Parse throws when pid is missing or not a number.
                int pid = int.Parse(c1.q("pid"));
                Code.promote tg = new Code.promote(pid);
                if (tg != null)
                {
                    if (Request.Cookies["tgcookie"] == null)
                    {
                        if (tg.tgURL == user)
                        {
                            tg.tgCount = tg.tgCount + 1;
                            tg.Update(); 
                        }
                    }
                }
                // Set after the check rather than before, so the visit that creates the cookie can
                // still count; its value is the record's Pid.
                System.Web.HttpCookie myCookie2 = new System.Web.HttpCookie("tgcookie");
                myCookie2.Expires = DateTime.Now.AddDays(1d);
                myCookie2.Value = tg.Pid.ToString();
                Response.Cookies.Add(myCookie2);
            }
            Response.Write(htmlFile);
            Response.End();






            // Binds navigation, job and trade trees, the news groups, the ten newest pid=1
            // articles for the marquee and the friend links on a first request only, while the
            // banner is set on every request.
            if (!this.Page.IsPostBack)
            {
                Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.HomePage;
                IntCityNav();
                IntLatestJobs();
                IntNews();
                serviceData = service.GetList("").Tables[0];
                marquee.DataSource = BrivaNor.Code.DbHelper.ExecuteTable(
                    CommandType.Text,
                    "select top 10 id, title from Article_Content where pid=1 order by id desc"
                );
                marquee.DataBind();
                BindFriendLinks();
            }
            TopBigBanner();
        }

        /// <summary>
        /// Requests one ad of type 17; the banner panel is shown only when exactly one ad comes
        /// back, with its image path prefixed by /ad/fastad/.
        /// </summary>
        private void TopBigBanner()
        {
            //检索出广告数据
            List<Model.AD.FastAdItem4Show> ads = BLL.AD.FastAD.GetAds4Show(new Model.AD.FastAdSearchKey() { AdTypeID = 17, ShowNum = 1 });

            if (ads.Count == 1)
            {
                TopBigBanner_Big = "/ad/fastad/" + ads[0].Img_URL;
                TopBigBanner_Link = ads[0].Go_URL;
                top_big_banner.Visible = true;
            }
            else
            {
                top_big_banner.Visible = false;
            }
        }

        /// <summary>
        /// 初始化子站信息
        /// </summary>
        private void IntSubSiteInfo()
        {
            //子站域名（如：ynjob），默认为www
            try
            {
                _hostname = BLL.SubSites.Host.GetCurrentHostDomain();
                //有子站且开启IP自动跳转至相应子站
                if (_hostname != "www" && BLL.Config.IPAdd.goHost())
                {
                    // Runs only on a non-www host with goHost enabled: the visitor's IP is
                    // resolved to a location name, a two-character place name is cut from it, and
                    // that name is matched against sub-site Chinese names.
                    BLL.Config.IPAdd ipadd = new BLL.Config.IPAdd();
                    ipadd.IP = Request.UserHostAddress.ToString();
                    string ipaddress = ipadd.IPLocation();
                    // If the location contains 省, the two characters after it are taken (AB省CD市
                    // gives CD); otherwise the first two characters are taken. Substring throws
                    // when fewer characters remain.
                    if (ipaddress.Contains("省"))
                    {
                        ipaddress = ipaddress.Substring(ipaddress.IndexOf("省") + 1, 2);
                    }
                    else
                    {
                        ipaddress = ipaddress.Substring(0, 2);
                    }
                    string temp = ipadd.ErrMsg;
                    Model.SubSite.SubSiteItem subSite = BLL.SubSites.Host.GetSubSiteByCNName(ipaddress);
                    if (subSite != null && !String.IsNullOrEmpty(subSite.Host_EnName) && subSite.Host_EnName != "www")
                    {
                        _hostname = subSite.Host_EnName;
                        Session["IpUrl"] = "mdjob";
                        string domain76 = Request.Url.Host; // 获取域名
                        if (domain76.Split('.').Length >= 3)
                        {
                            domain76 = Request.Url.Host.Substring(Request.Url.Host.IndexOf('.') + 1); // 获取域名
                        }
                        Response.Redirect("http://" + _hostname + "." + domain76, true);
                    }
                }
            }
            catch
            {
                _hostname = "www";
            }

            // For a sub-site host, its name, keywords, description, city ID and class list are
            // loaded; an unknown prefix falls back to the main site.
            if (_hostname != "www")
            {
                Model.SubSite.SubSiteItem theSubSite = BLL.SubSites.Host.GetSubSite(_hostname);
                if (theSubSite != null)
                {
                    fzName = theSubSite.Host_CnName + " ";
                    fz_key = theSubSite.Host_Key;
                    fz_de = theSubSite.Host_De;
                    SubSiteCityID = BLL.CommonFunction.Str.StrEncode.FormatStr(theSubSite.CityID);
                    fzclass = string.IsNullOrEmpty(theSubSite.Host_EnClass) ? "" : theSubSite.Host_EnClass;
                }
                else
                {
                    _hostname = "www";
                }
            }
        }

        /// <summary>
        /// 初始化职位搜索控件数据
        /// </summary>
        private void IntJobSearchCtrls()
        {
        }

        private TradeTreeModel tradeModel = new TradeTreeModel();

        private JobTree jobTreeModel = new JobTree();
        /// <summary>
        /// Fires once per job-tree row and binds the nested smallJobTree repeater to the entries
        /// whose pid equals this row's id.
        /// </summary>
        protected void jobTreeList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            Repeater smallJobTree = (Repeater)e.Item.FindControl("smallJobTree");

            DataRowView drv = (DataRowView)e.Item.DataItem;

            smallJobTree.DataSource = jobTreeModel.GetList(("pid=" + (drv["id"]).ToString()));
            smallJobTree.DataBind();

        }
        private void IntCityNav()
        {
            domain = Application["PageUrl"].ToString().ToLower();
            domain = domain.Replace("http://", "");
            if (domain.StartsWith("www"))
                domain = domain.Substring(4);
        }

        BrivaNor.Code.indexservice service = new BrivaNor.Code.indexservice();

        /// <summary>
        /// Binds the top 13 job trees and trades, 10 random hot searches, 4 urgent and 4
        /// high-salary posts, and 21 posts for the new-company area filtered by the sub-site city.
        /// </summary>
        private void IntLatestJobs()
        {
            //城市站点的ID
            string cityID = SubSiteCityID;

            jobTreeList.DataSource = jobTreeModel.GetListTop(13);
            jobTreeList.DataBind();
            tradeList.DataSource = tradeModel.GetListTop(13);
            tradeList.DataBind();
            hotsearch.DataSource = BrivaNor.Code.JobTree.RandomGetList(10);
            hotsearch.DataBind();
            // When q gives "like" for action, three random posts are picked with ORDER BY NEWID()
            // and passed to c1.JsonWrite with code 0; with no rows nothing is written.
            if (c1.q("action") == "like")
            {
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 3 cb.pname, cb.qyname, qyimg, ii.zpzw, ii.id as iiid,s.Name as money, ft.Name as fname, ii.overtime from Company_Basemeans cb join Invite_Info ii on (ii.qyname=cb.pname) join SalaryType s on (s.ID=ii.SalaryTypeID) join FromTree ft on (ft.id=ii.zpfromid) order by NEWID() ");
                if (dt.Rows.Count > 0)
                {
                    JsonData Jlist = new JsonData();
                    foreach (DataRow dr in dt.Rows)
                    {
                        JsonData newJson = new JsonData();
                        newJson["pname"] = dr["pname"].ToString();
                        newJson["qyname"] = dr["qyname"].ToString();
                        newJson["qyimg"] = dr["qyimg"].ToString();
                        newJson["zpzw"] = dr["zpzw"].ToString();
                        newJson["iiid"] = dr["iiid"].ToString();
                        newJson["money"] = dr["money"].ToString();
                        newJson["fname"] = dr["fname"].ToString();
                        newJson["pname"] = dr["pname"].ToString();
                        newJson["overtime"] = dr["overtime"].ToString();
                        Jlist.Add(newJson);
                    }
                    c1.JsonWrite(0, Jlist);
                }
            }
            
            #region 职位紧急  高薪职位 20150528修改

            urgentRP.DataSource = BLL.Company.Posts.List4ShowWithCompany(
                new Model.Company.Post.Model.PostSearchKey()
                {
                    ListType = Model.Company.Post.Enums.PostListType.Urgent,
                    OrderBy = Model.Company.Post.Enums.PostListOrderbyType.RefreshTime
                }, 4, 1);
            urgentRP.DataBind();

            rp_post_high.DataSource = BLL.Company.Posts.List4ShowWithCompany(
                new Model.Company.Post.Model.PostSearchKey()
                {
                    ListType = Model.Company.Post.Enums.PostListType.HighSalary,
                    OrderBy = Model.Company.Post.Enums.PostListOrderbyType.RefreshTime
                }, 4, 1);
            rp_post_high.DataBind();
            #endregion

            #region 招聘新公司 20150528修改
          
            // cityID is SubSiteCityID, which is null when no sub-site was resolved.
            new_company.DataSource = BLL.Company.Posts.List4ShowWithCompany(
                new Model.Company.Post.Model.PostSearchKey()
                {
                    OrderBy = Model.Company.Post.Enums.PostListOrderbyType.RefreshTime,
                    FromCity = cityID
                }, 21, 1);
            new_company.DataBind();
            #endregion
        }

        /// <summary>
        /// Splits article classes into two groups of four: the first four rows go to newLeft, and
        /// the next four, excluded by id, go to centerNew. With no ORDER BY, the database decides
        /// which rows come first.
        /// </summary>
        private void IntNews()
        {
            newLeft.DataSource = DbHelper.ExecuteTable(
                CommandType.Text,
                "select top 4 * from Article_Class");
            newLeft.DataBind();
            centerNew.DataSource = DbHelper.ExecuteTable(
                CommandType.Text,
                "select top 4 * from Article_Class where id not in (select top 4 id from Article_Class)");
            centerNew.DataBind();

        }//end IntNews()

        /// <summary>
        /// For each class row, binds the four newest articles of that class by id to new_Child, and
        /// binds the single newest to topNew only when the item template contains that repeater.
        /// </summary>
        protected void newLeft_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            Repeater new_Child = (Repeater)e.Item.FindControl("new_Child");

            DataRowView drv = (DataRowView)e.Item.DataItem;

            new_Child.DataSource = DbHelper.ExecuteTable(
                CommandType.Text,
                "select top 4 ac.id, ac.title, c.Article_Class_Name from Article_Content ac join Article_Class c on (ac.pid=c.id) where ac.pid=" + drv.Row["id"].ToString() + " order by ac.id desc");
            new_Child.DataBind();


            Repeater topNew = (Repeater)e.Item.FindControl("topNew");

            if (topNew != null)
            {
                topNew.DataSource = DbHelper.ExecuteTable(
                    CommandType.Text,
                    "select top 1 ac.id, ac.title, c.Article_Class_Name, ac.Content from Article_Content ac join Article_Class c on (ac.pid=c.id) where ac.pid=" + drv.Row["id"].ToString() + " order by ac.id desc");
                topNew.DataBind();

            }
        }
        /// <summary>
        /// Reads the job-tree id from the item's l_type_id label (Convert.ToInt32 throws on
        /// non-numeric text) and binds matching posts, newest refresh first, with arguments 45 and
        /// 3.
        /// </summary>
        protected void rp_latest_jobs_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            Label l_type_id = (Label)e.Item.FindControl("l_type_id");
            Repeater rp_post_latest = (Repeater)e.Item.FindControl("rp_post_latest");

            Model.Company.Post.Model.PostSearchKey key = new Model.Company.Post.Model.PostSearchKey()
            {
                OrderBy = Model.Company.Post.Enums.PostListOrderbyType.RefreshTime
            };

            key.JobTree.Add(Convert.ToInt32(l_type_id.Text));

            rp_post_latest.DataSource = BLL.Company.Posts.List4ShowWithCompany(key, 45, 3); ;
            rp_post_latest.DataBind();
        }
        /// <summary>
        /// Follows the same pattern per trade: companies in that trade within the sub-site city,
        /// newest refresh first, with argument 200.
        /// </summary>
        protected void rp_latest_trade_companys_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            Label l_type_id = (Label)e.Item.FindControl("l_type_id");
            Repeater rp_companys = (Repeater)e.Item.FindControl("rp_companys");

            rp_companys.DataSource = BLL.Company.Company.List4Show(new Model.Company.Company.Model.CompanySearchKey()
            {
                FromCity = SubSiteCityID,
                OrderBy = Model.Company.Company.Enums.CompanyOrderbyType.RefreshTime,
                Trade = Convert.ToInt32(l_type_id.Text)
            }, 200);
            rp_companys.DataBind();
        }

        /// <summary>
        /// On a sub-site with a class list, friend links are limited to HostClass values in
        /// fzclass; otherwise _csql is a single space and all approved links are read. Image links
        /// are bound only when rows exist, text links always.
        /// </summary>
        private void BindFriendLinks()
        {
            if (_hostname != "www" && !string.IsNullOrEmpty(fzclass))
                _csql = " and HostClass in (" + fzclass + ")";
            else
                _csql = " ";
            
            System.Data.DataTable dt = DAL.Basic.DbHelper.ExecuteTable("select * from [FriendSite] where PageOK='已通过审核' and PageType='图片链接'" + _csql + " order by [orderID] desc");
            if (dt.Rows.Count > 0)
            {
                data_img_links.DataSource = dt;
                data_img_links.DataBind();
            }
            data_text_links.DataSource = DAL.Basic.DbHelper.ExecuteTable("select * from [FriendSite] where PageOk='已通过审核' and PageType='文字链接'" + _csql + " order by [orderID] desc");
            data_text_links.DataBind();
        }

        /// <summary>
        /// Reads the whole template file into a string; StreamReader uses a byte-order mark if one
        /// is present and otherwise reads the file as UTF-8.
        /// </summary>
        protected string ReadTemplate(string _path)
        {
            System.IO.StreamReader r = new System.IO.StreamReader(_path);
            string temp = r.ReadToEnd();
            r.Close();
            return temp;
        }
    }
}
