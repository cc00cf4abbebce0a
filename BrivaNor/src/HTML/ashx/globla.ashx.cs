/*
 * Answers a home-page request by comparing c1.q("action") against a fixed set of names and writing
 * the JSON block for the branch that matches. ProcessRequest is a run of independent if
 * statements. Each branch builds a LitJSON JsonData tree, from business-layer calls (ads, job and
 * trade trees, post lists, service links) or from raw SQL against hosts, articles and friend
 * sites, and passes it to c1.JsonWrite with 0 as the first argument. No data passes between
 * branches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BrivaNor.BLL.Config;
using BrivaNor.Code;
using System.Data;
using BrivaNor.BLL.CommonFunction.Str;
using LitJson;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.AD;
using BrivaNor.Model.AD;
using BrivaNor.BLL;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.Model.Company.Post.Enums;
using ClassLibrary1;

namespace BrivaNor.HTML.ashx
{
    /// <summary>
    /// ProcessRequest reads nothing from context directly except Url.Host, which only the ShowFz
    /// branch uses.
    /// </summary>
    public class globla : IHttpHandler
    {
        /// <summary>
        /// Only the globla branch reads this field, for its Phone value.
        /// </summary>
        UIConfig UI = new UIConfig();
        /// <summary>
        /// Supplies both the action value compared in every branch and the JsonWrite call that
        /// sends each result.
        /// </summary>
        Class1 c1 = new Class1();
        public void ProcessRequest(HttpContext context)
        {
			 // The content type is set before any branch runs, so a request that matches no name
			 // still gets it, and this method writes no body.
			 context.Response.ContentType = "text/plain";
         
        // These checks are separate if statements, not an else chain, so every comparison is
        // evaluated on each request.
        if (c1.q("action") == "globla")
        {
            JsonData jsAll = new JsonData();
            jsAll["Phone"] = UI.Phone;
            c1.JsonWrite(0, jsAll);
            
        }

        if (c1.q("action") == "topad")
        {
            JsonData jsAll = new JsonData();

            // Only ad2[0] is used, whatever number of ads the search returns.
            List<FastAdItem4Show> ad2 = FastAD.GetAds4Show(new FastAdSearchKey { AdTypeID = 17, ShowNum = 1 });

            if (ad2.Count > 0)
            {
                jsAll["url"] = ad2[0].Go_URL;
                // The stored Img_URL gets the /ad/fastad/ prefix here. The ad action below writes
                // Img_URL without it.
                jsAll["img"] = "/ad/fastad/" + ad2[0].Img_URL;
                jsAll["alt"] = ad2[0].Alt;

            }
            else
            {
                // With no ad of this type, the reply keeps the same three keys and fills them with
                // fixed defaults, so url, img and alt are always present.
                jsAll["url"] = "http://www.privaza.com";
                jsAll["img"] = "/content/images/company_default_logo_big.jpg";
                jsAll["alt"] = "privaza";
            }
            c1.JsonWrite(0, jsAll);

        }


        if (c1.q("action") == "ShowFz")
        {
            string DomainName = context.Request.Url.Host;
            // Only hosts with three or more dot-separated labels are trimmed. A host with one or
            // two labels is sent unchanged.
            if (DomainName.Split('.').Length > 2)
            {
                int post = DomainName.IndexOf('.') + 1;
                // Drops everything up to and including the first dot. For host a.b.c, IndexOf
                // gives 1, post is 2, postLength is 5 - 1 - 1 = 3, and Substring(2, 3) yields b.c.
                // A four-label host loses only its first label.
                int postLength = DomainName.Length - 1 - DomainName.IndexOf('.');
                DomainName = DomainName.Substring(post, postLength);
            }
            // Lists every Host row whose Host_isPast is 1, highest Host_order first. The same
            // trimmed domain is copied into every row's host key.
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select * from Host where Host_isPast=1 order by Host_order desc");
            JsonData js;
            js = new JsonData();
            foreach (DataRow dr in dt.Rows)
            {
                JsonData jsa = new JsonData();
                jsa["host_EnName"] = dr["Host_EnName"].ToString();
                jsa["host"] = DomainName;
                jsa["Host_CnName"] = dr["Host_CnName"].ToString();
                js.Add(jsa);
            }
            c1.JsonWrite(0, js);
        }


        //职位类别获取
        if (c1.q("action") == "zwlist")
        {
            // Builds a two-level tree: each row from GetListTop(13) becomes an item whose child
            // array holds the rows whose pid equals that item's id.
            JobTree jt = new JobTree();

            DataTable dt= jt.GetListTop(13).Tables[0];
            JsonData js;
            js = new JsonData();
            foreach (DataRow dr in dt.Rows)
            {
                JsonData jsa = new JsonData();
                jsa["id"] = dr["id"].ToString();
                jsa["name"] = dr["name"].ToString();
                
                // This runs one extra query per top-level row. Convert.ToInt64 makes the id
                // numeric before it is appended to the filter text, and throws if the id is DBNull
                // or not numeric.
                DataTable da = jt.GetList("pid=" + Convert.ToInt64(dr["id"])).Tables[0];
                JsonData fishs = new JsonData();
                foreach (DataRow e in da.Rows)
                {
                    JsonData fish = new JsonData();
                    // Child items use the keys cid and cname, unlike the id and name of their
                    // parent, so a client must read both shapes.
                    fish["cid"] = e["id"].ToString();
                    fish["cname"] = e["name"].ToString();
                    fishs.Add(fish);
                }
                jsa["child"] = fishs;
                js.Add(jsa);
            }
            c1.JsonWrite(0, js);
            
        }
        
        //行业
        if (c1.q("action") == "trade")
        {
            // Produces the same flat id/name list as hotsearch, taken from the rows of
            // GetListTop(13), with no child lookup.
            TradeTreeModel tree = new TradeTreeModel();
            DataSet ds = tree.GetListTop(13);
            JsonData js;
            js = new JsonData();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                JsonData jsa = new JsonData();
                jsa["id"] = dr["id"].ToString();
                jsa["name"] = dr["name"].ToString();
                js.Add(jsa);
            }
            c1.JsonWrite(0, js);
        }

        if (c1.q("action") == "hotsearch")
        {
            DataTable dt= JobTree.RandomGetList(10).Tables[0];
            JsonData js;
            js = new JsonData();
            foreach (DataRow dr in dt.Rows)
            {
                JsonData jsa = new JsonData();
                jsa["id"] = dr["id"].ToString();
                jsa["name"] = dr["name"].ToString();
                js.Add(jsa);
            }
            c1.JsonWrite(0, js);
        }

        //雇主公告
        if (c1.q("action") == "marquee")
        {

            // Takes the ten highest-id articles with pid 1, newest id first, and sends only id and
            // title.
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 10 id, title from Article_Content where pid=1 order by id desc");
            JsonData js;
            js = new JsonData();
            foreach (DataRow dr in dt.Rows)
            {
                JsonData jsa = new JsonData();
                jsa["id"] = dr["id"].ToString();
                jsa["title"] = dr["title"].ToString();
                js.Add(jsa);
            }
            c1.JsonWrite(0, js);
        }

        //紧急招聘
        if (c1.q("action") == "jinji")
        {
            // Uses the same call shape as height and newzp, differing only in ListType and the two
            // trailing numbers.
            List<PostListItemWithCompanyDetails> result = Posts.List4ShowWithCompany(new BrivaNor.Model.Company.Post.Model.PostSearchKey { ListType = BrivaNor.Model.Company.Post.Enums.PostListType.RecommendedPosts, OrderBy = PostListOrderbyType.RefreshTime_DESC }, 4, 1);

            JsonData js;
            js = new JsonData();
            foreach (BrivaNor.Model.Company.Post.Model.PostListItemWithCompanyDetails item in result)
            {
                JsonData jsa = new JsonData();
                jsa["CompanyPname"] = item.CompanyPname;
                // Logo holds the result of FileManage.ShowLogo for the stored logo, not the raw
                // stored value.
                jsa["Logo"] = FileManage.ShowLogo(item.CompanyLogo, 1);
                jsa["pid"] = item.PostID;
                jsa["pname"] = item.PostName;
                // The company name is passed to DisplayString with 16, where height and newzp pass
                // 10. This list sends no money key.
                jsa["CName"] = BrivaNor.BLL.CommonFunction.Str.StrEncode.DisplayString(item.CompanyName, 16);
                js.Add(jsa);
            }
            c1.JsonWrite(0, js);
        }


        if (c1.q("action") == "like")
        {
            // Returns three rows in a fresh random order on each call, since ORDER BY NEWID()
            // sorts by a new GUID per row. The inner joins drop any post that lacks a matching
            // company, salary type or FromTree row.
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 3 cb.pname, cb.qyname, qyimg, ii.zpzw, ii.id as iiid,s.Name as money, ft.Name as fname, ii.overtime from Company_Basemeans cb join Invite_Info ii on (ii.qyname=cb.pname) join SalaryType s on (s.ID=ii.SalaryTypeID) join FromTree ft on (ft.id=ii.zpfromid) order by NEWID() ");
            // Output is written only when rows exist; with zero rows this branch writes nothing.
            if (dt.Rows.Count > 0)
            {
                JsonData js;
                js = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData jsa = new JsonData();
                    jsa["pname"] = dr["pname"].ToString();
                    jsa["qyname"] = dr["qyname"].ToString();
                    jsa["qyimg"] = dr["qyimg"].ToString();
                    jsa["zpzw"] = dr["zpzw"].ToString();
                    jsa["iiid"] = dr["iiid"].ToString();
                    jsa["money"] = dr["money"].ToString();
                    jsa["fname"] = dr["fname"].ToString();
                    jsa["pname"] = dr["pname"].ToString();
                    jsa["overtime"] = dr["overtime"].ToString();
                    js.Add(jsa);
                }
                c1.JsonWrite(0, js);
            }
        }

        if (c1.q("action") == "ad")
        {
            JsonData jsall = new JsonData();

            // Three ad types fill the keys ad1, ad2 and ad3 of one object, each an array of title,
            // img and url. Unlike topad, no ShowNum is set here.
            List<FastAdItem4Show> ad1 = FastAD.GetAds4Show(new FastAdSearchKey { AdTypeID = 12 });
            JsonData jsa = new JsonData();
            foreach (FastAdItem4Show item in ad1)
            {
                JsonData js = new JsonData();
                js["title"] = item.Title;
                js["img"] = item.Img_URL;
                js["url"] = item.Go_URL;
                jsa.Add(js);
            }
            jsall["ad1"] = jsa;

            List<FastAdItem4Show> ad2 = FastAD.GetAds4Show(new FastAdSearchKey { AdTypeID = 13 });
            JsonData jsa2 = new JsonData();
            foreach (FastAdItem4Show item in ad2)
            {
                JsonData js = new JsonData();
                js["title"] = item.Title;
                js["img"] = item.Img_URL;
                js["url"] = item.Go_URL;
                jsa2.Add(js);
            }
            jsall["ad2"] = jsa2;

            List<FastAdItem4Show> ad3 = FastAD.GetAds4Show(new FastAdSearchKey { AdTypeID = 14 });
           JsonData jsa3 = new JsonData();
            foreach (FastAdItem4Show item in ad3)
            {
                JsonData js = new JsonData();
                js["title"] = item.Title;
                js["img"] = item.Img_URL;
                js["url"] = item.Go_URL;
                jsa3.Add(js);
            }
            jsall["ad3"] = jsa3;
            c1.JsonWrite(0, jsall);
            
        }


        if (c1.q("action") == "height")
        {
            // Builds the same shape as jinji, plus a money key and with 10 passed to
            // DisplayString.
            List<PostListItemWithCompanyDetails> result = Posts.List4ShowWithCompany(new BrivaNor.Model.Company.Post.Model.PostSearchKey { ListType = BrivaNor.Model.Company.Post.Enums.PostListType.HighSalaryPosts, OrderBy = PostListOrderbyType.RefreshTime_DESC }, 4, 1);

            JsonData js;
            js = new JsonData();
            foreach (BrivaNor.Model.Company.Post.Model.PostListItemWithCompanyDetails item in result)
            {
                JsonData jsa = new JsonData();
                jsa["CompanyPname"] = item.CompanyPname;
                jsa["Logo"] = FileManage.ShowLogo(item.CompanyLogo, 1);
                jsa["pid"] = item.PostID;
                jsa["pname"] = item.PostName;
                jsa["money"] = item.Money;
                jsa["CName"] = StrEncode.DisplayString(item.CompanyName, 10);
                js.Add(jsa);
            }
            c1.JsonWrite(0, js);
        }
        if (c1.q("action") == "newzp")
        {
            // No ListType is set, so only the refresh-time order decides which posts fill this
            // list.
            List<PostListItemWithCompanyDetails> result = Posts.List4ShowWithCompany(new BrivaNor.Model.Company.Post.Model.PostSearchKey { OrderBy = BrivaNor.Model.Company.Post.Enums.PostListOrderbyType.RefreshTime_DESC }, 21, 1);

            JsonData js = new JsonData();
            foreach (BrivaNor.Model.Company.Post.Model.PostListItemWithCompanyDetails item in result)
            {
                JsonData jsa = new JsonData();
                jsa["CompanyPname"] = item.CompanyPname;
                jsa["Logo"] = FileManage.ShowLogo(item.CompanyLogo, 1);
                jsa["pid"] = item.PostID;
                jsa["pname"] = item.PostName;
                jsa["money"] = item.Money;
                jsa["CName"] = StrEncode.DisplayString(item.CompanyName, 10);
                js.Add(jsa);
            }
            c1.JsonWrite(0, js);
        }


        if (c1.q("action") == "news")
        {
            JsonData js = new JsonData();
            // Takes four Article_Class rows, then runs one query per class for its ten highest-id
            // articles. Each class object carries id, class and a child array of id, class and
            // title.
            DataTable dt2 = DbHelper.ExecuteTable(CommandType.Text, "select top 4 * from Article_Class");
            foreach (DataRow dr2 in dt2.Rows)
            {
                JsonData js2 = new JsonData();
                js2["id"] = dr2["id"].ToString();
                js2["class"] = dr2["Article_Class_Name"].ToString();
                // Convert.ToInt64 on the class id means only a number is concatenated into the
                // SQL. A DBNull or non-numeric id throws before the query runs.
                DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 10 ac.id, ac.title, c.Article_Class_Name, ac.Content from Article_Content ac join Article_Class c on (ac.pid=c.id) where ac.pid=" + Convert.ToInt64(dr2["id"]) + " order by ac.id desc");
                JsonData js3 = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData jsa = new JsonData();
                    jsa["id"] = dr["id"].ToString();
                    jsa["class"] = dr["Article_Class_Name"].ToString();
                    jsa["title"] = dr["title"].ToString();
                    js3.Add(jsa);

                }
                js2["child"] = js3;
                js.Add(js2);
            }
            c1.JsonWrite(0, js);
        }

        if (c1.q("action") == "cnews")
        {
            JsonData js = new JsonData();
            // The NOT IN subquery excludes the ids of the first four rows the inner select
            // returns, and up to four of the remaining classes are taken.
            DataTable dt2 = DbHelper.ExecuteTable(CommandType.Text, "select top 4 * from Article_Class where id not in (select top 4 id from Article_Class)");
            foreach (DataRow dr2 in dt2.Rows)
            {
                JsonData js2 = new JsonData();
                js2["id"] = dr2["id"].ToString();
                js2["class"] = dr2["Article_Class_Name"].ToString();
                JsonData js0 = new JsonData();
                // The top key holds at most one article, the highest id in the class, together
                // with its shortened body in nr.
                DataTable dt0 = DbHelper.ExecuteTable(CommandType.Text, "select top 1 ac.id, ac.title, c.Article_Class_Name, ac.Content from Article_Content ac join Article_Class c on (ac.pid=c.id) where ac.pid=" + Convert.ToInt64(dr2["id"]) + " order by ac.id desc");
                foreach (DataRow dr in dt0.Rows)
                {
                        JsonData jsa = new JsonData();
                        jsa["id"] = dr["id"].ToString();
                        jsa["class"] = dr["Article_Class_Name"].ToString();
                        jsa["title"] = dr["title"].ToString();
                        // Content goes through FormatStr first, and that result goes to FormatLeft
                        // with 150 and 150 to produce nr.
                        jsa["nr"] =  ClassLibrary1.strClass.FormatLeft(StrEncode.FormatStr(dr["Content"].ToString()), 150, 150);
                        js0.Add(jsa);
                }
                js2["top"] = js0;

                JsonData js3 = new JsonData();
                // Selects up to four highest-id articles in the same order, so the article under
                // top is also the first entry of child.
                DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 4 ac.id, ac.title, c.Article_Class_Name from Article_Content ac join Article_Class c on (ac.pid=c.id) where ac.pid=" + Convert.ToInt64(dr2["id"]) + " order by ac.id desc");
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData jsa = new JsonData();
                    jsa["id"] = dr["id"].ToString();
                    jsa["class"] = dr["Article_Class_Name"].ToString();
                    jsa["title"] = dr["title"].ToString();

                    js3.Add(jsa);
                   

                }

                js2["child"] = js3;
                js.Add(js2);

            }
            c1.JsonWrite(0, js);
        }
        

            //01上部服务鼠标划上去出现调用数据
            if (c1.q("action") == "service")
        {
            // Each row of the indexservice list becomes a url and title pair, in the order GetList
            // returns them.
            indexservice er = new indexservice();
            DataTable dt = er.GetList("").Tables[0];
            JsonData js;
            js = new JsonData();
            foreach (DataRow dr in dt.Rows)
            {
                JsonData jsa = new JsonData();
                jsa["url"] = dr["url"].ToString();
                jsa["title"] = dr["title"].ToString();
                js.Add(jsa);
            }
            c1.JsonWrite(0, js);
        }
        //友情链接
            if (c1.q("action") == "link")
        {
            // Returns only FriendSite rows whose PageOk and PageType equal the two fixed text
            // values, highest orderID first. This overload takes the SQL text alone, without a
            // CommandType.
            DataTable dt = BrivaNor.DAL.Basic.DbHelper.ExecuteTable("select * from [FriendSite] where PageOk='已通过审核' and PageType='文字链接' order by [orderID] desc");
            JsonData js;
            js = new JsonData();
            foreach (DataRow dr in dt.Rows)
            {
                JsonData jsa = new JsonData();
                jsa["url"] = dr["PageUrl"].ToString();
                jsa["name"] = dr["PageName"].ToString();
                // A DBNull color becomes an empty string through ToString, so the key is always
                // present.
                jsa["color"] = dr["color"].ToString();
                js.Add(jsa);
            }
            c1.JsonWrite(0, js);
        }
        }

        public bool IsReusable
        {
            get
            {
                // Returning false tells ASP.NET not to reuse this instance, so the UI and c1
                // fields are never shared between requests.
                return false;
            }
        }
    }
}
