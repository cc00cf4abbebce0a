/*
 * Serves the data that front pages load in pieces, picking one block by comparing the value c1.q
 * returns for "action" against a set of literals. Each block queries the database, the ad classes
 * or the post classes, copies selected columns into LitJson JsonData objects and passes the result
 * to c1.JsonWrite with 0. The blocks are separate if statements that share only the UI config and
 * the c1 instance. An action string can equal at most one literal, so at most one block runs per
 * request as long as c1.q returns the same value on every call. An action that matches no literal
 * leads to no JsonWrite call from this handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using BrivaNor.Model;
using BrivaNor.BLL;
using BrivaNor.BLL.AD;
using BrivaNor.Model.AD;
using BrivaNor.BLL.Config;
using System.Data;
using LitJson;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.JobPostPackage;
using BrivaNor.BLL.MyJobPackage;

namespace BrivaNor.HTML.ashx
{
    /// <summary>
    /// HTTP handler whose behaviour depends entirely on the "action" value. Because IsReusable
    /// returns false, ASP.NET builds a new instance for each request, so the two fields below are
    /// never shared between requests.
    /// </summary>
    public class globla : IHttpHandler
    {
        /// <summary>
        /// Source of configured values read by several blocks: Phone, default_newsCount,
        /// default_urgentCount, default_qyvipCount and default_qyCount.
        /// </summary>
        UIConfig UI = new UIConfig();
        Class1 c1 = new Class1();
        /// <summary>
        /// Runs the matching block top to bottom; nothing returns early, so any code added after a
        /// block still executes once that block finishes.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // The content type is plain text even though every block produces JSON, so clients
            // must parse the body themselves.
            context.Response.ContentType = "text/plain";
            if (c1.q("action") == "globla")
            {
                JsonData json = new JsonData();
                json["Phone"] = UI.Phone;
                c1.JsonWrite(0, json);

            }

            //站内各推广信息
            if (c1.q("action") == "topad")
            {
                JsonData json = new JsonData();
                // Asks for a single ad of type 17. When the returned list is empty, the else
                // branch supplies a fixed link, image and alt text so the client always receives
                // the same three keys.
                List<FastAdItem4Show> item = FastAD.GetAds4Show(new FastAdSearchKey { AdTypeID = 17, ShowNum = 1 });
                if (item.Count > 0)
                {
                    json["url"] = item[0].Go_URL;
                    // Only this block prefixes the stored image name with the ad folder; the "ad"
                    // block below passes Img_URL through unchanged.
                    json["img"] = "/ad/fastad/" + item[0].Img_URL;
                    json["alt"] = item[0].Alt;
                }
                else {
                    json["url"] = "http://www.privaza.com";
                    json["img"] = "/content/images/company_default_logo_big.jpg";
                    json["alt"] = "privaza";
                }
                c1.JsonWrite(0, json);
            }

            

            if (c1.q("action") == "ShowFz")
            {

                string host = context.Request.Url.Host;
                // Strips the first label only when the host has three or more labels. For example,
                // "aa.bb.cc" has length 8 and its first dot is at 2, so lengthA is 3, lengthB is
                // 8-1-2=5, and Substring(3,5) gives "bb.cc". A two-label host is left as it is.
                if (host.Split('.').Length > 2)
                {
                    int lengthA = host.IndexOf(".") + 1;
                    int lengthB = host.Length - 1 - host.IndexOf(".");
                    host = host.Substring(lengthA, lengthB);
                }

                // Lists only rows with Host_isPast=1, highest Host_order first. Every item carries
                // the same trimmed request host next to that row's names.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select * from Host where Host_isPast=1 order by Host_order desc");
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    item["host_EnName"] = dr["Host_EnName"].ToString();
                    item["host"] = host;
                    item["Host_CnName"] = dr["Host_CnName"].ToString();

                    json.Add(item);
                }
                c1.JsonWrite(0, json);
            }

            //取得热门职位（招聘首页，左侧TAB导航菜单）
            if (c1.q("action") == "zwlist")
            {
                BrivaNor.Code.JobTree jt = new BrivaNor.Code.JobTree();
                // Takes the first table of the 13 top-level job entries. For each entry, a second
                // query fetches its children by pid, so one request makes 1+N queries.
                DataTable dt = jt.GetListTop(13).Tables[0];

                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    item["id"] = dr["id"].ToString();
                    item["name"] = dr["name"].ToString();
                    // The parent id is concatenated into the filter text, and the ordering clause
                    // travels inside the same string, so GetList must accept a where-plus-order
                    // fragment.
                    DataTable childs = jt.GetList("pid=" + dr["id"] + " order by OrderID desc, id asc ").Tables[0];
                    JsonData jsonChild = new JsonData();
                    foreach (DataRow drchild in childs.Rows)
                    {
                        JsonData item1 = new JsonData();
                        item1["cid"] = drchild["id"].ToString();
                        item1["cname"] = drchild["name"].ToString();
                        jsonChild.Add(item1);
                    }
                    // The "child" key is set only when the serialized child list is longer than
                    // one character. Any parent with at least one child row produces "[{...}]" and
                    // passes this test.
                    if (jsonChild.ToJson().Length > 1)
                    {
                        item["child"] = jsonChild;
                    }
                    json.Add(item);

                }
                c1.JsonWrite(0, json);
            }
           //行业
            if (c1.q("action") == "trade")
            {
                BrivaNor.Code.TradeTreeModel jt = new BrivaNor.Code.TradeTreeModel();
                // Same top-13 call as the job tree, but only id and name are copied, with no child
                // lookup.
                DataSet ds = jt.GetListTop(13);

                JsonData json = new JsonData();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    JsonData item = new JsonData();
                    item["id"] = dr["id"].ToString();
                    item["name"] = dr["name"].ToString();

                    json.Add(item);

                }
                c1.JsonWrite(0, json);
            }
            //取得热门搜索职位
            if (c1.q("action") == "hotsearch")
            {
                // The ten rows come from JobTree.RandomGetList, so the set can change between
                // calls.
                DataTable dt = BrivaNor.Code.JobTree.RandomGetList(10).Tables[0];
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    item["id"] = dr["id"].ToString();
                    item["name"] = dr["name"].ToString();
                    json.Add(item);
                }
                c1.JsonWrite(0, json);
            }



            //新闻滚动及详细新闻
            if (c1.q("action") == "marquee")
            {
                // The row count comes from UI.default_newsCount and is placed straight into the
                // SQL text. The query returns the newest articles in category pid=1 by descending
                // id.
                DataTable dt = Code.DbHelper.ExecuteTable(CommandType.Text, "select top " + UI.default_newsCount + " id, title from Article_Content where pid=1 order by id desc");
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    item["id"] = dr["id"].ToString();
                    item["title"] = dr["title"].ToString();
                    json.Add(item);
                }
                c1.JsonWrite(0, json);

            }

            //紧急职位（招聘首页，左侧紧急招聘）
            if (c1.q("action") == "jinji")
            {
                // Joins posts to salary type, job category and company. It keeps posts with an
                // uptime, an approved company (isPast=1) and Urgent=2, and links post to company
                // by matching a.qyname with d.pname. As a result, CompanyPname is the post's
                // qyname, while CompanyName is the company's qyname.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top " + UI.default_urgentCount
                    + " a.id as PostID,a.zpzw as PostName, s.Name as Money, d.qyname as CompanyName,a.qyname as CompanyPname,d.qyimg as CompanyLogo from invite_info a join FromTree b on a.zpfromid = b.id join SalaryType s on a.SalaryTypeID = s.id  join Company_Basemeans d on a.qyname = d.pname  where  a.uptime is not null and d.isPast = 1 and a.Urgent = 2"
                    );
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    item["CompanyPname"] = dr["CompanyPname"].ToString();
                    // The logo column is passed to FileManage.ShowLogo with 1 rather than returned
                    // raw, and the company name goes through DisplayString with a limit of 16 (10
                    // in the VIP and newest-post blocks).
                    item["Logo"] = BrivaNor.BLL.Company.FileManage.ShowLogo(dr["CompanyLogo"], 1);
                    item["pid"] = dr["PostID"].ToString();
                    item["pname"] = dr["PostName"].ToString();
                    item["CName"] = BrivaNor.BLL.CommonFunction.Str.StrEncode.DisplayString(dr["CompanyName"], 16);
                    item["money"] = dr["Money"].ToString();
                    json.Add(item);
                }
                c1.JsonWrite(0, json);
            }

            //企业精彩职位
            if (c1.q("action") == "like")
            {
                // ORDER BY NEWID() gives SQL Server a random order, so three random post/company
                // pairs come back on each call.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 3 cb.pname, cb.qyname, qyimg, ii.zpzw, ii.id as iiid,s.Name as money, ft.Name as fname, ii.overtime from Company_Basemeans cb join Invite_Info ii on (ii.qyname=cb.pname) join SalaryType s on (s.ID=ii.SalaryTypeID) join FromTree ft on (ft.id=ii.zpfromid) order by NEWID() ");
                // With no rows, nothing is passed to JsonWrite for this action.
                if (dt.Rows.Count > 0)
                {
                    JsonData json = new JsonData();
                    foreach (DataRow dr in dt.Rows)
                    {
                        JsonData item = new JsonData();
                        item["pname"] = dr["pname"].ToString();
                        item["qyname"] = dr["qyname"].ToString();
                        item["qyimg"] = dr["qyimg"].ToString();
                        item["zpzw"] = dr["zpzw"].ToString();
                        item["iiid"] = dr["iiid"].ToString();
                        item["money"] = dr["money"].ToString();
                        item["fname"] = dr["fname"].ToString();
                        item["pname"] = dr["pname"].ToString();
                        item["overtime"] = dr["overtime"].ToString();
                        json.Add(item);
                    }
                    c1.JsonWrite(0, json);
                }
            }

            if (c1.q("action") == "ad")
            {
                JsonData json = new JsonData();
                // Ad types 12, 13 and 14 fill the keys ad1, ad2 and ad3 in that order. Each key is
                // set only when its serialized list text is non-empty.
                List<FastAdItem4Show> ad1 = FastAD.GetAds4Show(new FastAdSearchKey { AdTypeID = 12 });
                JsonData ad12 = new JsonData();
                foreach (var item in ad1)
                {
                    JsonData js = new JsonData();
                    js["title"] = item.Title;
                    js["img"] = item.Img_URL;
                    js["url"] = item.Go_URL;
                    ad12.Add(js);
                }
                if (ad12.ToJson().Length > 0)
                {
                    json["ad1"] = ad12;
                }


                List<FastAdItem4Show> ad2 = FastAD.GetAds4Show(new FastAdSearchKey { AdTypeID = 13 });
                JsonData ad22 = new JsonData();
                foreach (var item in ad2)
                {
                    JsonData js = new JsonData();
                    js["title"] = item.Title;
                    js["img"] = item.Img_URL;
                    js["url"] = item.Go_URL;
                    ad22.Add(js);
                }
                if (ad22.ToJson().Length > 0)
                {
                    json["ad2"] = ad22;
                }


                List<FastAdItem4Show> ad3 = FastAD.GetAds4Show(new FastAdSearchKey { AdTypeID = 14 });
                JsonData ad32 = new JsonData();
                foreach (var item in ad3)
                {
                    JsonData js = new JsonData();
                    js["title"] = item.Title;
                    js["img"] = item.Img_URL;
                    js["url"] = item.Go_URL;
                    ad32.Add(js);
                }
                if (ad32.ToJson().Length > 0)
                {
                    json["ad3"] = ad32;
                }






                c1.JsonWrite(0, json);
            }


            if (c1.q("action") == "height")
            {
                // Requests VIP posts, most recent first. The count is parsed from
                // UI.default_qyvipCount, and int.Parse throws a FormatException if that setting is
                // not an integer. The third argument is 1.
                List<BrivaNor.Model.Company.Post.Model.PostListItemWithCompanyDetails> items = BrivaNor.BLL.Company.Posts.List4ShowWithCompany(new BrivaNor.Model.Company.Post.Model.PostSearchKey { ListType= BrivaNor.Model.Company.Post.Enums.PostListType.Vip,OrderBy= BrivaNor.Model.Company.Post.Enums.PostListOrderbyType.ByRecently }, int.Parse(UI.default_qyvipCount), 1);
                JsonData json = new JsonData();
                foreach (var dr in items)
                {
                    JsonData item = new JsonData();
                    item["CompanyPname"] = dr.CompanyPname;
                    item["Logo"] = BrivaNor.BLL.Company.FileManage.ShowLogo(dr.CompanyLogo, 1);
                    // The post fields are assigned as typed values from the model, unlike the
                    // DataRow blocks, which convert every column with ToString.
                    item["pid"] = dr.PostID;
                    item["pname"] = dr.PostName;
                    item["money"] = dr.Money;
                    item["CName"] = BrivaNor.BLL.CommonFunction.Str.StrEncode.DisplayString(dr.CompanyName, 10);

                    json.Add(item);
                }
                c1.JsonWrite(0, json);
            }
            if (c1.q("action") == "newzp")
            {
                // Same as the VIP block but with no ListType filter and a count parsed from
                // UI.default_qyCount.
                List<BrivaNor.Model.Company.Post.Model.PostListItemWithCompanyDetails> items = BrivaNor.BLL.Company.Posts.List4ShowWithCompany(new BrivaNor.Model.Company.Post.Model.PostSearchKey {  OrderBy = BrivaNor.Model.Company.Post.Enums.PostListOrderbyType.ByRecently }, int.Parse(UI.default_qyCount), 1);
                JsonData json = new JsonData();
                foreach (var dr in items)
                {
                    JsonData item = new JsonData();
                    item["CompanyPname"] = dr.CompanyPname;
                    item["Logo"] = BrivaNor.BLL.Company.FileManage.ShowLogo(dr.CompanyLogo, 1);
                    item["pid"] = dr.PostID;
                    item["pname"] = dr.PostName;
                    item["money"] = dr.Money;
                    item["CName"] = BrivaNor.BLL.CommonFunction.Str.StrEncode.DisplayString(dr.CompanyName, 10);
                    json.Add(item);
                }
                c1.JsonWrite(0, json);
            }
            if (c1.q("action") == "news")
            {

                JsonData json = new JsonData();

                // Takes four Article_Class rows in whatever order the query returns them, since
                // there is no ORDER BY. For each row it loads up to ten of that category's newest
                // articles, which means up to five queries per request.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 4 * from Article_Class");
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    item["id"] = dr["id"].ToString();
                    item["class"] = dr["Article_Class_Name"].ToString();
                    // The Content column is selected but not copied into the output; only id,
                    // class name and title are used.
                    DataTable childs = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 10 ac.id, ac.title, c.Article_Class_Name, ac.Content from Article_Content ac join Article_Class c on (ac.pid=c.id) where ac.pid=" + dr["id"] + " order by ac.id desc");
                    JsonData jsonChild = new JsonData();
                    foreach (DataRow drchild in childs.Rows)
                    {
                        JsonData item1 = new JsonData();
                        item1["id"] = drchild["id"].ToString();
                        item1["class"] = drchild["Article_Class_Name"].ToString();
                        item1["title"] = drchild["title"].ToString();

                        jsonChild.Add(item1);
                    }
                    if (jsonChild.ToJson().Length > 1)
                    {
                        item["child"] = jsonChild;
                    }

                    json.Add(item);
                }
                c1.JsonWrite(0, json);
            }

            //职场要闻

            if (c1.q("action") == "cnews")
            {

                JsonData json = new JsonData();

                // Selects four categories whose ids are not among the first four returned by the
                // inner query. This is intended to complement the four categories that "news"
                // takes, although neither query is ordered.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 4 * from Article_Class where id not in (select top 4 id from Article_Class)");
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    item["id"] = dr["id"].ToString();
                    item["class"] = dr["Article_Class_Name"].ToString();
                    // For each category, the newest article becomes "top" with an "nr" excerpt. A
                    // second query then fetches up to four newest titles as "child", so the top
                    // article also appears again in the child list.
                    DataTable topchild = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 1 ac.id, ac.title, c.Article_Class_Name, ac.Content from Article_Content ac join Article_Class c on (ac.pid=c.id) where ac.pid=" + dr["id"] + " order by ac.id desc");
                    JsonData jsontopchild = new JsonData();
                    foreach (DataRow drchild in topchild.Rows)
                    {
                        JsonData item1 = new JsonData();
                        item1["id"] = drchild["id"].ToString();
                        item1["class"] = drchild["Article_Class_Name"].ToString();
                        item1["title"] = drchild["title"].ToString();
                        // The raw Content text is passed through strClass.FormatStr and then
                        // strClass.FormatLeft with 150 and 150 before being stored as "nr".
                        item1["nr"] = ClassLibrary1.strClass.FormatLeft(ClassLibrary1.strClass.FormatStr(drchild["Content"].ToString()), 150, 150);
                        jsontopchild.Add(item1);
                    }
                    if (jsontopchild.ToJson().Length > 1)
                    {
                        item["top"] = jsontopchild;
                    }


                    DataTable childs = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 4 ac.id, ac.title, c.Article_Class_Name from Article_Content ac join Article_Class c on (ac.pid=c.id) where ac.pid=" + dr["id"] + " order by ac.id desc");
                    JsonData jsonChild = new JsonData();
                    foreach (DataRow drchild in childs.Rows)
                    {
                        JsonData item1 = new JsonData();
                        item1["id"] = drchild["id"].ToString();
                        item1["class"] = drchild["Article_Class_Name"].ToString();
                        item1["title"] = drchild["title"].ToString();

                        jsonChild.Add(item1);
                    }
                    if (jsonChild.ToJson().Length > 1)
                    {
                        item["child"] = jsonChild;
                    }

                    json.Add(item);
                }
                c1.JsonWrite(0, json);
            }




            //新服务栏
            if (c1.q("action") == "service")
            {

                BrivaNor.Code.indexservice s = new BrivaNor.Code.indexservice();
                // Calls GetList with an empty string and takes its first table. Only the url and
                // title columns are copied.
                DataTable dt = s.GetList("").Tables[0];
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    item["url"] = dr["url"].ToString();
                    item["title"] = dr["title"].ToString();

                    json.Add(item);

                }
                c1.JsonWrite(0, json);
            }

            if (c1.q("action") == "link")
            {
                // Uses the DbHelper under DAL.Basic, which takes only the SQL text. The query
                // keeps friend sites whose review status and page type equal the two literal
                // values, ordered by orderID descending.
                DataTable dt = DAL.Basic.DbHelper.ExecuteTable("select * from [FriendSite] where PageOk='已通过审核' and PageType='文字链接' order by [orderID] desc");
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    item["url"] = dr["PageUrl"].ToString();
                    item["name"] = dr["PageName"].ToString();
                    item["color"] = dr["color"].ToString();
                    json.Add(item);
                }
                c1.JsonWrite(0, json);
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler for every request, which keeps the
        /// per-instance UI and c1 fields from being shared across requests.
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
