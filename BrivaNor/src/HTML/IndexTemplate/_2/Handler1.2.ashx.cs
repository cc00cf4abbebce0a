/*
 * Answers the template 2 home page's requests with JSON. ProcessRequest compares the value
 * returned by c1.q("action") with a fixed set of action names. On a match it loads data through
 * the FastAD and Posts business calls or through raw SQL run by DbHelper, copies the chosen fields
 * into LitJson JsonData objects, and passes the result to c1.JsonWrite with 0. The checks are
 * separate if statements rather than an else-if chain, so every name is compared on each request.
 * An action that matches none of them gets nothing from this method beyond the text/plain content
 * type.
 */
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.Code;
using LitJson;
using BrivaNor.DAL.Person;
using BrivaNor.BLL.Config;
using BrivaNor.BLL;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.Str;
using ClassLibrary1;
using System.Data.Common;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.Model.AD;
using BrivaNor.BLL.AD;

namespace BrivaNor.HTML.IndexTemplate._2
{
    /// <summary>
    /// Handler1 的摘要说明
    /// </summary>
    public class Handler1 : IHttpHandler
    {
        /// <summary>
        /// Created anew with each handler instance. Its default_* string members are either parsed
        /// with int.Parse or spliced into SQL TOP clauses below, so they must hold whole numbers or
        /// the request fails.
        /// </summary>
        UIConfig UI = new UIConfig();

        Class1 c1 = new Class1();
        /// <summary>
        /// Sets the content type first, then runs the action checks in order; each matching branch
        /// builds its own JsonData and writes it once.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            //全局配置
            if (c1.q("action") == "globla")
            {
                JsonData UIJs = new JsonData();
                UIJs["Phone"] = UI.Phone;
                c1.JsonWrite(0, UIJs);
            }
            //首页高级广告
            if (c1.q("action") == "topad")
            {
                JsonData jsonobj = new JsonData();
                // Asks for at most one ad of type 17 and uses the first item returned. An empty
                // list falls back to a fixed site link and the default big company logo, so the
                // client always receives url, img and alt.
                List<FastAdItem4Show> li1 = FastAD.GetAds4Show(new FastAdSearchKey { AdTypeID = 17, ShowNum = 1 });
                if (li1.Count > 0)
                {
                    jsonobj["url"] = li1[0].Go_URL;
                    // Only this branch prefixes the stored image name with the /ad/fastad/ folder;
                    // the "ad" action below returns Img_URL unchanged.
                    jsonobj["img"] = "/ad/fastad/" + li1[0].Img_URL;
                    jsonobj["alt"] = li1[0].Alt;
                }
                else
                {
                    jsonobj["url"] = "http://www.jobsite.example";
                    jsonobj["img"] = "/content/images/company_default_logo_big.jpg";
                    jsonobj["alt"] = "jobsite";
                }
                c1.JsonWrite(0, jsonobj);
            }
            //首页紧急职位
            if (c1.q("action") == "jinji")
            {
                #region 紧急职位
                // Lists urgent posts, most recently updated first, on page 1, with the count
                // parsed from default_urgentCount; a non-numeric setting makes int.Parse throw a
                // FormatException before any output is written.
                List<PostListItemWithCompanyDetails> li = Posts.List4ShowWithCompany(new PostSearchKey
                  {
                      ListType = PostListType.紧急职位,
                      OrderBy = PostListOrderbyType.职位最近更新时间降序
                  }, int.Parse(UI.default_urgentCount), 1);

                JsonData dts = new JsonData();
                foreach (PostListItemWithCompanyDetails item in li)
                {
                    JsonData dt = new JsonData();
                    dt["CompanyPname"] = item.CompanyPname;
                    dt["Logo"] = FileManage.ShowLogo(item.CompanyLogo, 1);
                    dt["pid"] = item.PostID;
                    dt["pname"] = item.PostName;
                    // The company name goes through StrEncode.DisplayString with 16 here, while
                    // the other branches pass 10 for their names.
                    dt["CName"] = StrEncode.DisplayString(item.CompanyName, 16);
                    dts.Add(dt);
                }
                c1.JsonWrite(0, dts);
                #endregion
            }
            //猜你喜欢
            if (c1.q("action") == "like")
            {
                #region 猜你喜欢
                // Picks three random postings: ORDER BY NEWID() gives each row a fresh GUID sort
                // key on every execution, so repeated calls return different jobs. The inner joins
                // drop any posting whose salary or source id has no matching row.
                DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 3 cb.pname, cb.qyname, qyimg, ii.zpzw, ii.id as iiid,s.Name as money, "
                + "ft.Name as fname, ii.overtime "
                + "from Company_Basemeans cb"
                + " join Invite_Info ii on (ii.qyname=cb.pname)"
                + " join SalaryType s on (s.ID=ii.SalaryTypeID)"
                + " join FromTree ft on (ft.id=ii.zpfromid)"
                + " order by NEWID() ");
                // With no rows nothing is written for this action, unlike the other branches,
                // which still call JsonWrite when their lists are empty.
                if (dt.Rows.Count > 0)
                {
                    JsonData dts = new JsonData();
                    foreach (DataRow dr in dt.Rows)
                    {
                        JsonData dt2 = new JsonData();
                        dt2["pname"] = dr["pname"].ToString();
                        dt2["qyname"] = dr["qyname"].ToString();
                        dt2["qyimg"] = dr["qyimg"].ToString();
                        dt2["zpzw"] = dr["zpzw"].ToString();
                        dt2["iiid"] = dr["iiid"].ToString();
                        dt2["money"] = dr["money"].ToString();
                        dt2["fname"] = dr["fname"].ToString();
                        dt2["pname"] = dr["pname"].ToString();
                        dt2["overtime"] = dr["overtime"].ToString();
                        dts.Add(dt2);
                    }
                    c1.JsonWrite(0, dts);
                }
                #endregion
            }
            //首页广告
            if (c1.q("action") == "ad")
            {
                #region 首页广告
                // Collects three ad slots (types 12, 13 and 14) into one object under the keys
                // ad1, ad2 and ad3.
                JsonData jsarray = new JsonData();

                List<FastAdItem4Show> li1 = FastAD.GetAds4Show(new FastAdSearchKey { AdTypeID = 12 });
                JsonData ad1 = new JsonData();
                foreach (FastAdItem4Show item in li1)
                {
                    JsonData li = new JsonData();
                    li["title"] = item.Title;
                    li["img"] = item.Img_URL;
                    li["url"] = item.Go_URL;
                    ad1.Add(li);
                }
                // A key is added only when its slot returned at least one ad, so if type 13 has no
                // ads the result holds just ad1 and ad3, and the client must treat each key as
                // optional.
                if (li1.Count > 0)
                {
                    jsarray["ad1"] = ad1;
                }

                List<FastAdItem4Show> li2 = FastAD.GetAds4Show(new FastAdSearchKey { AdTypeID = 13 });
                JsonData ad2 = new JsonData();
                foreach (FastAdItem4Show item in li2)
                {
                    JsonData li = new JsonData();
                    li["title"] = item.Title;
                    li["img"] = item.Img_URL;
                    li["url"] = item.Go_URL;
                    ad2.Add(li);
                }
                if (li2.Count > 0)
                {
                    jsarray["ad2"] = ad2;
                }

                List<FastAdItem4Show> li3 = FastAD.GetAds4Show(new FastAdSearchKey { AdTypeID = 14 });
                JsonData ad3 = new JsonData();
                foreach (FastAdItem4Show item in li3)
                {
                    JsonData li = new JsonData();
                    li["title"] = item.Title;
                    li["img"] = item.Img_URL;
                    li["url"] = item.Go_URL;
                    ad3.Add(li);
                }
                if (li3.Count > 0)
                {
                    jsarray["ad3"] = ad3;
                }
                c1.JsonWrite(0, jsarray);
                #endregion
            }
            //首页VIP图片幻灯
            if (c1.q("action") == "pic")
            {
                #region 首页VIP图片幻灯
                // default_qyvipCount is inserted into the SQL text as the TOP count. No ORDER BY
                // is given, so which IsPast=1 companies appear is left to the database.
                DataTable dtpic = DbHelper.ExecuteTable(CommandType.Text, "SELECT TOP " + UI.default_qyvipCount + " [id],[pname],[qyname],[qyimg]  FROM [Company_Basemeans]  where IsPast=1");
                JsonData pics = new JsonData();
                foreach (DataRow dr in dtpic.Rows)
                {
                    JsonData pic = new JsonData();
                    pic["id"] = dr["id"].ToString();
                    pic["pname"] = dr["pname"].ToString();
                    pic["qyimg"] = FileManage.ShowLogo(dr["qyimg"].ToString(), 1);
                    pic["qyname"] = StrEncode.DisplayString(dr["qyname"].ToString(), 10);
                    pics.Add(pic);
                }
                c1.JsonWrite(0, pics);
                #endregion
            }
            //红色焦点字
            if (c1.q("action") == "urgent")
            {
                #region 紧急职位
                // The urgency test compares ii.urgent with the integer value of
                // InviteInfoUrgent.紧急, so that enum number must match what invite_info stores.
                // Companies are matched to postings by name (pname to qyname), so a company
                // appears once per matching posting.
                DataTable dtpic = DbHelper.ExecuteTable(CommandType.Text, "SELECT TOP " + UI.default_urgentCount
                + " c.id,c.pname,c.qyname, ii.id as iiid, ii.zpzw "
                + " FROM [Company_Basemeans] c"
                + " join invite_info ii on (c.pname=ii.qyname)"
                + " where ii.urgent=" + ((int)InviteInfoUrgent.紧急).ToString() + " and IsPast=1");
                JsonData pics = new JsonData();
                foreach (DataRow dr in dtpic.Rows)
                {
                    JsonData pic = new JsonData();
                    pic["id"] = dr["id"].ToString();
                    pic["iiid"] = dr["iiid"].ToString();
                    pic["pname"] = dr["pname"].ToString();
                    pic["zpzw"] = dr["zpzw"].ToString();
                    pic["qyname"] = StrEncode.DisplayString(dr["qyname"].ToString(), 10);
                    pics.Add(pic);
                }
                c1.JsonWrite(0, pics);
                #endregion
            }
            //高薪职位推荐
            if (c1.q("action") == "height")
            {
                #region 高薪职位推荐
                // The row count is fixed at 24 here rather than read from settings, and the filter
                // is the literal ii.height=2.
                DataTable dtpic = DbHelper.ExecuteTable(CommandType.Text, "SELECT TOP " + "24"
                + " c.id,c.pname,c.qyname, ii.id as iiid, ii.zpzw "
                + " FROM [Company_Basemeans] c"
                + " join invite_info ii on (c.pname=ii.qyname) "
                + " where ii.height=2 and IsPast=1");
                JsonData pics = new JsonData();

                foreach (DataRow dr in dtpic.Rows)
                {

                    JsonData pic = new JsonData();
                    pic["id"] = dr["id"].ToString();
                    pic["iiid"] = dr["iiid"].ToString();
                    pic["pname"] = dr["pname"].ToString();
                    pic["zpzw"] = dr["zpzw"].ToString();
                    pic["qyname"] = StrEncode.DisplayString(dr["qyname"].ToString(), 10);
                    pics.Add(pic);
                }
                c1.JsonWrite(0, pics);
                #endregion
            }
            //首页最新职位
            if (c1.q("action") == "newJob")
            {
                #region 获取最新职位
                // Newest-updated posts, with the count parsed from default_qyCount; unlike the
                // jinji branch, no ListType filter is set.
                List<PostListItemWithCompanyDetails> li = Posts.List4ShowWithCompany(new PostSearchKey
                   {
                       OrderBy = PostListOrderbyType.职位最近更新时间降序
                   }, int.Parse(UI.default_qyCount), 1);

                JsonData dts = new JsonData();
                foreach (PostListItemWithCompanyDetails item in li)
                {
                    JsonData dt = new JsonData();
                    dt["CompanyPname"] = item.CompanyPname;

                    dt["pid"] = item.PostID;
                    dt["pname"] = item.PostName;
                    dt["CName"] = StrEncode.DisplayString(item.CompanyName, 10);

                    // Runs one extra query per post to fetch up to three postings of the same
                    // company, so a default_qyCount of 10 means 11 database calls per request. The
                    // ?? "" keeps the parameter value non-null when CompanyPname is null.
                    DataTable dt1 = DbHelper.ExecuteTable(CommandType.Text, "select top 3 id, zpzw from invite_info where qyname=@qyname", new SqlParameter("@qyname", item.CompanyPname ?? ""));
                    JsonData yys = new JsonData();
                    foreach (DataRow dr in dt1.Rows)
                    {
                        JsonData yy = new JsonData();
                        yy["zwid"] = dr["id"].ToString();
                        yy["zpzw"] = dr["zpzw"].ToString();
                        yy["CompanyPname"] = item.CompanyPname;
                        yys.Add(yy);
                    }
                    // The nested array goes under "zpzw", so each post carries its company's
                    // postings, and each of those repeats CompanyPname.
                    dt["zpzw"] = yys;
                    dts.Add(dt);
                }
                c1.JsonWrite(0, dts);
                #endregion
            }
            //首页资讯
            if (c1.q("action") == "news")
            {
                #region 资讯
                // Takes the eight newest articles of class pid 1 only, by descending id; the
                // newsList action below takes every other class.
                DataTable dtnews = DbHelper.ExecuteTable(CommandType.Text, "select top 8 ac.id, ac.title, c.Article_Class_Name, ac.Content from Article_Content ac join Article_Class c on (ac.pid=c.id) where ac.pid=1 order by ac.id desc");
                JsonData dts = new JsonData();
                foreach (DataRow dr in dtnews.Rows)
                {
                    JsonData dt = new JsonData();
                    dt["id"] = dr["id"].ToString();
                    dt["class"] = dr["Article_Class_Name"].ToString();
                    dt["title"] = ClassLibrary1.strClass.FormatLeft(dr["title"].ToString(), 11, 11);
                    dts.Add(dt);
                }
                c1.JsonWrite(0, dts);
                #endregion
            }
            //首页资讯2
            if (c1.q("action") == "newsList")
            {
                #region 资讯
                // default_newsCount is spliced into TOP and must be numeric; pid!=1 excludes the
                // class served by the news action.
                DataTable dtnews = DbHelper.ExecuteTable(CommandType.Text, "select top " + UI.default_newsCount + " ac.id, ac.title, c.Article_Class_Name, ac.Content from Article_Content ac join Article_Class c on (ac.pid=c.id) where ac.pid!=1 order by ac.id desc");
                JsonData dts = new JsonData();
                foreach (DataRow dr in dtnews.Rows)
                {
                    JsonData dt = new JsonData();
                    dt["id"] = dr["id"].ToString();
                    dt["class"] = dr["Article_Class_Name"].ToString();
                    dt["title"] = ClassLibrary1.strClass.FormatLeft(dr["title"].ToString(), 11, 11);
                    dts.Add(dt);
                }
                c1.JsonWrite(0, dts);
                #endregion
            }
            //首页简历
            if (c1.q("action") == "newsPerson")
            {
                #region 简历
                // The right join keeps every willjob row even when no Person_Basemeans row shares
                // its pname. In that case the person columns are NULL, and their DBNull values
                // become empty strings through ToString. The id sent to the client is w.id, the
                // willjob row's id, not the person's.
                DataTable dtnews = DbHelper.ExecuteTable(CommandType.Text, "select top 18 p.RealName, p.sex, p.Professional, p.workyears, p.Professional, p.Picture, w.id from [Person_Basemeans] p right join willjob w on (p.PName = w.pname) order by p.id desc");
                JsonData dts = new JsonData();
                foreach (DataRow dr in dtnews.Rows)
                {
                    JsonData dt = new JsonData();
                    dt["id"] = dr["id"].ToString();
                    dt["RealName"] = dr["RealName"].ToString();
                    dt["pic"] = dr["Picture"].ToString();
                    dt["pro"] = dr["Professional"].ToString();
                    dt["sex"] = dr["sex"].ToString();
                    // The Professional column is sent twice, under both pro and Professional.
                    dt["Professional"] = dr["Professional"].ToString();
                    dt["workyears"] = dr["workyears"].ToString();
                    dts.Add(dt);
                }
                c1.JsonWrite(0, dts);
                #endregion
            }
            //文字链接显示
            if (c1.q("action") == "link")
            {
                #region 文字链接显示
                // Uses the BrivaNor.DAL.Basic DbHelper rather than the one used above. Only
                // approved text links are returned, highest orderID first.
                DataTable dt = BrivaNor.DAL.Basic.DbHelper.ExecuteTable("select * from [FriendSite] where PageOk='已通过审核' and PageType='文字链接' order by [orderID] desc");
                JsonData all = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData js = new JsonData();
                    js["url"] = dr["PageUrl"].ToString();
                    js["name"] = dr["PageName"].ToString();
                    js["color"] = dr["color"].ToString();
                    all.Add(js);
                }
                c1.JsonWrite(0, all);
                #endregion
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler for every request, so the UI and c1
        /// fields are never shared between requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
