/*
 * Renders the home page by reading a style-specific index.html template, filling its {{...}}
 * placeholders from Application settings with the current subsite's name, keywords and description
 * in front, and writing the result to the response. Before that, IntSubSiteInfo resolves the
 * subsite from the host name or the visitor's IP location and may redirect, and mobile user agents
 * may be sent to ~/m/. The query value action changes the flow: promote counts a promotion visit
 * and sets a one-day cookie, and like in IntLatestJobs emits random jobs as JSON. The remaining
 * helpers fill repeaters with job categories, trades, posts, news, ads and friend links, sharing
 * the subsite fields set by IntSubSiteInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using LitJson;
using System.Web;
using System.Web.UI.WebControls;
using ClassLibrary1;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.BLL.SubSites;
using BrivaNor.Model.SubSite;
using BrivaNor.Model.AD;
using BrivaNor.BLL.AD;
using BrivaNor.BLL.Config;
using BrivaNor.Code;
using BrivaNor.UC.Common;
using BrivaNor.Model.Company.Company.Model;
using BrivaNor.Model.Company.Company.Enums;


namespace BrivaNor
{
    public class Default : System.Web.UI.Page
    {
        /// <summary>
        /// Subsite values filled by IntSubSiteInfo; on the main www site fzName, fz_key and fz_de
        /// stay null, so the template placeholders get only the Application values. _csql is built
        /// by BindFriendLinks.
        /// </summary>
        public string fzName, fz_key, fz_de, _csql, fzclass, _hostname;
        
        UIConfig UI = new UIConfig();
        Class1 c = new Class1();

        /// <summary>
        /// 分站地区条件
        /// </summary>
        public string _company_showWhere, domain = "";

        /// <summary>
        /// 图片招聘LOGO显示数量
        /// </summary>
        int 图片招聘LOGO显示数量 = 21;

        /// <summary>
        /// 顶部大广告图片
        /// </summary>
        public string TopBigBanner_Big = "";

        /// <summary>
        /// 顶部大广告链接
        /// </summary>
        public string TopBigBanner_Link = "";

        /// <summary>
        /// 当前页面分站城市ID
        /// </summary>
        string SubSiteCityID;
        TradeTreeModel tradeModel = new TradeTreeModel();
        JobTree jobTreeModel = new JobTree();
        
        indexservice service = new BrivaNor.Code.indexservice();

        public DataTable serviceData;

        protected Panel top_big_banner;
        protected Nav Nav1;
        protected Repeater jobTreeList;
        protected Repeater tradeList;
        protected Repeater hotsearch;
        protected Repeater marquee;
        protected Repeater urgentRP;
        protected BrivaNor.UC.AD.FastAD FastAD1;
        protected BrivaNor.UC.AD.FastAD FastAD4;
        protected BrivaNor.UC.AD.FastAD FastAD5;
        protected Repeater rp_post_high;
        protected Repeater new_company;
        protected Repeater newLeft;
        protected Repeater centerNew;
        protected Repeater data_text_links;
        protected Repeater data_img_links;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs first because the subsite fields it sets feed the title, description and
            // keywords below, and it may redirect to a city subdomain before anything is written.
            IntSubSiteInfo();
            #region 手机跳转
            // m_go stays true unless the visitor came from a /m/ page or already holds the stay
            // cookie; only then is the user agent checked.
            bool m_go = true;
            string stay_pc_site_cookie_name = "stay_pc_site_cookie_name";
            if (Request.UrlReferrer != null && Request.UrlReferrer.PathAndQuery.ToLower().StartsWith("/m/"))
            {
                m_go = false;
                // The cookie has no Expires, so it is a session cookie and the desktop preference
                // lasts until the browser closes.
                HttpCookie m_cookie = new HttpCookie(stay_pc_site_cookie_name);
                m_cookie["stay"] = "1";
                Response.Cookies.Add(m_cookie);
            }
            else if (Request.Cookies[stay_pc_site_cookie_name] != null && Request.Cookies[stay_pc_site_cookie_name]["stay"] == "1")
            {
                m_go = false;
            }
            if (m_go)
            {
                string userAgent = (Request.UserAgent != null ? Request.UserAgent : "").ToLower().Trim();
                // Tokens are matched as substrings of the lower-cased, trimmed agent; the first
                // match calls Response.Redirect, which ends the request, so later tokens are not
                // checked.
                string[] kefish = "MicroMessenger|iphone|ipod|android|mobile|j2me|mobi|htc|mot|blackberry|samsung|sonyericsson|webos|opera mini|incognito|webmate|bada|nokia|lg|ucweb|skyfire|symbian".Split('|');
                foreach (string item in kefish)
                {
                    if (userAgent.Contains(item))
                    {
                        Response.Redirect("~/m/");
                    }
                }
            }
            #endregion
            // The template path is the style folder from strClass.style_css plus /index.html,
            // mapped to disk; ReadTemplate throws if the file is missing.
            string stylename = ClassLibrary1.strClass.style_css;
            string s = ReadTemplate(Server.MapPath(stylename + "/index.html"));
            // fzName ends with a space, so a subsite title reads '<Host_CnName> <PageTitle>'; each
            // Application key used here must exist or ToString throws.
            s = s.Replace("{{title}}", fzName + Application["PageTitle"].ToString());
            s = s.Replace("{{des}}", fz_de + Application["Pagede"].ToString());
            s = s.Replace("{{key}}", fz_key + Application["PageKeywords"].ToString());
            s = s.Replace("{{PageTitleF}}", Application["PageTitleF"].ToString());
            s = s.Replace("{{pageUrl}}", Application["PageUrl"].ToString());
            s = s.Replace("{{ICP}}", Application["ICP"].ToString());

            if (c.q("action") == "promote")
            {
                string user = c.MyFormatstr(c.q("user"));
                // pid must be an integer or int.Parse throws before anything is counted.
                Code.promote m_promote = new Code.promote(int.Parse(c.q("pid")));

                // The count rises only when the browser has no tgcookie yet and the user value,
                // after MyFormatstr, equals the promotion's tgURL.
                if (m_promote !=null && Request.Cookies["tgcookie"] == null && m_promote.tgURL == user)
                {
                    m_promote.tgCount = m_promote.tgCount + 1;
                    m_promote.Update();
                }
                // The cookie is written on every promote request, even when nothing was counted,
                // holds the promotion id and blocks further counts from this browser for one day.
                HttpCookie cookie = new HttpCookie("tgcookie");
                cookie.Expires = DateTime.Now.AddDays(1);
                cookie.Value = m_promote.Pid.ToString();
                Response.Cookies.Add(cookie);
            }
            Response.Write(s);
            Response.End();
            if (!(this.Page.IsPostBack))
            {
                Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.HomePage;
                IntCityNav();
                IntLatestJobs();
                IntNews();
                serviceData = service.GetList("").Tables[0];
                #region smarquee

                // Ticker data: the ten newest Article_Content rows with pid=1, highest id first.
                marquee.DataSource = DbHelper.ExecuteTable(CommandType.Text, "select top 10 id, title from Article_Content where pid=1 order by id desc");
                marquee.DataBind();

                #endregion
                BindFriendLinks();
            }
            TopBigBanner();
        }

        private void TopBigBanner()
        {
            // Asks for one ad of type 17; the banner shows only if exactly one comes back, and its
            // image path gets the /ad/fastad/ prefix, so an Img_URL of a.jpg becomes
            // /ad/fastad/a.jpg.
            List<FastAdItem4Show> adList = FastAD.GetAds4Show(new FastAdSearchKey() { AdTypeID = 17, ShowNum = 1 });
            if (adList.Count == 1)
            {
                TopBigBanner_Big = "/ad/fastad/" + adList[0].Img_URL;
                TopBigBanner_Link = adList[0].Go_URL;
                top_big_banner.Visible = true;
            }
            else
            {
                top_big_banner.Visible = false;
            }
        }

        /// <summary>
        /// 初始化城市首页
        /// </summary>
        private void IntSubSiteInfo()
        {
            try
            {
                // _hostname starts as the value from Host.GetCurrentHostDomain; the value www is
                // treated as the main site throughout this class.
                _hostname = Host.GetCurrentHostDomain();
                // IP-based routing runs only away from the www host and when IPAdd.goHost()
                // returns true.
                if (_hostname != "www" && IPAdd.goHost())
                {
                    IPAdd addhost = new IPAdd();
                    addhost.IP = Request.UserHostAddress.ToString();
                    string addre = addhost.IPLocation();
                    if (addre.Contains("省"))
                    {
                        addre = addre.Substring(addre.IndexOf("省") + 1, 2);
                    }
                    else
                    {
                        addre = addre.Substring(0, 2);
                    }

                    SubSiteItem m_SubSiteItem = Host.GetSubSiteByCNName(addre);
                    // A match with an empty or www English host name is ignored, so the visitor
                    // stays on the current host.
                    if (m_SubSiteItem != null && !string.IsNullOrEmpty(m_SubSiteItem.Host_EnName) && m_SubSiteItem.Host_EnName != "www")
                    {
                        _hostname = m_SubSiteItem.Host_EnName;
                        Session["IpUrl"] = "mdjob";

                        string strUrlhost = Request.Url.Host;
                        if (strUrlhost.Split('.').Length >= 3)
                        {
                            strUrlhost = Request.Url.Host.Substring(Request.Url.Host.IndexOf('.') + 1);
                        }
                        Response.Redirect("http://" + _hostname + "." + strUrlhost, true);
                    }
                }
            }
            catch
            {
                // Any exception in the location lookup or parsing leaves the page on the main
                // site.
                _hostname = "www";
            }
            if (_hostname == "www")
            {
                return;
            }
            else
            {
                // An unknown host name has no subsite record, falls back to www and leaves the fz
                // fields null.
                SubSiteItem m_SubSiteItem = Host.GetSubSite(_hostname);
                if (m_SubSiteItem != null)
                {
                    fzName = m_SubSiteItem.Host_CnName + " ";
                    fz_key = m_SubSiteItem.Host_Key;
                    fz_de = m_SubSiteItem.Host_De;
                    // SubSiteCityID is the city filter for new_company and for the company lists
                    // in rp_latest_trade_companys_ItemDataBound.
                    SubSiteCityID = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(m_SubSiteItem.CityID);
                    // Host_EnClass is kept as text because BindFriendLinks places it inside an SQL
                    // IN list.
                    fzclass = string.IsNullOrEmpty(m_SubSiteItem.Host_EnClass) ? "" : m_SubSiteItem.Host_EnClass;
                }
                else
                {
                    _hostname = "www";
                }
            }
        }

        /// <summary>
        /// 初始化职位搜索的下拉控件
        /// </summary>
        private void IntJobSearchCtrls()
        {
        }

        protected void jobTreeList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // For each category row, loads the child categories whose pid equals the row's id into
            // the nested smallJobTree repeater; the item template must contain that control or
            // setting DataSource throws.
            Repeater m_smalljobTree = (Repeater)e.Item.FindControl("smallJobTree");

            DataRowView odrv_item = (DataRowView)e.Item.DataItem;
            m_smalljobTree.DataSource = jobTreeModel.GetList("pid=" + odrv_item["id"]);
            m_smalljobTree.DataBind();
        }

        /// <summary>
        /// 城市导航
        /// </summary>
        private void IntCityNav()
        {
            domain = Application["PageUrl"].ToString().ToLower();
            domain = domain.Replace("http://", "");
            if (domain.StartsWith("www"))
            {
                domain = domain.Substring(4);
            }
        }

        /// <summary>
        /// 绑定最新职位 最新行业 最近招聘 职位分类ID 最多职位行业
        /// </summary>
        private void IntLatestJobs()
        {
            string _cityId = SubSiteCityID;
            // The first 13 job categories and trades feed the category panels, and jobTreeList
            // rows load their children in jobTreeList_ItemDataBound; hotsearch gets 10 random
            // categories.
            jobTreeList.DataSource = jobTreeModel.GetListTop(13);
            jobTreeList.DataBind();
            tradeList.DataSource = tradeModel.GetListTop(13);
            tradeList.DataBind();
            hotsearch.DataSource = JobTree.RandomGetList(10);
            hotsearch.DataBind();

            // action=like selects up to three random jobs (ORDER BY NEWID()), each joined to its
            // company by name and to its salary type and source names, and passes them to
            // c.JsonWrite as a JSON array; with no rows nothing is written and binding continues.
            if (c.q("action") == "like")
            {
                DataTable likeJobs = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 3 cb.pname, cb.qyname, qyimg, ii.zpzw, ii.id as iiid,s.Name as money, ft.Name as fname, ii.overtime from Company_Basemeans cb join Invite_Info ii on (ii.qyname=cb.pname) join SalaryType s on (s.ID=ii.SalaryTypeID) join FromTree ft on (ft.id=ii.zpfromid) order by NEWID() ");
                if (likeJobs.Rows.Count > 0)
                {
                    JsonData jsondata = new JsonData();
                    foreach (DataRow item in likeJobs.Rows)
                    {
                        JsonData jd = new JsonData();
                        jd["pname"] = item["pname"].ToString();
                        jd["qyname"] = item["qyname"].ToString();
                        jd["qyimg"] = item["qyimg"].ToString();
                        jd["zpzw"] = item["zpzw"].ToString();
                        jd["iiid"] = item["iiid"].ToString();
                        jd["money"] = item["money"].ToString();
                        jd["fname"] = item["fname"].ToString();
                        jd["pname"] = item["pname"].ToString();
                        jd["overtime"] = item["overtime"].ToString();
                        jsondata.Add(jd);
                    }
                    c.JsonWrite(0, jsondata);
                }
            }
            // The urgent and high-salary lists differ only in ListType; both sort by refresh time
            // and pass the same trailing arguments 4 and 1.
            urgentRP.DataSource = Posts.List4ShowWithCompany(new PostSearchKey() { ListType = PostListType.Urgent, OrderBy = PostListOrderbyType.RefreshTime }, 4, 1);//急聘
            urgentRP.DataBind();
            rp_post_high.DataSource = Posts.List4ShowWithCompany(new PostSearchKey() { ListType = PostListType.SuperPost, OrderBy = PostListOrderbyType.RefreshTime }, 4, 1); ;//高薪
            rp_post_high.DataBind();

            // The logo list shows 图片招聘LOGO显示数量 (21) posts filtered to the subsite city; on the
            // main site SubSiteCityID is null, so FromCity is null.
            new_company.DataSource = Posts.List4ShowWithCompany(new PostSearchKey() { OrderBy = PostListOrderbyType.RefreshTime, FromCity = _cityId }, 图片招聘LOGO显示数量, 1);
            new_company.DataBind();
        }

        private void IntNews()
        {
            // The left column takes the first four article classes; the center column takes the
            // next four by excluding the ids of those four, so the lists do not overlap as long as
            // both TOP 4 scans return rows in the same order.
            newLeft.DataSource = DbHelper.ExecuteTable(CommandType.Text, "select top 4 * from Article_Class");
            newLeft.DataBind();

            centerNew.DataSource = DbHelper.ExecuteTable(CommandType.Text, "select top 4 * from Article_Class where id not in (select top 4 id from Article_Class)");
            centerNew.DataBind();
        }

        /// <summary>
        /// 左侧新闻绑定
        /// </summary>
        protected void newLeft_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            Repeater _neww = (Repeater)e.Item.FindControl("new_Child");
            DataRowView row = (DataRowView)e.Item.DataItem;
            // Both nested lists filter on the row's class id and sort by article id descending, so
            // topNew shows the same article as the first new_Child entry, adding its Content;
            // new_Child must exist in the item template, topNew may be absent.
            _neww.DataSource = DbHelper.ExecuteTable(CommandType.Text, "select top 4 ac.id, ac.title, c.Article_Class_Name from Article_Content ac join Article_Class c on (ac.pid=c.id) where ac.pid=" + row.Row["id"] + " order by ac.id desc");
            _neww.DataBind();

            Repeater topNew = (Repeater)e.Item.FindControl("topNew");
            if (topNew != null)
            {
                topNew.DataSource = DbHelper.ExecuteTable(CommandType.Text, "select top 1 ac.id, ac.title, c.Article_Class_Name, ac.Content from Article_Content ac join Article_Class c on (ac.pid=c.id) where ac.pid=" + row.Row["id"] + " order by ac.id desc");
                topNew.DataBind();
            }
        }

        /// <summary>
        /// 绑定最新职位
        /// </summary>
        protected void rp_latest_jobs_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // The category id is read from the l_type_id label rendered in the item; text that is
            // not an integer makes Convert.ToInt32 throw.
            Label m_type_id = (Label)e.Item.FindControl("l_type_id");
            Repeater rp_post_latest = (Repeater)e.Item.FindControl("rp_post_latest");
            PostSearchKey m_search = new PostSearchKey() { OrderBy = PostListOrderbyType.RefreshTime };
            m_search.JobTree.Add(Convert.ToInt32(m_type_id.Text));
            rp_post_latest.DataSource = Posts.List4ShowWithCompany(m_search, 45, 3);
            rp_post_latest.DataBind();
        }

        /// <summary>
        /// 绑定最新行业
        /// </summary>
        protected void rp_latest_trade_companys_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            Label m_type_id = (Label)e.Item.FindControl("l_type_id");
            Repeater rp_companys = (Repeater)e.Item.FindControl("rp_companys");
            // Lists up to 200 companies of the row's trade in the subsite city, those with the
            // most jobs first.
            rp_companys.DataSource = Company.List4Show(new CompanySearchKey() { FromCity = SubSiteCityID, OrderBy = CompanyOrderbyType.MostJobs, Trade = Convert.ToInt32(m_type_id.Text) }, 200);
            rp_companys.DataBind();
        }

        private void BindFriendLinks()
        {
            // Friend links are narrowed to the subsite's host classes: with fzclass 3,5 the filter
            // becomes ' and HostClass in (3,5)'; on www or with no class it is a single space, so
            // all approved links match.
            if (_hostname == "www" || string.IsNullOrEmpty(fzclass))
            { _csql = " "; }
            else
            { _csql = " and HostClass in (" + fzclass + ")"; }
            DataTable vlinks = BrivaNor.DAL.Basic.DbHelper.ExecuteTable("select * from [FriendSite] where PageOK='已通过审核' and PageType='图片链接'" + _csql + " order by [orderID] desc");
            // Image links are bound only when rows exist, leaving that repeater without a data
            // source otherwise, while text links are always bound.
            if (vlinks.Rows.Count > 0)
            {
                data_img_links.DataSource = vlinks;
                data_img_links.DataBind();
            }
            data_text_links.DataSource = BrivaNor.DAL.Basic.DbHelper.ExecuteTable("select * from [FriendSite] where PageOk='已通过审核' and PageType='文字链接'" + _csql + " order by [orderID] desc");
            data_text_links.DataBind();
        }

        protected string ReadTemplate(string _path)
        {
            // StreamReader opened on a path reads UTF-8 unless a byte order mark names another
            // encoding; the whole file is returned as one string.
            StreamReader reader = new StreamReader(_path);
            string _mystr = reader.ReadToEnd();
            reader.Close();
            return _mystr;
        }
    }
}
