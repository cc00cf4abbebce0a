/*
 * Serves the data for a home page template as JSON, choosing one content block by comparing the
 * value of c1.q("action") against fixed strings. Each block gets its rows from raw SQL through a
 * DbHelper, from the ad or resume business classes, or from UIConfig settings. It copies each row
 * into a LitJson JsonData item under fixed key names and passes the finished array or object to
 * c1.JsonWrite with 0. Several list sizes come from UIConfig values, either spliced into a TOP
 * clause or parsed as integers. The blocks are separate if statements rather than else-if, so
 * every comparison runs. Because each compares to a different literal, one action value selects at
 * most one block, and an unmatched value runs none.
 */
using System;
using System.Web;
using BrivaNor.BLL.Config;
using LitJson;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Person;
using Newtonsoft.Json;
namespace BrivaNor.HTML.IndexTemplate._4
{
    /// <summary>
    /// Handler1 的摘要说明
    /// </summary>
    public class Handler1 : IHttpHandler
    {
        /// <summary>
        /// Supplies the phone number and the row counts used by the list actions. Because
        /// IsReusable is false, each request gets a new handler and therefore a new UIConfig.
        /// </summary>
        private UIConfig UI = new UIConfig();
        /// <summary>
        /// Every action check and every response goes through this instance. Its q and JsonWrite
        /// members are the only ones the handler calls.
        /// </summary>
        private Class1 c1 = new Class1();
        public void ProcessRequest(HttpContext context)
        {
            // This is set before any branch runs, so every response carries text/plain, including
            // the JSON payloads passed to JsonWrite and requests whose action matches no block.
            context.Response.ContentType = "text/plain";
            #region 电话
            // Returns a single object rather than an array, holding only the Phone setting from
            // UIConfig.
            if (c1.q("action") == "globla")
            {
                JsonData globla = new JsonData();

                globla["Phone"] = UI.Phone;

                c1.JsonWrite(0, globla);
            }
            #endregion

            #region 热门搜索
            if (c1.q("action") == "hotsearch")
            {
                // Only the first table of the returned DataSet is read, with 15 passed as the
                // argument.
                System.Data.DataTable ht = Code.JobTree.RandomGetList(15).Tables[0];
                JsonData jd = new JsonData();
                foreach (System.Data.DataRow dr in ht.Rows)
                {
                    JsonData item = new JsonData();

                    // Both id and name are sent as strings, so a numeric id reaches the client
                    // quoted.
                    item["id"] = dr["id"].ToString();

                    item["name"] = dr["name"].ToString();

                    jd.Add(item);
                }
                c1.JsonWrite(0, jd);
            }
            #endregion

            #region 广告轮播

            if (c1.q("action") == "adFlash")
            {
                // Reads every row of Index_ADFlash, newest id first. The reader is disposed only
                // after JsonWrite has been called inside the using block.
                using (var dr = Code.DbHelper.ExecuteReader(System.Data.CommandType.Text, "select * from Index_ADFlash order by id desc", null))
                {
                JsonData jd = new JsonData();
                while (dr.Read())
                {
                    JsonData item = new JsonData();

                    // The stored adimage value is appended to a fixed folder path, e.g. "a.jpg"
                    // becomes "/AD/UploadAdPic/a.jpg".
                    item["img"] = "/AD/UploadAdPic/" + dr["adimage"];

                    item["url"] = dr["adurl"].ToString();

                    jd.Add(item);
                }
                c1.JsonWrite(0, jd);
                }
            }
            #endregion

            #region 各个栏目广告

            if (c1.q("action") == "ad")
            {
                // Collects up to four keyed arrays, ad_Top, ad1, ad2 and ad3, for ad type ids 17,
                // 12, 13 and 14. The four loops differ only in the id and the target key.
                JsonData trueReturnAdArray = new JsonData();

                var ad_top = BLL.AD.FastAD.GetAds4Show(new Model.AD.FastAdSearchKey { AdTypeID = 17 });

                JsonData jd = new JsonData();
                foreach (var item in ad_top)
                {
                    JsonData jd_item = new JsonData();

                    jd_item["title"] = item.Title;
                    jd_item["img"] = item.Img_URL;
                    jd_item["url"] = item.Go_URL;
                    jd_item["alt"] = item.Alt;

                    jd.Add(jd_item);
                }
                // A category with no ads is left out of the object, so the client must treat a
                // missing key as empty. If all four categories are empty, the object has no keys.
                if (ad_top.Count > 0)
                {
                    trueReturnAdArray["ad_Top"] = jd;
                }

                // Type 12 feeds the key ad1. Its item fields match those of the ad_Top loop.
                var ad_1 = BLL.AD.FastAD.GetAds4Show(new Model.AD.FastAdSearchKey { AdTypeID = 12 });
                JsonData jd1 = new JsonData();
                foreach (var item in ad_1)
                {
                    JsonData jd_item = new JsonData();

                    jd_item["title"] = item.Title;

                    jd_item["img"] = item.Img_URL;

                    jd_item["url"] = item.Go_URL;

                    jd_item["alt"] = item.Alt;

                    jd1.Add(jd_item);
                }
                if (ad_1.Count > 0)
                {
                    trueReturnAdArray["ad1"] = jd1;
                }

                // Type 13 feeds the key ad2.
                var ad_2 = BLL.AD.FastAD.GetAds4Show(new Model.AD.FastAdSearchKey { AdTypeID = 13 });
                JsonData jd2 = new JsonData();
                foreach (var item in ad_2)
                {
                    JsonData jd_item = new JsonData();

                    jd_item["title"] = item.Title;

                    jd_item["img"] = item.Img_URL;

                    jd_item["url"] = item.Go_URL;

                    jd_item["alt"] = item.Alt;

                    jd2.Add(jd_item);
                }
                if (ad_2.Count > 0)
                {
                    trueReturnAdArray["ad2"] = jd2;
                }

                // Type 14 feeds the key ad3.
                var ad_3 = BLL.AD.FastAD.GetAds4Show(new Model.AD.FastAdSearchKey { AdTypeID = 14 });
                JsonData jd3 = new JsonData();
                foreach (var item in ad_3)
                {
                    JsonData jd_item = new JsonData();

                    jd_item["title"] = item.Title;

                    jd_item["img"] = item.Img_URL;

                    jd_item["url"] = item.Go_URL;

                    jd_item["alt"] = item.Alt;

                    jd3.Add(jd_item);
                }
                if (ad_3.Count > 0)
                {
                    trueReturnAdArray["ad3"] = jd3;
                }

                // The combined object is written once, after all four lookups, so every ad request
                // runs four ad queries.
                c1.JsonWrite(0, trueReturnAdArray);
            }
            #endregion

            #region 推荐企业
            if (c1.q("action") == "pic")
            {
                // The row count is the default_qyvipCount setting spliced into the TOP clause.
                // Only companies with IsPast=1 are returned, and no ORDER BY is given.
                var tc = Code.DbHelper.ExecuteTable(System.Data.CommandType.Text, @"SELECT TOP " + UI.default_qyvipCount + " [id],[pname],[qyname],[qyimg]  FROM [Company_Basemeans]  where  IsPast=1", null);
                JsonData jd = new JsonData();
                foreach (System.Data.DataRow dr in tc.Rows)
                {
                    JsonData item = new JsonData();
                    item["id"] = dr["id"].ToString();
                    item["pname"] = dr["pname"].ToString();
                    // The logo goes through FileManage.ShowLogo with 1 and the company name
                    // through DisplayString with 10, while pname is sent unchanged.
                    item["qyimg"] = BLL.Company.FileManage.ShowLogo(dr["qyimg"].ToString(), 1);
                    item["qyname"] = BLL.CommonFunction.Str.StrEncode.DisplayString(dr["qyname"].ToString(), 10);
                    jd.Add(item);
                }
                c1.JsonWrite(0, jd);
            }
            #endregion

            #region 最新职位
            if (c1.q("action") == "jinji")
            {

                // Urgent postings are those with urgent=2. The inner joins drop any posting whose
                // experience, salary, education or region id has no lookup row, or whose qyname
                // matches no company pname. With no ORDER BY, the database decides which
                // default_urgentCount rows come back.
                var dt = Code.DbHelper.ExecuteTable(System.Data.CommandType.Text, @"SELECT TOP " + UI.default_urgentCount + " bztx, f.Name as diqu, ii.uptime, c.pname,c.qyname, ii.id as iiid, ii.zpzw, c.qyimg, e.name as gzyear, s.name as Money, edu.name as xueli  FROM [Company_Basemeans] c " +
                             "join invite_info ii on (c.pname=ii.qyname) " +
                             "join ExperienceType e on (e.ID = ii.ExperienceID) " +
                             "join SalaryType s on ii.SalaryTypeID=s.id " +
                             "join EducationType edu on (edu.id=ii.EducationTypeID) join FromTree f on (f.id=ii.zpfromid) " +
                             "where ii.urgent=2 and IsPast=1", null);


                JsonData jd = new JsonData();
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    item["iiid"] = dr["iiid"].ToString();
                    item["Money"] = dr["Money"].ToString();
                    // Commas in the benefits text become spaces, e.g. "a,b,c" is sent as "a b c".
                    item["bztx"] = dr["bztx"].ToString().Replace(",", " ");
                    item["gzyear"] = dr["gzyear"].ToString();
                    item["pname"] = dr["pname"].ToString();
                    item["diqu"] = dr["diqu"].ToString();
                    item["uptime"] = dr["uptime"].ToString();
                    item["zpzw"] = dr["zpzw"].ToString();
                    // This key is img here, while the pic and height actions send the same column
                    // as qyimg.
                    item["img"] = dr["qyimg"].ToString();
                    item["xueli"] = dr["xueli"].ToString();
                    item["qyname"] = BLL.CommonFunction.Str.StrEncode.DisplayString(dr["qyname"].ToString(), 10);
                    jd.Add(item);
                }
                c1.JsonWrite(0, jd);
            }

            #endregion

            #region 新职位
            if (c1.q("action") == "newJob")
            {

                // Uses the same joins and fields as the urgent list, but drops the urgent filter,
                // sorts by addtime newest first and takes default_qyCount rows.
                var dt = Code.DbHelper.ExecuteTable(System.Data.CommandType.Text, @"SELECT TOP " + UI.default_qyCount + " bztx, f.Name as diqu, ii.uptime, c.pname,c.qyname, ii.id as iiid, ii.zpzw, c.qyimg, e.name as gzyear, s.name as Money, edu.name as xueli  FROM [Company_Basemeans] c " +
                             "join invite_info ii on (c.pname=ii.qyname) " +
                             "join ExperienceType e on (e.ID = ii.ExperienceID) " +
                             "join SalaryType s on ii.SalaryTypeID=s.id " +
                             "join EducationType edu on (edu.id=ii.EducationTypeID) join FromTree f on (f.id=ii.zpfromid) " +
                             "where IsPast=1 order by addtime desc", null);


                JsonData jd = new JsonData();
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    item["iiid"] = dr["iiid"].ToString();
                    item["bztx"] = dr["bztx"].ToString().Replace(",", " ");
                    item["Money"] = dr["Money"].ToString();
                    item["gzyear"] = dr["gzyear"].ToString();
                    item["pname"] = dr["pname"].ToString();
                    item["diqu"] = dr["diqu"].ToString();
                    item["uptime"] = dr["uptime"].ToString();
                    item["zpzw"] = dr["zpzw"].ToString();
                    item["img"] = dr["qyimg"].ToString();
                    item["xueli"] = dr["xueli"].ToString();
                    item["qyname"] = BLL.CommonFunction.Str.StrEncode.DisplayString(dr["qyname"].ToString(), 10);
                    jd.Add(item);
                }
                c1.JsonWrite(0, jd);
            }

            #endregion

            #region  高薪

            if (c1.q("action") == "height")
            {
                // High-salary postings are those with height=2. There is no TOP, so every match is
                // returned. Only salary is joined, so postings without experience, education or
                // region lookups still appear.
                var dt = Code.DbHelper.ExecuteTable(System.Data.CommandType.Text, @"SELECT c.pname, c.qyname, ii.id as iiid, ii.zpzw, s.name as money, c.qyimg " +
            " FROM [Company_Basemeans] c " +
            "join invite_info ii on (c.pname=ii.qyname) " +
            "join SalaryType s on (s.id=ii.SalaryTypeID) " +
            " where ii.height=2 and IsPast=1", null);
                JsonData jd = new JsonData();
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    // The salary key is lower-case money here, unlike Money in the two other
                    // posting lists.
                    item["money"] = dr["money"].ToString();
                    item["iiid"] = dr["iiid"].ToString();
                    item["pname"] = dr["pname"].ToString();
                    item["zpzw"] = dr["zpzw"].ToString();
                    item["qyimg"] = dr["qyimg"].ToString();
                    item["qyname"] = BLL.CommonFunction.Str.StrEncode.DisplayString(dr["qyname"].ToString(), 10);
                    jd.Add(item);
                }
                c1.JsonWrite(0, jd);
            }
            #endregion

            #region VIP简历
            if (c1.q("action") == "vipJianli")
            {
                // Fetches recommended resumes. int.Parse throws FormatException when
                // default_HotJL_Count is not a whole number, which ends the request before
                // anything is written.
                var ht = BLL.Person.Resumes.List4Show_Mini(new Model.Person.Resume.Model.ResumeSearchKey()
                {
                    ListType = Model.Person.Resume.Enums.ResumeListType.RecommendResume
                }, int.Parse(UI.default_HotJL_Count));
                JsonData jd = new JsonData();
                foreach (var dr in ht)
                {
                    JsonData item = new JsonData();
                    item["ResumeID"] = dr.ResumeID.ToString();
                    // GetSexLogo receives both the stored picture and the sex, so the image sent
                    // can depend on either.
                    item["Picture"] = BLL.Person.Resumes.GetSexLogo(dr.Picture.ToString(), dr.Sex);
                    item["RealName"] = dr.RealName.ToString();
                    item["Sex"] = dr.Sex.ToString();
                    item["money"] = dr.SalaryTypeName.ToString();
                    // ToShortDateString follows the current culture, so the date format changes
                    // with the server's regional settings.
                    item["LatestUpdate"] = dr.LatestUpdate.ToShortDateString();
                    item["exp"] = dr.ExperienceName.ToString();
                    item["edu"] = dr.EducationTypeName.ToString();
                    item["jobname"] = dr.JobTreeName.ToString();
                    item["WorkCityName"] = dr.WorkCityName.ToString();
                    jd.Add(item);
                }
                c1.JsonWrite(0, jd);
            }

            #endregion

            #region 热门简历
            if (c1.q("action") == "newJianli")
            {
                // Returns the newest resumes, counted by default_HotrcCount. Unlike vipJianli,
                // each item here also carries age.
                var ht = BLL.Person.Resumes.List4Show_Mini(new Model.Person.Resume.Model.ResumeSearchKey()
                {
                    ListType = Model.Person.Resume.Enums.ResumeListType.NewResume
                }, int.Parse(UI.default_HotrcCount));
                JsonData jd = new JsonData();
                foreach (var dr in ht)
                {
                    JsonData item = new JsonData();
                    item["ResumeID"] = dr.ResumeID.ToString();
                    item["age"] = dr.Age.ToString();
                    item["Picture"] = BLL.Person.Resumes.GetSexLogo(dr.Picture.ToString(), dr.Sex);
                    item["RealName"] = dr.RealName.ToString();
                    item["Sex"] = dr.Sex.ToString();
                    item["money"] = dr.SalaryTypeName.ToString();
                    item["LatestUpdate"] = dr.LatestUpdate.ToShortDateString();
                    item["exp"] = dr.ExperienceName.ToString();
                    item["edu"] = dr.EducationTypeName.ToString();
                    item["jobname"] = dr.JobTreeName.ToString();
                    item["WorkCityName"] = dr.WorkCityName.ToString();
                    jd.Add(item);
                }
                c1.JsonWrite(0, jd);
            }

            #endregion

            #region 资讯

            #region 头条

            if (c1.q("action") == "top_news")
            {
                // Headlines are the ten newest articles with pid=1 and marquee=1, by id
                // descending.
                var dt = Code.DbHelper.ExecuteTable(System.Data.CommandType.Text, "select top 10 * from Article_Content where pid=1 and marquee=1 order by id desc", null);
                JsonData jd = new JsonData();
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    item["id"] = dr["id"].ToString();

                    item["addtime"] = dr["addtime"].ToString();
                    // The stored TitleColor is passed through as color, for the client to style
                    // the headline.
                    item["color"] = dr["TitleColor"].ToString();
                    // The title is passed to FormatLeft with 35 and 35. The other article lists
                    // use 15, 11 and 22.
                    item["title"] = ClassLibrary1.strClass.FormatLeft(dr["title"].ToString(), 35, 35);
                    jd.Add(item);
                }
                c1.JsonWrite(0, jd);
            }

            #endregion

            #region 推荐

            if (c1.q("action") == "newsLeft")
            {
                // Returns the 30 most-viewed articles from every pid, sorted by LookCount
                // descending.
                var dt = Code.DbHelper.ExecuteTable(System.Data.CommandType.Text, "select top 30 ac.id, ac.title, ac.Content from Article_Content ac order by ac.LookCount desc", null);

                JsonData jd = new JsonData();
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    item["id"] = dr["id"].ToString();
                    item["title"] = ClassLibrary1.strClass.FormatLeft(dr["title"].ToString(), 15, 15);
                    // alt keeps the whole title, while title holds the FormatLeft result.
                    item["alt"] = dr["title"].ToString();
                    jd.Add(item);
                }
                c1.JsonWrite(0, jd);
            }

            #endregion

            #region 列表
            if (c1.q("action") == "newsList")
            {
                // Takes the 16 newest articles outside pid 1, so headline-category articles never
                // appear here.
                var dt = Code.DbHelper.ExecuteTable(System.Data.CommandType.Text, "select top 16 ac.id, ac.title, ac.Content, addtime from Article_Content ac where ac.pid!=1 order by ac.id desc", null);

                JsonData i1 = new JsonData();
                JsonData i2 = new JsonData();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The first two rows form the top array, with short titles and no time. The
                    // rest go to other, with longer titles and addtime. With 16 rows, top gets 2
                    // and other gets 14. With one row, other gets none.
                    if (i < 2)
                    {
                        JsonData item2 = new JsonData();
                        item2["id"] = dt.Rows[i]["id"].ToString();
                        item2["title"] = ClassLibrary1.strClass.FormatLeft(dt.Rows[i]["title"].ToString(), 11, 11);
                        i2.Add(item2);
                    }
                    else
                    {
                        JsonData item1 = new JsonData();
                        item1["id"] = dt.Rows[i]["id"].ToString();
                        item1["addtime"] = dt.Rows[i]["addtime"].ToString();
                        item1["title"] = ClassLibrary1.strClass.FormatLeft(dt.Rows[i]["title"].ToString(), 22, 22);
                        i1.Add(item1);
                    }
                }
                // Both arrays are wrapped in one object, so the client receives the split from a
                // single call.
                JsonData j = new JsonData();
                j["top"] = i2;
                j["other"] = i1;
                c1.JsonWrite(0, j);
            }
            #endregion 列表
            #region 资讯人才
            if (c1.q("action") == "newsPerson")
            {
                // Returns active resumes, counted by default_rcCount. Here the sex key is
                // lower-case and LatestUpdate is not sent, unlike the other two resume lists.
                var ht = BLL.Person.Resumes.List4Show_Mini(new Model.Person.Resume.Model.ResumeSearchKey()
                {
                    ListType = Model.Person.Resume.Enums.ResumeListType.ActiveResume
                }, int.Parse(UI.default_rcCount));
                JsonData jd = new JsonData();
                foreach (var dr in ht)
                {
                    JsonData item = new JsonData();
                    item["ResumeID"] = dr.ResumeID.ToString();
                    item["Picture"] = BLL.Person.Resumes.GetSexLogo(dr.Picture.ToString(), dr.Sex);
                    item["RealName"] = dr.RealName.ToString();
                    item["sex"] = dr.Sex.ToString();
                    item["money"] = dr.SalaryTypeName.ToString();
                    item["age"] = dr.Age.ToString();
                    item["exp"] = dr.ExperienceName.ToString();
                    item["edu"] = dr.EducationTypeName.ToString();
                    item["jobname"] = dr.JobTreeName.ToString();
                    item["WorkCityName"] = dr.WorkCityName.ToString();
                    jd.Add(item);
                }
                c1.JsonWrite(0, jd);
            }


            #endregion


            #endregion

            #region 友情链接
            if (c1.q("action") == "link")
            {
                // Uses the DAL DbHelper overload that takes only SQL text. It selects links by
                // fixed PageOk and PageType values, ordered by orderID descending.
                var dt = BrivaNor.DAL.Basic.DbHelper.ExecuteTable("select * from [FriendSite] where PageOk='已通过审核' and PageType='文字链接' order by [orderID] desc");

                JsonData jd = new JsonData();
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    JsonData item = new JsonData();
                    item["url"] = dr["PageUrl"].ToString();
                    item["name"] = dr["PageName"].ToString();
                    // Each link's color comes straight from the color column, with no default when
                    // the column is empty.
                    item["color"] = dr["color"].ToString();
                    jd.Add(item);
                }
                c1.JsonWrite(0, jd);
            }


            #endregion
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
