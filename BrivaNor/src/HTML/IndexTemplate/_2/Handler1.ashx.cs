/*
 * Serves a second home page template with the same action-switch pattern. Each if compares
 * c1.q("action") with one name, builds a LitJSON value from ads, business-layer post lists or
 * direct SQL, and passes it to c1.JsonWrite with 0. Compared with the other template, it adds a
 * single top ad with fixed defaults, random picks, urgent and height lists, and a new-job list
 * whose items each carry a nested array from a second query. It also splits news by article pid.
 * Posts and companies are linked throughout by an invite_info qyname equal to the company pname.
 * An action that matches nothing, or like with no rows, writes no body.
 */
using BrivaNor.BLL.Config;
using System.Data;
using System.Linq;
using System.Web;
using System.Collections.Generic;
namespace BrivaNor.HTML.IndexTemplate._2
{
    /// <summary>
    /// Handler1 的摘要说明
    /// </summary>
    public class Handler1 : IHttpHandler
    {
        private UIConfig UI = new UIConfig();
        private Class1 c1 = new Class1();
        
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            // Exact, case-sensitive comparison. Every if below is still evaluated after one
            // matches.
            if (c1.q("action") == "globla")
            {
                var jd = new LitJson.JsonData();
                jd["Phone"] = UI.Phone;

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "topad")
            {
                var jd = new LitJson.JsonData();
                // Requests ads of type 17 with ShowNum 1. Only the first item is read, even if
                // more come back.
                var top = BrivaNor.BLL.AD.FastAD.GetAds4Show(new BrivaNor.Model.AD.FastAdSearchKey()
                {
                    AdTypeID = 17,
                    ShowNum = 1
                });

                // With no ad the reply still has url, img and alt, filled from fixed defaults, so
                // the template always receives all three keys.
                if (top.Count > 0)
                {
                    jd["url"] = top[0].Go_URL;
                    // Unlike the ad action, Img_URL here gets a folder prefix, e.g. top.jpg
                    // becomes /ad/fastad/top.jpg.
                    jd["img"] = "/ad/fastad/" + top[0].Img_URL;
                    jd["alt"] = top[0].Alt;


                }
                else
                {
                    jd["url"] = "http://www.jobsite.example";
                    jd["img"] = "/content/images/company_default_logo_big.jpg";
                    jd["alt"] = "jobsite";
                }

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "jinji")
            {
                // Requests posts of list type 紧急, ordered by 更新时间. The 4 and 1 are passed to
                // List4ShowWithCompany as given.
                List<BrivaNor.Model.Company.Post.Model.PostListItemWithCompanyDetails> l = BrivaNor.BLL.Company.Posts.List4ShowWithCompany(new BrivaNor.Model.Company.Post.Model.PostSearchKey()
                {
                    ListType = BrivaNor.Model.Company.Post.Enums.PostListType.紧急,
                    OrderBy = BrivaNor.Model.Company.Post.Enums.PostListOrderbyType.更新时间
                }, 4, 1);

                 var jd = new LitJson.JsonData();

                foreach (BrivaNor.Model.Company.Post.Model.PostListItemWithCompanyDetails item in l)
                {
                    var pjd = new LitJson.JsonData();

                    pjd["CompanyPname"] = item.CompanyPname;
                    // The logo goes through ShowLogo with 1 and the company name through
                    // DisplayString with 16, which differs from the 10 used in the other branches
                    // here.
                    pjd["Logo"] = BrivaNor.BLL.Company.FileManage.ShowLogo(item.CompanyLogo, 1);
                    pjd["pid"] = item.PostID;
                    pjd["pname"] = item.PostName;
                     pjd["CName"] = BrivaNor.BLL.CommonFunction.Str.StrEncode.DisplayString(item.CompanyName, 16);

                    jd.Add(pjd);
                }

                c1.JsonWrite(0, jd);

            }

            if (c1.q("action") == "like")
            {
                // ORDER BY NEWID() gives a new random order on every call, so each request can
                // return a different 3 posts with their company, salary and region names.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 3 cb.pname, cb.qyname, qyimg, ii.zpzw, ii.id as iiid,s.Name as money, ft.Name as fname, ii.overtime from Company_Basemeans cb join Invite_Info ii on (ii.qyname=cb.pname) join SalaryType s on (s.ID=ii.SalaryTypeID) join FromTree ft on (ft.id=ii.zpfromid) order by NEWID() ", null);
                // When the query returns no rows, nothing is written, so the caller gets an empty
                // body rather than an empty array.
                if (dt.Rows.Count > 0) {
                    var jd = new LitJson.JsonData();
                    foreach (System.Data.DataRow item in dt.Rows) {
                        var pjd = new LitJson.JsonData();
                        pjd["pname"] = item["pname"].ToString();
                        pjd["qyname"] = item["qyname"].ToString();
                        // qyimg is the raw column here, not a ShowLogo result.
                        pjd["qyimg"] = item["qyimg"].ToString();
                        pjd["zpzw"] = item["zpzw"].ToString();
                        pjd["iiid"] = item["iiid"].ToString();
                        pjd["money"] = item["money"].ToString();
                        pjd["fname"] = item["fname"].ToString();
                        pjd["pname"] = item["pname"].ToString();
                        pjd["overtime"] = item["overtime"].ToString();
                        

                        jd.Add(pjd);

                    }

                    c1.JsonWrite(0, jd);
                }
            }

            if (c1.q("action") == "ad")
            {
                // Builds the same three-type ad object as the other template: keys ad1, ad2 and
                // ad3 for types 12, 13 and 14, each present only when that type has at least one
                // ad.
                var jd = new LitJson.JsonData();



                #region ad1

                var ad1 = BrivaNor.BLL.AD.FastAD.GetAds4Show(new BrivaNor.Model.AD.FastAdSearchKey()
                {
                    AdTypeID = 12,
                    ShowNum = null
                });

                var ad1JD = new LitJson.JsonData();
                foreach (var item in ad1)
                {

                    var pjd = new LitJson.JsonData();

                    pjd["title"] = item.Title;
                    pjd["img"] = item.Img_URL;
                    pjd["url"] = item.Go_URL;

                    ad1JD.Add(pjd);
                }

                // For example, if type 12 has no ads, the reply lacks ad1 entirely rather than
                // holding an empty array.
                if (ad1.Count > 0)
                {
                    jd["ad1"] = ad1JD;
                }

                #endregion

                #region ad2

                var ad2 = BrivaNor.BLL.AD.FastAD.GetAds4Show(new BrivaNor.Model.AD.FastAdSearchKey()
                {
                    AdTypeID = 13,
                    ShowNum = null
                });

                var ad2JD = new LitJson.JsonData();

                foreach (var item in ad2)
                {

                    var pjd = new LitJson.JsonData();

                    pjd["title"] = item.Title;
                    pjd["img"] = item.Img_URL;
                    pjd["url"] = item.Go_URL;

                    ad2JD.Add(pjd);
                }

                if (ad2.Count > 0)
                {
                    jd["ad2"] = ad2JD;
                }

                #endregion

                #region ad3

                var ad3 = BrivaNor.BLL.AD.FastAD.GetAds4Show(new BrivaNor.Model.AD.FastAdSearchKey()
                {
                    AdTypeID = 14,
                    ShowNum = null
                });

                var ad3JD = new LitJson.JsonData();

                foreach (var item in ad3)
                {

                    var pjd = new LitJson.JsonData();

                    pjd["title"] = item.Title;
                    pjd["img"] = item.Img_URL;
                    pjd["url"] = item.Go_URL;

                    ad3JD.Add(pjd);
                }

                if (ad3.Count > 0)
                {
                    jd["ad3"] = ad3JD;
                }

                #endregion

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "pic")
            {
                // Returns up to 24 companies with IsPast=1, with no ORDER BY. The logo and name
                // are shaped the same way as in the other template.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "SELECT TOP 24 [id],[pname],[qyname],[qyimg]  FROM [Company_Basemeans]  where IsPast=1", null);

                var jd = new LitJson.JsonData();

                foreach (DataRow dr in dt.Rows)
                {
                    var pjd = new LitJson.JsonData();
                    pjd["id"] = dr["id"].ToString();
                    pjd["pname"] = dr["pname"].ToString();
                    pjd["qyimg"] = BrivaNor.BLL.Company.FileManage.ShowLogo(dr["qyimg"].ToString(), 1);
                    pjd["qyname"] = BrivaNor.BLL.CommonFunction.Str.StrEncode.DisplayString(dr["qyname"].ToString(), 10);

                    jd.Add(pjd);
                }

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "urgent")
            {
                // Returns up to 24 posts with urgent = 2 from companies with IsPast = 1, with no
                // ORDER BY. Each row carries both the company id and the post id, sent as id and
                // iiid.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "SELECT TOP 24 c.id,c.pname,c.qyname, ii.id as iiid, ii.zpzw  FROM [Company_Basemeans] c join invite_info ii on (c.pname=ii.qyname)  where ii.urgent=" + 2 + " and IsPast=1", null);

                var jd = new LitJson.JsonData();

                foreach (DataRow dr in dt.Rows)
                {
                    var pjd = new LitJson.JsonData();
                    pjd["id"] = dr["id"].ToString();
                    pjd["iiid"] = dr["iiid"].ToString();
                    pjd["pname"] = dr["pname"].ToString();
                    pjd["zpzw"] = dr["zpzw"].ToString();
                    pjd["qyname"] = BrivaNor.BLL.CommonFunction.Str.StrEncode.DisplayString(dr["qyname"].ToString(), 10);

                    jd.Add(pjd);
                }

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "height")
            {
                // Same as urgent, except the filter is height = 2 instead of urgent = 2.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "SELECT TOP 24 c.id,c.pname,c.qyname, ii.id as iiid, ii.zpzw  FROM [Company_Basemeans] c join invite_info ii on (c.pname=ii.qyname)  where ii.height=2 and IsPast=1", null);

                var jd = new LitJson.JsonData();

                foreach (DataRow dr in dt.Rows)
                {
                    var pjd = new LitJson.JsonData();
                    pjd["id"] = dr["id"].ToString();
                    pjd["iiid"] = dr["iiid"].ToString();
                    pjd["pname"] = dr["pname"].ToString();
                    pjd["zpzw"] = dr["zpzw"].ToString();
                    pjd["qyname"] = BrivaNor.BLL.CommonFunction.Str.StrEncode.DisplayString(dr["qyname"].ToString(), 10);

                    jd.Add(pjd);
                }

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "newJob")
            {
                // No ListType is set, only the 更新时间 order. The 41 and 1 are passed to
                // List4ShowWithCompany as given.
                List<BrivaNor.Model.Company.Post.Model.PostListItemWithCompanyDetails> l = BrivaNor.BLL.Company.Posts.List4ShowWithCompany(new BrivaNor.Model.Company.Post.Model.PostSearchKey()
                {
                    OrderBy = BrivaNor.Model.Company.Post.Enums.PostListOrderbyType.更新时间
                }, 41, 1);

                var jd = new LitJson.JsonData();

                foreach (BrivaNor.Model.Company.Post.Model.PostListItemWithCompanyDetails item in l)
                {
                    var pjd = new LitJson.JsonData();
                    pjd["CompanyPname"] = item.CompanyPname;
                    pjd["pid"] = item.PostID;
                    pjd["pname"] = item.PostName;
                    pjd["CName"] = BrivaNor.BLL.CommonFunction.Str.StrEncode.DisplayString(item.CompanyName, 10);


                    // Runs one extra query per post to fetch up to 3 invite_info rows whose qyname
                    // equals this post's CompanyPname, so with n posts the action runs n + 1
                    // queries. A null CompanyPname is sent as an empty string, so the parameter
                    // always has a value. The nested rows can include the outer post itself.
                    var dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text,
                        "select top 3 id, zpzw from invite_info where qyname=@qyname",
                        new System.Data.SqlClient.SqlParameter("@qyname", item.CompanyPname ?? "")
                        );
                    
                    var l2 = new LitJson.JsonData();
                    foreach (System.Data.DataRow dr in dt.Rows) {
                        var pjd2 = new LitJson.JsonData();
                        pjd2["zwid"] = dr["id"].ToString();
                        pjd2["zpzw"] = dr["zpzw"].ToString();
                        pjd2["CompanyPname"] = item.CompanyPname;
                        l2.Add(pjd2);
                    }

                    // Each post object therefore holds an array zpzw of zwid, zpzw and
                    // CompanyPname objects. A company with no matching rows gets a JsonData with
                    // nothing added.
                    pjd["zpzw"] = l2;

                    

                   
                    jd.Add(pjd);
                }
                
                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "news")
            {
                // Returns articles with pid = 1, highest id first, at most 8. The inner join on
                // Article_Class drops any article whose pid has no class row.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 8 ac.id, ac.title, c.Article_Class_Name, ac.Content from Article_Content ac join Article_Class c on (ac.pid=c.id) where ac.pid=1 order by ac.id desc", null);

                var jd = new LitJson.JsonData();

                foreach (DataRow dr in dt.Rows)
                {
                    var pjd = new LitJson.JsonData();
                    pjd["id"] = dr["id"].ToString();
                    pjd["class"] = dr["Article_Class_Name"].ToString();
                    pjd["title"] = ClassLibrary1.strClass.FormatLeft(dr["title"].ToString(), 11, 11);

                    jd.Add(pjd);
                }

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "newsList")
            {
                // The complement of news: up to 24 articles whose pid is not 1, with the same
                // mapping. No article can appear in both lists.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 24 ac.id, ac.title, c.Article_Class_Name, ac.Content from Article_Content ac join Article_Class c on (ac.pid=c.id) where ac.pid!=1 order by ac.id desc", null);

                var jd = new LitJson.JsonData();

                foreach (DataRow dr in dt.Rows)
                {
                    var pjd = new LitJson.JsonData();
                    pjd["id"] = dr["id"].ToString();
                    pjd["class"] = dr["Article_Class_Name"].ToString();
                    pjd["title"] = ClassLibrary1.strClass.FormatLeft(dr["title"].ToString(), 11, 11);

                    jd.Add(pjd);
                }

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "newsPerson")
            {
                // The right join keeps every willjob row even when no Person_Basemeans row has the
                // same pname. For such rows the person columns are DBNull, and ToString turns them
                // into empty strings. Sorting by p.id descending puts those unmatched rows, whose
                // p.id is null, last.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 18 p.RealName, p.sex, p.Professional, p.workyears, p.Professional, p.Picture, w.id from [Person_Basemeans] p right join willjob w on (p.PName = w.pname) order by p.id desc", null);

                var jd = new LitJson.JsonData();

                foreach (DataRow dr in dt.Rows)
                {
                    var pjd = new LitJson.JsonData();
                    // This id is the willjob id, not the person id.
                    pjd["id"] = dr["id"].ToString();

                    pjd["RealName"] = dr["RealName"].ToString();
                    pjd["pic"] = dr["Picture"].ToString();
                    // Professional is sent twice, under pro and under Professional.
                    pjd["pro"] = dr["Professional"].ToString();
                    pjd["sex"] = dr["sex"].ToString();
                    pjd["Professional"] = dr["Professional"].ToString();
                    pjd["workyears"] = dr["workyears"].ToString();

                    jd.Add(pjd);
                }

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "link")
            {
                // Fetches every FriendSite row with the fixed PageOk and PageType values, highest
                // orderID first, through the DAL.Basic helper.
                DataTable dt = BrivaNor.DAL.Basic.DbHelper.ExecuteTable("select * from [FriendSite] where PageOk='已通过审核' and PageType='文字链接' order by [orderID] desc");

                var jd = new LitJson.JsonData();

                foreach (DataRow dr in dt.Rows)
                {
                    var pjd = new LitJson.JsonData();
                    pjd["url"] = dr["PageUrl"].ToString();
                    pjd["name"] = dr["PageName"].ToString();
                    pjd["color"] = dr["color"].ToString();

                    jd.Add(pjd);
                }

                c1.JsonWrite(0, jd);
            }
        }

        /// <summary>
        /// Returning false means each request gets its own handler instance, so the UI and c1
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
