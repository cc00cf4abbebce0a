/*
 * Answers home page requests for this template by comparing c1.q("action") with a fixed set of
 * action names and, for the one that matches, building a LitJSON JsonData that is passed to
 * c1.JsonWrite with 0. The data comes from UI, from a business-layer call or from a direct SQL
 * query. Every branch has the same shape: fetch rows, map each row or item to a small object under
 * the keys the template reads, add it to an array, then write once. The branches are separate ifs
 * rather than else-ifs, so every comparison is evaluated. An action value that matches none of
 * them writes no body, only the content type set at the start.
 */
using BrivaNor.BLL.Config;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;

namespace BrivaNor.HTML.IndexTemplate._3
{
    /// <summary>
    /// Handler1 的摘要说明
    /// </summary>
    public class Handler1 : IHttpHandler
    {
        /// <summary>
        /// Instance fields, so each handler object gets its own UI and c1; see IsReusable for how
        /// often a handler object is created.
        /// </summary>
        private UIConfig UI = new UIConfig();
        private Class1 c1 = new Class1();
        
        /// <summary>
        /// Matching uses exact, case-sensitive string equality, so "AD" or "Ad" does not reach the
        /// "ad" branch.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // Set before any branch runs, so it applies even when no action matches.
            context.Response.ContentType = "text/plain";

            if (c1.q("action") == "globla")
            {
                var jd = new LitJson.JsonData();
                jd["Phone"] = UI.Phone;

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "hotsearch")
            {
                // Only the first table of the returned set is read, and only its id and name
                // columns, both sent as strings. The 13 is passed to RandomGetList as given.
                DataTable dt = BrivaNor.Code.JobTree.RandomGetList(13).Tables[0];

                var jd = new LitJson.JsonData();

                foreach (DataRow dr in dt.Rows)
                {
                   var pjd = new LitJson.JsonData();
                    pjd["id"] = dr["id"].ToString();
                    pjd["name"] = dr["name"].ToString();

                    jd.Add(pjd);
                }

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "adFlash")
            {
                // Every row of Index_ADFlash is returned, with no row limit, highest id first.
                string adStrSql = "select * from Index_ADFlash order by id desc";

                var jd = new LitJson.JsonData();

                using (DbDataReader adDr = BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text, adStrSql, null))
                {
                while (adDr.Read())
                {

                    var pjd = new LitJson.JsonData();

                    // The stored adimage value is joined to a fixed folder, e.g. x.jpg becomes
                    // /AD/UploadAdPic/x.jpg. A DBNull adimage adds an empty string, which leaves
                    // just the folder path.
                    pjd["img"] = "/AD/UploadAdPic/" + adDr["adimage"];
                    pjd["url"] = adDr["adurl"].ToString();

                    jd.Add(pjd);
                }
                }

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "ad")
            {
                // jd is an object whose keys ad1, ad2 and ad3 each hold an array of title, img and
                // url objects, one key per ad type (12, 13, 14).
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
                    // Img_URL is sent as stored, with no folder prefix, unlike adFlash.
                    pjd["img"] = item.Img_URL;
                    pjd["url"] = item.Go_URL;

                    ad1JD.Add(pjd);
                }

                // A key is added only when its type has at least one ad, so the client must treat
                // a missing key as "no ads". For example, with 2 ads of type 12, none of 13 and 1
                // of 14, the reply has ad1 and ad3 only.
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
                // Returns up to 24 companies with IsPast=1. There is no ORDER BY, so the database
                // decides which 24 come back.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "SELECT TOP 24 [id],[pname],[qyname],[qyimg]  FROM [Company_Basemeans]  where IsPast=1", null);

                var jd = new LitJson.JsonData();

                foreach (DataRow dr in dt.Rows)
                {
                    var pjd = new LitJson.JsonData();
                    pjd["id"] = dr["id"].ToString();
                    pjd["pname"] = dr["pname"].ToString();
                    // The logo goes through ShowLogo with 1 and the company name through
                    // DisplayString with 10. id and pname are sent unchanged.
                    pjd["qyimg"] = BrivaNor.BLL.Company.FileManage.ShowLogo(dr["qyimg"].ToString(), 1);
                    pjd["qyname"] = BrivaNor.BLL.CommonFunction.Str.StrEncode.DisplayString(dr["qyname"].ToString(), 10);

                    jd.Add(pjd);
                }

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "jinji")
            {
                // Each row is an invite_info post joined to its company through c.pname =
                // ii.qyname, which means a post's qyname holds the company's pname. Lookup names
                // for experience, salary, education and region are joined in as well. These are
                // inner joins, so a post whose lookup id has no match is dropped. Only posts with
                // urgent = 2 from companies with IsPast = 1 are taken, at most 12.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "SELECT TOP 12 bztx, f.Name as diqu, ii.uptime, c.pname,c.qyname, ii.id as iiid, ii.zpzw, c.qyimg, e.name as gzyear, s.name as Money, edu.name as xueli  FROM [Company_Basemeans] c join invite_info ii on (c.pname=ii.qyname)  join ExperienceType e on (e.ID = ii.ExperienceID)  join SalaryType s on ii.SalaryTypeID=s.id join EducationType edu on (edu.id=ii.EducationTypeID) join FromTree f on (f.id=ii.zpfromid)  where ii.urgent=" + 2 + " and IsPast=1", null);
                var jd = new LitJson.JsonData();

                foreach (DataRow dr in dt.Rows)
                {
                    var pjd = new LitJson.JsonData();

                    pjd["iiid"] = dr["iiid"].ToString();

                    pjd["Money"] = dr["Money"].ToString();
                    // Commas in bztx become spaces, e.g. a,b,c is sent as a b c.
                    pjd["bztx"] = dr["bztx"].ToString().Replace(",", " ");
                    pjd["gzyear"] = dr["gzyear"].ToString();
                    pjd["pname"] = dr["pname"].ToString();
                    pjd["diqu"] = dr["diqu"].ToString();
                    pjd["uptime"] = dr["uptime"].ToString();
                    pjd["zpzw"] = dr["zpzw"].ToString();
                    // Here the raw qyimg column is sent, not the ShowLogo result that pic uses.
                    pjd["img"] = dr["qyimg"].ToString();
                    pjd["xueli"] = dr["xueli"].ToString();
                    pjd["qyname"] = BrivaNor.BLL.CommonFunction.Str.StrEncode.DisplayString(dr["qyname"].ToString(), 10);

                    jd.Add(pjd);
                }

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "newJob")
            {
                // Same query and mapping as jinji but without the urgent filter, so urgent posts
                // can appear in both lists; the 12 newest by update time.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "SELECT TOP 12 bztx, f.Name as diqu, ii.uptime, c.pname,c.qyname, ii.id as iiid, ii.zpzw, c.qyimg, e.name as gzyear, s.name as Money, edu.name as xueli  FROM [Company_Basemeans] c join invite_info ii on (c.pname=ii.qyname)  join ExperienceType e on (e.ID = ii.ExperienceID)  join SalaryType s on ii.SalaryTypeID=s.id join EducationType edu on (edu.id=ii.EducationTypeID) join FromTree f on (f.id=ii.zpfromid)  where IsPast=1 order by ii.uptime desc", null);
                var jd = new LitJson.JsonData();

                foreach (DataRow dr in dt.Rows)
                {
                    var pjd = new LitJson.JsonData();
                    pjd["iiid"] = dr["iiid"].ToString();

                    pjd["bztx"] = dr["bztx"].ToString().Replace(",", " ");
                    pjd["Money"] = dr["Money"].ToString();
                    pjd["gzyear"] = dr["gzyear"].ToString();
                    pjd["pname"] = dr["pname"].ToString();
                    pjd["diqu"] = dr["diqu"].ToString();
                    pjd["uptime"] = dr["uptime"].ToString();
                    pjd["zpzw"] = dr["zpzw"].ToString();
                    pjd["img"] = dr["qyimg"].ToString();
                    pjd["xueli"] = dr["xueli"].ToString();
                    pjd["qyname"] = BrivaNor.BLL.CommonFunction.Str.StrEncode.DisplayString(dr["qyname"].ToString(), 10);

                    jd.Add(pjd);
                }

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "newsLeft")
            {
                // Returns the 10 most viewed articles by LookCount, highest first. Only id and a
                // title shaped by FormatLeft with 15, 15 are sent.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 10 ac.id, ac.title, ac.Content from Article_Content ac order by ac.LookCount desc", null);

                var jd = new LitJson.JsonData();

                foreach (DataRow dr in dt.Rows)
                {
                    var pjd = new LitJson.JsonData();
                    pjd["id"] = dr["id"].ToString();

                    pjd["title"] = ClassLibrary1.strClass.FormatLeft(dr["title"].ToString(), 15, 15);

                    jd.Add(pjd);
                }

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "newsList")
            {
                // Returns up to 16 of the newest articles by id whose pid is not 1.
                DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 16 ac.id, ac.title, ac.Content, addtime from Article_Content ac where ac.pid!=1 order by ac.id desc", null);

                var jd = new LitJson.JsonData();

                var top2 = new LitJson.JsonData();

                // Rows 0 and 1 go to top2, with FormatLeft 11, 11 and no date. Every later row
                // goes to jd, with FormatLeft 22, 22 and addtime. With 16 rows that gives 2 in top
                // and 14 in other. With 2 or fewer rows, nothing is added to other.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (i < 2)
                    {
                        var pjd = new LitJson.JsonData();
                        pjd["id"] = dt.Rows[i]["id"].ToString();

                        pjd["title"] = ClassLibrary1.strClass.FormatLeft(dt.Rows[i]["title"].ToString(), 11, 11);

                        top2.Add(pjd);

                        
                    }
                    else
                    {
                        var pjd = new LitJson.JsonData();
                        pjd["id"] = dt.Rows[i]["id"].ToString();
                        pjd["addtime"] = dt.Rows[i]["addtime"].ToString();

                        pjd["title"] = ClassLibrary1.strClass.FormatLeft(dt.Rows[i]["title"].ToString(), 22, 22);

                        jd.Add(pjd);
                    }
                }
                

                // The reply is one object with keys top and other, not a bare array like the other
                // actions.
                LitJson.JsonData top = new LitJson.JsonData();
                top["top"] = top2;
                top["other"] = jd;


                c1.JsonWrite(0, top);
            }

            if (c1.q("action") == "newsPerson")
            {
                // Calls Resumes.List4Show_Mini with the 所有人可见 list type and 12 as the second
                // argument.
                List<BrivaNor.Model.Person.Resume.Model.ResumeListItemMini> l = BrivaNor.BLL.Person.Resumes.List4Show_Mini(new BrivaNor.Model.Person.Resume.Model.ResumeSearchKey()
                {
                    ListType = BrivaNor.Model.Person.Resume.Enums.ResumeListType.所有人可见
                }, 12);

                var jd = new LitJson.JsonData();

                foreach (BrivaNor.Model.Person.Resume.Model.ResumeListItemMini item in l)
                {
                    var pjd = new LitJson.JsonData();
                    pjd["ResumeID"] = item.ResumeID.ToString();

                    // Picture and Sex are both passed to GetSexLogo, and its result is sent as
                    // Picture instead of the raw picture value.
                    pjd["Picture"] = BrivaNor.BLL.Person.Resumes.GetSexLogo(item.Picture.ToString(), item.Sex);
                    pjd["RealName"] = item.RealName.ToString();
                    pjd["sex"] = item.Sex.ToString();
                    // Some keys differ from the property names: SalaryTypeName is sent as money,
                    // ExperienceName as exp, EducationTypeName as edu and JobTreeName as jobname.
                    pjd["money"] = item.SalaryTypeName.ToString();
                    pjd["age"] = item.Age.ToString();
                    pjd["exp"] = item.ExperienceName.ToString();
                    pjd["edu"] = item.EducationTypeName.ToString();
                    pjd["jobname"] = item.JobTreeName.ToString();
                    pjd["WorkCityName"] = item.WorkCityName.ToString();

                    jd.Add(pjd);
                }

                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "link")
            {
                // Uses the DAL.Basic helper, which takes only the SQL text. Rows are limited to
                // fixed PageOk and PageType values and sorted by orderID, highest first. Every
                // matching row is returned.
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
        /// Returning false makes ASP.NET create a new handler, with new UI and c1 fields, for every
        /// request instead of pooling one.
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
