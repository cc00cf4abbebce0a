/*
 * Answers one home-page section per request. ProcessRequest compares the string c1.q returns for
 * "action" against fixed names in a chain of independent if blocks. Each matching block loads rows
 * from the database or a business-layer call, copies chosen columns into LitJSON objects and hands
 * the result to c1.JsonWrite with a first argument of 0. Most sections produce an array of flat
 * objects, while "ad" and "newsList" produce one object holding named arrays. Blocks share only
 * the two fields below, and an action matching no block gets nothing beyond the content type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BrivaNor.BLL.Config;
using BrivaNor.Code;
using BrivaNor.DAL.Basic;
using System.Data;
using ClassLibrary1;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Model.AD;
namespace BrivaNor.HTML.IndexTemplate._4
{
    /// <summary>
    /// Holds two per-instance helpers; because IsReusable returns false, each request gets its own
    /// handler and so its own fresh UIConfig and Class1.
    /// </summary>
    public class Handler1 : IHttpHandler
    {
        /// <summary>
        /// Supplies the Phone value for the "globla" section only.
        /// </summary>
        UIConfig UI = new UIConfig();
        Class1 c1 = new Class1();
        public void ProcessRequest(HttpContext context)
        {
            // Set on this request's response before any section runs, so every action shares it.
            context.Response.ContentType = "text/plain";
            // Action names are compared with string ==, which is exact and case-sensitive, so
            // "global" or "Globla" match no block; callers must send the spelling "globla".
            if (c1.q("action") == "globla")
            {
                // A single object rather than an array, so clients read Phone from the top level.
                LitJson.JsonData o = new LitJson.JsonData();
                o["Phone"] = UI.Phone;
                c1.JsonWrite(0, o);
            }
            if (c1.q("action") == "hotsearch")
            {
                // Only the first table of the returned DataSet is read, and it must have id and
                // name columns; 15 is passed through as the requested count.
                System.Data.DataTable dt = Code.JobTree.RandomGetList(15).Tables[0];
                LitJson.JsonData all = new LitJson.JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    // DataRow values are stringified, so a DBNull id or name becomes an empty
                    // string rather than failing.
                    o["id"] = dr["id"].ToString();
                    o["name"] = dr["name"].ToString();
                    all.Add(o);
                }
                c1.JsonWrite(0, all);
            }
            if (c1.q("action") == "adFlash")
            {
                // Reads every banner row, highest id first; unlike the other sections there is no
                // TOP limit, so the array grows with the table.
                LitJson.JsonData all = new LitJson.JsonData();
                using (System.Data.Common.DbDataReader dr = BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text, "select * from Index_ADFlash order by id desc"))
                {
                    while (dr.Read())
                    {
                        LitJson.JsonData o = new LitJson.JsonData();
                        // The image path is built by prefixing the stored file name, e.g. adimage
                        // "b1.jpg" gives "/AD/UploadAdPic/b1.jpg"; an empty adimage leaves only the
                        // folder path.
                        o["img"] = "/AD/UploadAdPic/" + dr["adimage"]?.ToString();
                        o["url"] = dr["adurl"].ToString();
                        all.Add(o);
                    }
                }
                c1.JsonWrite(0, all);
            }


            // Fetches four ad groups by type id and places each under its own key: 17 goes to
            // ad_Top, 12 to ad1, 13 to ad2 and 14 to ad3.
            if (c1.q("action") == "ad")
            {
                LitJson.JsonData dta = new LitJson.JsonData();

                List<FastAdItem4Show> ads_Top = BLL.AD.FastAD.GetAds4Show(new FastAdSearchKey()
                {
                    AdTypeID = 17
                });
                LitJson.JsonData datatop = new LitJson.JsonData();
                foreach (FastAdItem4Show q in ads_Top)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    o["title"] = q.Title;
                    o["img"] = q.Img_URL;
                    o["url"] = q.Go_URL;
                    datatop.Add(o);
                }
                // A key is set only when its list has items, so clients must treat a missing
                // ad_Top, ad1, ad2 or ad3 as an empty slot; with all four lists empty, dta gets no
                // keys at all.
                if (ads_Top.Count > 0)
                {
                    dta["ad_Top"] = datatop;
                }

                List<FastAdItem4Show> ads_1 = BLL.AD.FastAD.GetAds4Show(new FastAdSearchKey()
                {
                    AdTypeID = 12
                });
                LitJson.JsonData data1 = new LitJson.JsonData();
                foreach (FastAdItem4Show q in ads_1)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    o["title"] = q.Title;
                    o["img"] = q.Img_URL;
                    o["url"] = q.Go_URL;
                    data1.Add(o);
                }
                if (ads_1.Count > 0)
                {
                    dta["ad1"] = data1;
                }
                
                List<FastAdItem4Show> ads_2 = BLL.AD.FastAD.GetAds4Show(new FastAdSearchKey()
                {
                    AdTypeID = 13
                });
                LitJson.JsonData data2 = new LitJson.JsonData();
                foreach (FastAdItem4Show q in ads_2)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    o["title"] = q.Title;
                    o["img"] = q.Img_URL;
                    o["url"] = q.Go_URL;
                    data2.Add(o);
                }
                if (ads_2.Count > 0)
                {
                    dta["ad2"] = data2;
                }

                List<FastAdItem4Show> ads_3 = BLL.AD.FastAD.GetAds4Show(new FastAdSearchKey()
                {
                    AdTypeID = 14
                });
                LitJson.JsonData data3 = new LitJson.JsonData();
                foreach (FastAdItem4Show q in ads_3)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    o["title"] = q.Title;
                    o["img"] = q.Img_URL;
                    o["url"] = q.Go_URL;
                    data3.Add(o);
                }
                if (ads_3.Count > 0)
                {
                    dta["ad3"] = data3;
                }

                // All four lookups finish before this single write, so one response carries every
                // slot.
                c1.JsonWrite(0, dta);
            }
            if (c1.q("action") == "pic")
            {
                // Up to eight employer rows filtered on IsPast=1, sent as id, short name, logo and
                // display name.
                System.Data.DataTable dt = Code.DbHelper.ExecuteTable(System.Data.CommandType.Text, "SELECT TOP 8 [id],[pname],[qyname],[qyimg]  FROM [Company_Basemeans]  where  IsPast=1");
                LitJson.JsonData all = new LitJson.JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    o["id"] = dr["id"].ToString();
                    o["pname"] = dr["pname"].ToString();
                    // The stored logo value goes through FileManage.ShowLogo, and its return is
                    // sent instead of the raw column.
                    o["qyimg"] = BLL.Company.FileManage.ShowLogo(dr["qyimg"].ToString());
                    // The company name is sent through DisplayString with 10; the job sections
                    // below use the same call and argument for qyname, so changing it here alone
                    // makes the sections disagree.
                    o["qyname"] = BLL.CommonFunction.Str.StrEncode.DisplayString(dr["qyname"].ToString(), 10);
                    all.Add(o);
                }
                c1.JsonWrite(0, all);
            }
            
            if (c1.q("action") == "jinji")
            {
                // Each post is joined to its company by matching company pname against the post's
                // qyname, then to experience, salary, education and region lookups. These are
                // inner joins, so a post with no match in any of them is dropped. Only posts with
                // urgent equal to 2 are kept, at most 12.
                System.Data.DataTable dt = Code.DbHelper.ExecuteTable(System.Data.CommandType.Text,
                    "SELECT TOP 12 bztx, f.Name as diqu, ii.uptime, c.pname,c.qyname, ii.id as iiid, ii.zpzw, c.qyimg, e.name as gzyear, s.name as Money, edu.name as xueli " +
                    " FROM [Company_Basemeans] c join invite_info ii on (c.pname=ii.qyname) " +
                    " join ExperienceType e on (e.ID = ii.ExperienceID) " +
                    " join SalaryType s on ii.SalaryTypeID=s.id " +
                    " join EducationType edu on (edu.id=ii.EducationTypeID) " +
                    " join FromTree f on (f.id=ii.zpfromid) " +
                    " where ii.urgent=" + 2 + " and IsPast=1"
                    );
                LitJson.JsonData all = new LitJson.JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    o["iiid"] = dr["iiid"].ToString();
                    o["Money"] = dr["Money"].ToString();
                    // Commas in bztx become spaces, e.g. "a,b,c" turns into "a b c"; newJob does
                    // the same replacement, so keep the two in step.
                    o["bztx"] = dr["bztx"].ToString().Replace(",", " ");
                    o["gzyear"] = dr["gzyear"].ToString();
                    o["pname"] = dr["pname"].ToString();
                    o["diqu"] = dr["diqu"].ToString();
                    o["uptime"] = dr["uptime"].ToString();
                    o["zpzw"] = dr["zpzw"].ToString();
                    // The raw qyimg column is sent as img here, not passed through ShowLogo as in
                    // the "pic" section.
                    o["img"] = dr["qyimg"].ToString();
                    o["xueli"] = dr["xueli"].ToString();
                    o["qyname"] = BLL.CommonFunction.Str.StrEncode.DisplayString(dr["qyname"].ToString(), 10);
                    all.Add(o);
                }
                c1.JsonWrite(0, all);
            }
            if(c1.q("action")=="newJob" )
            {
                // Same joins and columns as "jinji" but without the urgent filter, capped at 15
                // rows; the output keys match jinji, so one client template can render both.
                System.Data.DataTable dt = Code.DbHelper.ExecuteTable(System.Data.CommandType.Text,
                    "SELECT TOP 15 bztx, f.Name as diqu, ii.uptime, c.pname,c.qyname, ii.id as iiid, ii.zpzw, c.qyimg, e.name as gzyear, s.name as Money, edu.name as xueli " +
                    " FROM [Company_Basemeans] c join invite_info ii on (c.pname=ii.qyname) " +
                    " join ExperienceType e on (e.ID = ii.ExperienceID) " +
                    " join SalaryType s on ii.SalaryTypeID=s.id " +
                    " join EducationType edu on (edu.id=ii.EducationTypeID) " +
                    " join FromTree f on (f.id=ii.zpfromid) " +
                    " where IsPast=1 order by ii.uptime desc"
                    );
                LitJson.JsonData all = new LitJson.JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    o["iiid"] = dr["iiid"].ToString();
                    o["bztx"] = dr["bztx"].ToString().Replace(",", " ");
                    o["Money"] = dr["Money"].ToString();
                    o["gzyear"] = dr["gzyear"].ToString();
                    o["pname"] = dr["pname"].ToString();
                    o["diqu"] = dr["diqu"].ToString();
                    o["uptime"] = dr["uptime"].ToString();
                    o["zpzw"] = dr["zpzw"].ToString();
                    o["img"] = dr["qyimg"].ToString();
                    o["xueli"] = dr["xueli"].ToString();
                    o["qyname"] = BLL.CommonFunction.Str.StrEncode.DisplayString(dr["qyname"].ToString(), 10);
                    all.Add(o);
                }
                c1.JsonWrite(0, all);
            }
            if (c1.q("action") == "height")
            {
                // Posts with height equal to 2, at most five, joined only to company and salary;
                // the salary name goes out under the lowercase key money.
                System.Data.DataTable dt = Code.DbHelper.ExecuteTable(System.Data.CommandType.Text,
                    "SELECT TOP 5 c.pname, c.qyname, ii.id as iiid, ii.zpzw, s.name as money" +
                    " FROM [Company_Basemeans] c join invite_info ii on (c.pname=ii.qyname)" +
                    " join SalaryType s on (s.id=ii.SalaryTypeID) " +
                    " where ii.height=2 and IsPast=1"
                    );
                LitJson.JsonData all = new LitJson.JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    o["money"] = dr["money"].ToString();
                    o["iiid"] = dr["iiid"].ToString();
                    o["pname"] = dr["pname"].ToString();
                    o["zpzw"] = dr["zpzw"].ToString();
                    o["qyname"] = BLL.CommonFunction.Str.StrEncode.DisplayString(dr["qyname"].ToString(), 10);
                    all.Add(o);
                }
                c1.JsonWrite(0, all);
            }

            if (c1.q("action") == "vipJianli")
            {
                // Business-layer list using the HighLevelRecommend list type and a count of 5;
                // newJianli and newsPerson call the same method with other list types and counts.
                List<ResumeListItemMini> dt = BLL.Person.Resumes.List4Show_Mini(
                    new ResumeSearchKey()
                    {
                        ListType = Model.Person.Resume.Enums.ResumeListType.HighLevelRecommend
                    }, 5);
                LitJson.JsonData all = new LitJson.JsonData();
                foreach (ResumeListItemMini q in dt)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    o["ResumeID"] = q.ResumeID.ToString();
                    // GetSexLogo receives both the stored picture and Sex, so the returned image
                    // depends on the two together.
                    o["Picture"] = BLL.Person.Resumes.GetSexLogo(q.Picture.ToString(), q.Sex);
                    // ToString is called directly on these members, so each must be non-null for
                    // every returned item or the whole request throws.
                    o["RealName"] = q.RealName.ToString();
                    o["Sex"] = q.Sex.ToString();
                    o["money"] = q.SalaryTypeName.ToString();
                    // ToShortDateString formats with the current thread culture, so the date text
                    // depends on the server's culture at request time.
                    o["LatestUpdate"] = q.LatestUpdate.ToShortDateString();
                    o["exp"] = q.ExperienceName.ToString();
                    o["edu"] = q.EducationTypeName.ToString();
                    o["jobname"] = q.JobTreeName.ToString();
                    o["WorkCityName"] = q.WorkCityName.ToString();
                    all.Add(o);
                }
                c1.JsonWrite(0, all);
            }
            if (c1.q("action") == "newJianli")
            {
                // Newest list of 20 items; unlike vipJianli, each item also carries age.
                List<ResumeListItemMini> dt = BLL.Person.Resumes.List4Show_Mini(
                    new ResumeSearchKey()
                    {
                        ListType = Model.Person.Resume.Enums.ResumeListType.Newest
                    }, 20);
                LitJson.JsonData all = new LitJson.JsonData();
                foreach (ResumeListItemMini q in dt)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    o["ResumeID"] = q.ResumeID.ToString();
                    o["age"] = q.Age.ToString();
                    o["Picture"] = BLL.Person.Resumes.GetSexLogo(q.Picture.ToString(), q.Sex);
                    o["RealName"] = q.RealName.ToString();
                    o["Sex"] = q.Sex.ToString();
                    o["money"] = q.SalaryTypeName.ToString();
                    o["LatestUpdate"] = q.LatestUpdate.ToShortDateString();
                    o["exp"] = q.ExperienceName.ToString();
                    o["edu"] = q.EducationTypeName.ToString();
                    o["jobname"] = q.JobTreeName.ToString();
                    o["WorkCityName"] = q.WorkCityName.ToString();
                    all.Add(o);
                }
                c1.JsonWrite(0, all);
            }
            if (c1.q("action") == "top_news")
            {
                // At most one article with pid 1, highest id first, sent as a one-element array,
                // or an empty one when no such article exists.
                System.Data.DataTable dt = Code.DbHelper.ExecuteTable(CommandType.Text, "select top 1 ac.id, ac.title, addtime from Article_Content ac where pid=1 order by id desc");
                LitJson.JsonData all = new LitJson.JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    o["id"] = dr["id"].ToString();
                    o["addtime"] = dr["addtime"].ToString();
                    // FormatLeft receives 25 and 25 here; each news section passes its own pair,
                    // with 15 for newsLeft and 11 or 22 for newsList.
                    o["title"] = dr["title"].ToString().FormatLeft(25, 25);
                    all.Add(o);
                }
                c1.JsonWrite(0, all);
            }
            if (c1.q("action") == "newsLeft")
            {
                // The ten most-viewed articles by LookCount across every pid; Content is selected,
                // but only id and title are sent.
                System.Data.DataTable dt = Code.DbHelper.ExecuteTable(CommandType.Text, "select top 10 ac.id, ac.title, ac.Content from Article_Content ac order by ac.LookCount desc");
                LitJson.JsonData all = new LitJson.JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    o["id"] = dr["id"].ToString();
                    o["title"] = dr["title"].ToString().FormatLeft(15, 15);
                    all.Add(o);
                }
                c1.JsonWrite(0, all);
            }
            if (c1.q("action") == "newsList")
            {
                // The sixteen highest-id articles outside pid 1, so the article returned by
                // top_news never appears here.
                System.Data.DataTable dt = Code.DbHelper.ExecuteTable(CommandType.Text, "select top 16 ac.id, ac.title, ac.Content, addtime from Article_Content ac where ac.pid!=1 order by ac.id desc");
                LitJson.JsonData all = new LitJson.JsonData();
                LitJson.JsonData topAll = new LitJson.JsonData();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Rows are split by position: indexes 0 and 1 go to top with 11-wide titles
                    // and no addtime, and the rest go to other. With 16 rows that gives 2 and 14;
                    // with 1 row, other stays empty.
                    if (i < 2)
                    {
                        LitJson.JsonData topo = new LitJson.JsonData();
                        topo["id"] = dt.Rows[i]["id"].ToString();
                        topo["title"] = dt.Rows[i]["title"].ToString().FormatLeft(11, 11);
                        topAll.Add(topo);
                    }
                    else
                    {
                        LitJson.JsonData o = new LitJson.JsonData();
                        o["id"] = dt.Rows[i]["id"].ToString();
                        o["addtime"] = dt.Rows[i]["addtime"].ToString();
                        o["title"] = dt.Rows[i]["title"].ToString().FormatLeft(22, 22);
                        all.Add(o);
                    }
                }
                // Wrapped as an object with top and other arrays rather than a bare array.
                LitJson.JsonData total = new LitJson.JsonData();
                total["top"] = topAll;
                total["other"] = all;
                c1.JsonWrite(0, total);
            }
            if (c1.q("action") == "newsPerson")
            {
                // NormalLevelRecommend list of 12; each item sends age but not LatestUpdate.
                List<ResumeListItemMini> dt = BLL.Person.Resumes.List4Show_Mini(
                    new ResumeSearchKey()
                    {
                        ListType = Model.Person.Resume.Enums.ResumeListType.NormalLevelRecommend
                    }, 12);
                LitJson.JsonData all = new LitJson.JsonData();
                foreach (ResumeListItemMini q in dt)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    o["ResumeID"] = q.ResumeID.ToString();
                    o["Picture"] = BLL.Person.Resumes.GetSexLogo(q.Picture.ToString(), q.Sex);
                    o["RealName"] = q.RealName.ToString();
                    // The key here is lowercase sex, unlike Sex in vipJianli and newJianli, so
                    // clients of this section must read sex.
                    o["sex"] = q.Sex.ToString();
                    o["money"] = q.SalaryTypeName.ToString();
                    o["age"] = q.Age.ToString();
                    o["exp"] = q.ExperienceName.ToString();
                    o["edu"] = q.EducationTypeName.ToString();
                    o["jobname"] = q.JobTreeName.ToString();
                    o["WorkCityName"] = q.WorkCityName.ToString();
                    all.Add(o);
                }
                c1.JsonWrite(0, all);
            }
            if (c1.q("action") == "link")
            {
                // Uses the DAL.Basic DbHelper call that takes only SQL text. Rows are filtered on
                // fixed PageOk and PageType values and ordered by orderID, highest first.
                DataTable Friend = DAL.Basic.DbHelper.ExecuteTable("select * from [FriendSite] where PageOk='已通过审核' and PageType='文字链接' order by [orderID] desc");
                LitJson.JsonData all = new LitJson.JsonData();
                foreach (DataRow dr in Friend.Rows)
                {
                    LitJson.JsonData o = new LitJson.JsonData();
                    o["url"] = dr["PageUrl"].ToString();
                    o["name"] = dr["PageName"].ToString();
                    // The color column is passed through exactly as stored; a DBNull value becomes
                    // an empty string.
                    o["color"] = dr["color"].ToString();
                    all.Add(o);
                }
                c1.JsonWrite(0, all);
            }
        }

        /// <summary>
        /// Returning false tells ASP.NET not to reuse this instance for later requests.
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
