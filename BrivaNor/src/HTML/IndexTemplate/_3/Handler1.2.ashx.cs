/*
 * Serves the template 3 home page's JSON data. ProcessRequest compares the value from
 * c1.q("action") with each action name in turn. On a match it loads rows through JobTree, FastAD,
 * Resumes or raw SQL via DbHelper, maps selected columns into LitJson JsonData objects, and passes
 * the result to c1.JsonWrite with 0. All checks are independent if statements, so an unknown
 * action passes every test and leaves only the text/plain content type set. The postings branches
 * join company, posting and lookup tables by name and id, and several row counts come from string
 * settings on the UI field.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using BrivaNor.Code;
using LitJson;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.Config;
using BrivaNor.BLL;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.Str;
using ClassLibrary1;
using System.Data.Common;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.BLL.AD;
using BrivaNor.Model.AD;

namespace BrivaNor.HTML.IndexTemplate._3
{
    /// <summary>
    /// Handler1 的摘要说明
    /// </summary>
    public class Handler1 : IHttpHandler
    {
        /// <summary>
        /// Created with each handler instance. Its default_* strings are parsed with int.Parse or
        /// concatenated into TOP clauses, so a non-numeric value causes a FormatException or an SQL
        /// error.
        /// </summary>
        UIConfig UI = new UIConfig();
        Class1 c1 = new Class1();
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            //判断热门搜索
            if (c1.q("action") == "hotsearch")
            {
                #region 热门搜索
                // Takes the first table of the DataSet returned by JobTree.RandomGetList(13) and
                // sends its id and name columns as hot-search entries.
                DataTable dtSearch = JobTree.RandomGetList(13).Tables[0];
                JsonData jsSearch = new JsonData();
                foreach (DataRow dr in dtSearch.Rows)
                {
                    JsonData jsitem = new JsonData();
                    jsitem["id"] = dr["id"].ToString();
                    jsitem["name"] = dr["name"].ToString();
                    jsSearch.Add(jsitem);
                }
                c1.JsonWrite(0, jsSearch);
                #endregion
            }
            //全局配置
            if (c1.q("action") == "globla")
            {
                JsonData UIJs = new JsonData();
                UIJs["Phone"] = UI.Phone;
                c1.JsonWrite(0, UIJs);
            }
            //首页幻灯
            if (c1.q("action") == "adFlash")
            {
                #region 幻灯
                // Reads every Index_ADFlash row, highest id first.
                DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, "select * from Index_ADFlash order by id desc", null);
                JsonData array = new JsonData();
                // The using statement's body is the while loop, so the reader is disposed once the
                // last row is read or an exception escapes.
                using (dr)
                while (dr.Read())
                {
                    JsonData li = new JsonData();
                    // A NULL adimage leaves just the /AD/UploadAdPic/ prefix, since
                    // DBNull.ToString() returns an empty string and concatenating null adds
                    // nothing.
                    li["img"] = "/AD/UploadAdPic/" + dr["adimage"]?.ToString();
                    li["url"] = dr["adurl"].ToString();
                    array.Add(li);
                }
                c1.JsonWrite(0, array);
                #endregion
            }
            //首页广告
            if (c1.q("action") == "ad")
            {
                #region 首页广告
                // Builds ad1, ad2 and ad3 from ad types 12, 13 and 14. Each key appears only if
                // its type returned ads, so the client must treat all three as optional.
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
                #region VIP企业
                // The TOP count comes from default_qyvipCount. Without ORDER BY, which IsPast=1
                // companies are chosen is left to the database.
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
            //首页紧急职位
            if (c1.q("action") == "jinji")
            {
                #region 紧急职位
                // Fetches urgent postings with their display labels. The inner joins to
                // ExperienceType, SalaryType, EducationType and FromTree drop any posting whose
                // ids have no match in those tables. Urgency is compared with the integer value of
                // InviteInfoUrgent.紧急.
                DataTable dtpic = DbHelper.ExecuteTable(CommandType.Text, "SELECT TOP " + UI.default_urgentCount
                + " bztx, f.Name as diqu, ii.uptime, c.pname,c.qyname, ii.id as iiid, ii.zpzw, c.qyimg, e.name as gzyear, s.name as Money, edu.name as xueli "
                + " FROM [Company_Basemeans] c"
                + " join invite_info ii on (c.pname=ii.qyname) "
                + " join ExperienceType e on (e.ID = ii.ExperienceID) "
                + " join SalaryType s on ii.SalaryTypeID=s.id"
                + " join EducationType edu on (edu.id=ii.EducationTypeID)"
                + " join FromTree f on (f.id=ii.zpfromid) "
                + " where ii.urgent=" + ((int)InviteInfoUrgent.紧急).ToString() + " and IsPast=1");
                JsonData pics = new JsonData();
                foreach (DataRow dr in dtpic.Rows)
                {
                    JsonData pic = new JsonData();
                    pic["iiid"] = dr["iiid"].ToString();
                    pic["Money"] = dr["Money"].ToString();
                    // Commas in bztx become spaces, so "A,B,C" is sent as "A B C".
                    pic["bztx"] = dr["bztx"].ToString().Replace(",", " ");
                    pic["gzyear"] = dr["gzyear"].ToString();
                    pic["pname"] = dr["pname"].ToString();
                    pic["diqu"] = dr["diqu"].ToString();
                    pic["uptime"] = dr["uptime"].ToString();
                    pic["zpzw"] = dr["zpzw"].ToString();
                    pic["img"] = dr["qyimg"].ToString();
                    pic["xueli"] = dr["xueli"].ToString();
                    pic["qyname"] = StrEncode.DisplayString(dr["qyname"].ToString(), 10);
                    pics.Add(pic);
                }
                c1.JsonWrite(0, pics);
                #endregion
            }
            //首页最新职位
            if (c1.q("action") == "newJob")
            {
                #region 新职位
                // Uses the same columns and joins as jinji but has no urgency filter; it sorts by
                // newest uptime first and is limited by default_qyCount.
                DataTable dtpic = DbHelper.ExecuteTable(CommandType.Text, "SELECT TOP " + UI.default_qyCount 
                + " bztx, f.Name as diqu, ii.uptime, c.pname,c.qyname, ii.id as iiid, ii.zpzw, c.qyimg, e.name as gzyear, s.name as Money, edu.name as xueli "
                + " FROM [Company_Basemeans] c"
                + " join invite_info ii on (c.pname=ii.qyname) " 
                + " join ExperienceType e on (e.ID = ii.ExperienceID) "
                + " join SalaryType s on ii.SalaryTypeID=s.id"
                + " join EducationType edu on (edu.id=ii.EducationTypeID)"
                + " join FromTree f on (f.id=ii.zpfromid) "
                + " where IsPast=1 order by ii.uptime desc");
                JsonData pics = new JsonData();
                foreach (DataRow dr in dtpic.Rows)
                {
                    JsonData pic = new JsonData();
                    pic["iiid"] = dr["iiid"].ToString();
                    pic["bztx"] = dr["bztx"].ToString().Replace(",", " ");
                    pic["Money"] = dr["Money"].ToString();
                    pic["gzyear"] = dr["gzyear"].ToString();
                    pic["pname"] = dr["pname"].ToString();
                    pic["diqu"] = dr["diqu"].ToString();
                    pic["uptime"] = dr["uptime"].ToString();
                    pic["zpzw"] = dr["zpzw"].ToString();
                    pic["img"] = dr["qyimg"].ToString();
                    pic["xueli"] = dr["xueli"].ToString();
                    pic["qyname"] = StrEncode.DisplayString(dr["qyname"].ToString(), 10);
                    pics.Add(pic);
                }
                c1.JsonWrite(0, pics);
                #endregion
            }
            //首页资讯
            if (c1.q("action") == "newsLeft")
            {
                #region 资讯
                // Takes the ten most-viewed articles across all classes by LookCount; titles go
                // through FormatLeft with 15 and 15.
                DataTable dtnews = DbHelper.ExecuteTable(CommandType.Text, "select top 10 ac.id, ac.title, ac.Content from Article_Content ac order by ac.LookCount desc");
                JsonData dts = new JsonData();
                foreach (DataRow dr in dtnews.Rows)
                {
                    JsonData dt = new JsonData();
                    dt["id"] = dr["id"].ToString();
                    dt["title"] = ClassLibrary1.strClass.FormatLeft(dr["title"].ToString(), 15, 15);
                    dts.Add(dt);
                }
                c1.JsonWrite(0, dts);
                #endregion
            }
            //首页资讯2
            if (c1.q("action") == "newsList")
            {
                #region 资讯
                // Takes the sixteen newest articles outside class 1 and splits them by position.
                // Rows 0 and 1 go to top with FormatLeft 11 and no addtime; the rest go to other
                // with addtime and FormatLeft 22. With 16 rows that is 2 and 14; with a single
                // row, other gets no items.
                DataTable dtnews = DbHelper.ExecuteTable(CommandType.Text, "select top 16 ac.id, ac.title, ac.Content, addtime from Article_Content ac where ac.pid!=1 order by ac.id desc");
                JsonData dts = new JsonData();
                JsonData dts2 = new JsonData();
                for (int k = 0; k < dtnews.Rows.Count; k++)
                {
                    if (k < 2)
                    {
                        #region 第一行
                        JsonData dt2 = new JsonData();
                        dt2["id"] = dtnews.Rows[k]["id"].ToString();
                        dt2["title"] = ClassLibrary1.strClass.FormatLeft(dtnews.Rows[k]["title"].ToString(), 11, 11);
                        dts2.Add(dt2);
                        #endregion
                    }
                    else
                    {
                        #region 其他行
                        JsonData dt = new JsonData();
                        dt["id"] = dtnews.Rows[k]["id"].ToString();
                        dt["addtime"] = dtnews.Rows[k]["addtime"].ToString();
                        dt["title"] = ClassLibrary1.strClass.FormatLeft(dtnews.Rows[k]["title"].ToString(), 22, 22);
                        dts.Add(dt);
                        #endregion
                    }
                }
                // Both parts are wrapped in one object under the keys top and other.
                JsonData all = new JsonData();
                all["top"] = dts2;
                all["other"] = dts;
                c1.JsonWrite(0, all);
                #endregion
            }
            //首页简历
            if (c1.q("action") == "newsPerson")
            {
                #region 简历
                // Fetches the most recently updated resumes, with the count parsed from
                // default_rcCount, so a non-numeric setting throws a FormatException.
                List<ResumeListItemMini> itemList = Resumes.List4Show_Mini(new ResumeSearchKey
                {
                    ListType = ResumeListType.简历列表_最近更新
                }, int.Parse(UI.default_rcCount));
                JsonData dts = new JsonData();
                foreach (ResumeListItemMini item in itemList)
                {
                    JsonData dt = new JsonData();
                    dt["ResumeID"] = item.ResumeID.ToString();
                    // Picture comes from Resumes.GetSexLogo, given the stored picture and the sex,
                    // rather than the raw picture value.
                    dt["Picture"] = Resumes.GetSexLogo(item.Picture.ToString(), item.Sex);
                    dt["RealName"] = item.RealName.ToString();
                    dt["sex"] = item.Sex.ToString();
                    dt["money"] = item.SalaryTypeName.ToString();
                    dt["age"] = item.Age.ToString();
                    dt["exp"] = item.ExperienceName.ToString();
                    dt["edu"] = item.EducationTypeName.ToString();
                    dt["jobname"] = item.JobTreeName.ToString();
                    dt["WorkCityName"] = item.WorkCityName.ToString();
                    dts.Add(dt);
                }
                c1.JsonWrite(0, dts);
                #endregion
            }
            //文字链接显示
            if (c1.q("action") == "link")
            {
                #region 文字链接显示
                // Uses BrivaNor.DAL.Basic.DbHelper, not the DbHelper used above, and returns
                // approved text links, highest orderID first.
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
        /// Returning false makes ASP.NET build a fresh handler, with fresh UI and c1 fields, for
        /// every request.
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
