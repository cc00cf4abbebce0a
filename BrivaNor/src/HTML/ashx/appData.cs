/*
 * Answers client requests for job-site data as JSON. ProcessRequest reads the "action" value
 * through c1.q and runs the matching block. Each block fetches rows through business-layer calls,
 * c1.MyDataSet or DbHelper, copies the needed columns into LitJson JsonData objects, and passes
 * them to c1.JsonWrite. The blocks are separate if statements rather than else-if, so every action
 * string is compared in turn; because the names differ, only one block matches. The jobtree and
 * fromTree actions build a two-level tree once, cache it as a text file next to the handler, and
 * guard the build-or-read step with a static lock shared by all requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using LitJson;
using BrivaNor.Model.PersonYPmanage.Models;
using BrivaNor.BLL.PersonYPmanage;
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.Model.Person.Resume.Model;
using System.IO;
using System.Text;
using BrivaNor.Code;
using BrivaNor.DAL.Basic;

namespace BrivaNor.HTML.ashx
{
    /// <summary>
    /// ASP.NET calls ProcessRequest once per request. Because IsReusable is false, each request
    /// gets its own instance, so the c1 field is never shared between requests.
    /// </summary>
    public class appData : IHttpHandler
    {
        Class1 c1 = new Class1();
        /// <summary>
        /// Static, so one lock object covers every handler instance in the application. It makes
        /// the check-then-build-or-read of the tree cache files happen one request at a time.
        /// </summary>
        private static readonly object TreeFileLock = new object();
        public void ProcessRequest(HttpContext context)
        {
            // The JSON bodies written below are all sent under this plain-text content type.
            context.Response.ContentType = "text/plain";

            // Paged post listing. The search key starts from AutoFillPostSearchKey, and each
            // non-empty request value overrides one field. int.Parse throws on a non-numeric
            // salary, job or order value.
            if (c1.q("action") == "appindex")
            {
                // PageSize is fixed at 10. tmpP only receives List4Show's second out value and is
                // not read afterward.
                int RowCount = 0, tmpP = 0, PageIndex, PageSize = 10;
                // A missing or non-numeric page falls back to 1. For example, page=abc gives
                // PageIndex 1.
                if (!int.TryParse(c1.q("page"), out PageIndex)) { PageIndex = 1; }
                BrivaNor.Model.Company.Post.Model.PostSearchKey SearchKey = new BrivaNor.Model.Company.Post.Model.PostSearchKey();
                // This replaces the key built on the line above, so only the auto-filled key is
                // used.
                SearchKey = BrivaNor.BLL.Company.Posts.AutoFillPostSearchKey();

                if (!string.IsNullOrEmpty(c1.q("salary"))) { SearchKey.Salary = int.Parse(c1.q("salary")); }
                // The job value is appended to JobTree rather than replacing it, so any entries
                // already in the auto-filled key stay in the filter.
                if (!string.IsNullOrEmpty(c1.q("job"))) { SearchKey.JobTree.Add(int.Parse(c1.q("job"))); }
                if (!string.IsNullOrEmpty(c1.q("order"))) { SearchKey.PublishDate = int.Parse(c1.q("order")); }
                if (!string.IsNullOrEmpty(c1.q("fromID"))) { SearchKey.FromCity = c1.q("fromID"); }
                if (!string.IsNullOrEmpty(c1.q("keyword"))) { SearchKey.Keyword = c1.q("keyword"); }
                // Each alias here must match a name read from the rows below (PostID, PostName,
                // CompanyName, CompanyPname, LatestUpdate, qyimg, diqu, xueli, Money). If a name
                // is changed on only one side, the row lookup throws.
                string strSelect = "a.id as PostID,a.zpzw as PostName,company.qyname as CompanyName,a.qyname as CompanyPname,a.uptime as LatestUpdate, company.qyimg, city.name as diqu,et.name as xueli, st.name as Money ";
                DataTable DTnews = BrivaNor.BLL.Company.Posts.List4Show(SearchKey, PageIndex, PageSize, strSelect, out RowCount, out tmpP);
                JsonData jd = new JsonData();
                foreach (DataRow DRnews in DTnews.Rows)
                {
                    JsonData json = new JsonData();
                    json["CompanyPname"] = DRnews["CompanyPname"].ToString();
                    // The raw qyimg value is passed through ShowLogo with argument 1 before it is
                    // sent.
                    json["Logo"] = BrivaNor.BLL.Company.FileManage.ShowLogo(DRnews["qyimg"].ToString(), 1);
                    json["pid"] = Convert.ToInt32(DRnews["PostID"]);
                    json["diqu"] = DRnews["diqu"].ToString();
                    json["xueli"] = DRnews["xueli"].ToString();
                    json["Money"] = DRnews["Money"].ToString();
                    json["pname"] = (DRnews["PostName"].ToString());
                    json["LatestUpdate"] = (DRnews["LatestUpdate"].ToString());
                    // The company name is passed through DisplayString with 16, while CompanyPname
                    // above is sent unchanged.
                    json["CName"] = (BrivaNor.BLL.CommonFunction.Str.StrEncode.DisplayString(DRnews["CompanyName"].ToString(), 16));
                    jd.Add(json);
                }
                // RowCount, set by List4Show, is passed as the first argument along with this
                // page's rows.
                c1.JsonWrite(RowCount, jd);
            }
            // Resume listing. Unlike appindex, page goes through int.Parse here, so a missing or
            // non-numeric page throws instead of defaulting to 1.
            if (c1.q("action") == "jianliList")
            {
                int recordCount = 0, tmpP = 0, PageIndex = int.Parse(c1.q("page")), PageSize = 10;
                ResumeSearchKey key = new ResumeSearchKey();
                key = BrivaNor.BLL.Person.Resumes.AutoFillResumeSearchKey();
                if (!string.IsNullOrEmpty(c1.q("keyword"))) { key.Keyword = c1.q("keyword"); }
                // The number is cast straight to ResumeSearchOrderBy. An enum cast accepts any
                // int, even one with no named member.
                if (!string.IsNullOrEmpty(c1.q("OrderBy"))) { int OrderBy = int.Parse(c1.q("OrderBy")); key.OrderBy = (BrivaNor.Model.Person.Resume.Enums.ResumeSearchOrderBy)OrderBy; }

                if (!string.IsNullOrEmpty(c1.q("city")))
                {
                    int expectCity = int.Parse(c1.q("city"));
                    key.ExpectCity = expectCity;
                }

                var DTresume = BrivaNor.BLL.Person.Resumes.List4Show_All(key, PageIndex, PageSize, out recordCount, out tmpP);
                // JsonMapper serializes the whole result of List4Show_All, so the JSON field names
                // follow that result's own members.
                c1.JsonWrite(recordCount, JsonMapper.ToJson(DTresume));
            }
            // Banner list for ad type 1, sent as url/imgUrl pairs. An empty ad list yields one
            // fixed fallback entry instead of an empty array.
            if (c1.q("action") == "showBanner")
            {
                List<BrivaNor.Model.AD.FastAdItem4Show> AdList = BrivaNor.BLL.AD.FastAD.GetAds4Show(new BrivaNor.Model.AD.FastAdSearchKey() { AdTypeID = 1 });
                JsonData json = new JsonData();
                if (AdList.Count == 0)
                {
                    JsonData json2 = new JsonData();
                    json2["url"] = "http://www.jobsite.example";
                    json2["imgUrl"] = "title.gif";
                    json.Add(json2);
                }
                else
                {
                    foreach (var item in AdList)
                    {
                        JsonData json2 = new JsonData();
                        json2["url"] = item.Go_URL;
                        json2["imgUrl"] = item.Img_URL;
                        json.Add(json2);
                    }
                }
                // The first argument is 0 here, as in the other lookup actions. Only the paged
                // actions pass a count from the query.
                c1.JsonWrite(0, json);
            }
            // Joins the company base record to its postings and lookup tables. A pid of "0"
            // selects by the company's pname; any other pid selects the posting whose id matches.
            if (c1.q("action") == "showCompany")
            {
                string sql = "select a.qyname, info.zpzw, info.zprs, f.Name as diqu, a.qyjj, info.zpother, a.qyimg, ct.name as CompanyTypeName, a.bztx, info.qylxfs, info.zpman, info.zpmobile, ex.Name as gzyj, edu.Name as xueli, salary.name as money, size.name as qySize  from Company_Basemeans a  left join Invite_Info info on (a.pname = info.qyname) left join SalaryType salary on (salary.id=info.SalaryTypeID) left join FromTree f on (f.id = info.zpfromid) left join EducationType edu on (edu.id=info.EducationTypeID) left join ExperienceType ex on(ex.ID = info.ExperienceID) left join CompanySizeType size on (size.id=a.CompanySizeTypeID) left join CompanyType ct on ct.id = a.CompanyTypeID";
                if (c1.q("pid") == "0")
                {
                    // Single quotes are doubled before the value goes inside the quoted SQL
                    // literal, so O'Neil becomes O''Neil. A null pname becomes an empty string.
                    sql += " where a.pname='" + (c1.q("pname") ?? "").Replace("'", "''") + "'";
                }
                else
                {
                    // pid is compared as a quoted literal, so this code never parses it as a
                    // number.
                    sql += " where info.id = '" + (c1.q("pid") ?? "").Replace("'", "''") + "'";
                }
                DataTable dt = c1.MyDataSet(sql, "showCompany").Tables[0];
                JsonData jd = new JsonData();
                // The posting join is a left join on the company name. A company with three
                // postings gives three rows, each sent as its own object with the company fields
                // repeated.
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData json = new JsonData();
                    json["qyname"] = dr["qyname"].ToString();
                    json["qyimg"] = BrivaNor.BLL.Company.FileManage.ShowLogo(dr["qyimg"].ToString(), 1);
                    json["diqu"] = dr["diqu"].ToString();
                    json["qyjj"] = dr["qyjj"].ToString();
                    json["bztx"] = dr["bztx"].ToString();
                    json["money"] = dr["money"].ToString();
                    json["CompanyTypeName"] = dr["CompanyTypeName"].ToString();
                    json["zpzw"] = dr["zpzw"].ToString();
                    json["zprs"] = dr["zprs"].ToString();
                    // Carriage returns become <br /> tags so line breaks show in HTML. Line feeds
                    // are left in place.
                    json["zpother"] = dr["zpother"].ToString().Replace("\r", "<br />");
                    json["zpman"] = dr["zpman"].ToString();
                    json["zpmobile"] = dr["zpmobile"].ToString();
                    json["qylxfs"] = dr["qylxfs"].ToString();
                    json["gzyj"] = dr["gzyj"].ToString();
                    json["xueli"] = dr["xueli"].ToString();
                    json["CompanyTypeName"] = dr["CompanyTypeName"].ToString();
                    json["qySize"] = dr["qySize"].ToString();
                    jd.Add(json);
                }
                c1.JsonWrite(0, jd);
            }
            // ORDER BY NewID() gives a new random order on each execution, so top 3 picks three
            // random postings per request.
            if (c1.q("action") == "randomZw")
            {
                string sql = "select top 3 info.qyname, info.id, info.zpzw, s.Name as Money, f.name as city, info.zprs, edu.Name as xueli, ex.name as gzjy, cb.qyimg  from invite_info info left join SalaryType s on (s.id=info.SalaryTypeID) left join company_basemeans cb on (cb.pname=info.qyname) left join FromTree f on (f.id = info.zpfromid) left join EducationType edu on (edu.id=info.EducationTypeID) left join ExperienceType ex on(ex.ID = info.ExperienceID) order by NewID()";
                DataTable dt = c1.MyDataSet(sql, "showCompany").Tables[0];
                JsonData jd = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData json = new JsonData();
                    json["id"] = dr["id"].ToString();
                    json["qyname"] = dr["qyname"].ToString();
                    json["zpzw"] = dr["zpzw"].ToString();
                    json["Money"] = dr["Money"].ToString();
                    json["city"] = dr["city"].ToString();
                    json["zprs"] = dr["zprs"].ToString();
                    json["xueli"] = dr["xueli"].ToString();
                    json["gzjy"] = dr["gzjy"].ToString();
                    json["qyimg"] = BrivaNor.BLL.Company.FileManage.ShowLogo(dr["qyimg"].ToString(), 1);
                    jd.Add(json);
                }
                c1.JsonWrite(0, jd);
            }
            // Every posting whose qyname equals pname, unpaged. The quote doubling follows the
            // same rule as in showCompany.
            if (c1.q("action") == "zwList")
            {
                string sql = "select info.id, info.qyname, info.zpzw, s.Name as Money, f.name as city, info.zprs, edu.Name as xueli, ex.name as gzjy, cb.qyimg  from invite_info info left join SalaryType s on (s.id=info.SalaryTypeID) left join company_basemeans cb on (cb.pname=info.qyname) left join FromTree f on (f.id = info.zpfromid) left join EducationType edu on (edu.id=info.EducationTypeID) left join ExperienceType ex on(ex.ID = info.ExperienceID) where info.qyname='" + (c1.q("pname") ?? "").Replace("'", "''") + "'";
                DataTable dt = c1.MyDataSet(sql, "showCompany").Tables[0];
                JsonData jd = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData json = new JsonData();
                    json["id"] = dr["id"].ToString();
                    json["qyname"] = dr["qyname"].ToString();
                    json["zpzw"] = dr["zpzw"].ToString();
                    json["Money"] = dr["Money"].ToString();
                    json["city"] = dr["city"].ToString();
                    json["zprs"] = dr["zprs"].ToString();
                    json["xueli"] = dr["xueli"].ToString();
                    json["gzjy"] = dr["gzjy"].ToString();
                    jd.Add(json);
                }
                c1.JsonWrite(0, jd);
            }
            // The action name serves as both the cache file name and the table name. This
            // condition limits it to these two values before it reaches the file path and the SQL
            // below.
            if (c1.q("action") == "jobtree" || c1.q("action") == "fromTree")
            {
                string file = context.Server.MapPath("~/html/ashx/" + c1.q("action") + ".txt");
                // The lock covers both the existence check and the write. A second request waits
                // until the first has written the file, then reads that file instead of rebuilding
                // it.
                lock (TreeFileLock)
                {
                if (System.IO.File.Exists(file))
                {
                    StreamReader sr = new StreamReader(file);
                    string data = sr.ReadToEnd();
                    sr.Close();
                    context.Response.Write(data);
                    // Response.End ends the request by throwing ThreadAbortException. The lock
                    // statement's implicit finally still releases TreeFileLock.
                    context.Response.End();
                }
                else
                {
                    // Top-level nodes are the rows with pid 0. A higher orderID sorts first.
                    string sql = "select * from " + c1.q("action") + " where pid=0 order by orderID desc";
                    DataTable dt = c1.MyDataSet(sql, "tb1").Tables[0];
                    JsonData jdAll = new JsonData();
                    foreach (DataRow dr in dt.Rows)
                    {
                        JsonData json = new JsonData();
                        json["value"] = dr["id"].ToString();
                        json["label"] = dr["name"].ToString();

                        // One extra query per top-level node fetches its direct children. Levels
                        // below that are never read.
                        string sql2 = "select * from " + c1.q("action") + " where pid=" + dr["id"] + " order by orderID desc";
                        JsonData jdChild = new JsonData();
                        DataTable dt2 = c1.MyDataSet(sql2, "tb2").Tables[0];
                        // A node without children gets itself as its only child, so every
                        // top-level entry has a non-empty children list. For example, row id 5
                        // named X with no children yields children [{value "5", label "X"}].
                        if (dt2.Rows.Count < 1)
                        {
                            JsonData json3 = new JsonData();
                            json3["value"] = dr["id"].ToString();
                            json3["label"] = dr["name"].ToString();
                            jdChild.Add(json3);
                        }
                        else
                        {
                            foreach (DataRow dr2 in dt2.Rows)
                            {
                                JsonData json2 = new JsonData();
                                json2["value"] = dr2["id"].ToString();
                                json2["label"] = dr2["name"].ToString();
                                jdChild.Add(json2);
                            }
                        }
                        json["children"] = jdChild;
                        jdAll.Add(json);
                    }
                    // The {code: 0, msg: [...]} wrapper is written both to the cache file and to
                    // the response, so cached and freshly built answers carry the same JSON text.
                    JsonData finalJ = new JsonData();
                    finalJ["code"] = 0;
                    finalJ["msg"] = jdAll;
                    // With append set to false, any existing file is overwritten. The file is
                    // built only when it is absent, so later changes to the table do not appear
                    // until the file is removed.
                    StreamWriter sw = new StreamWriter(file, false, System.Text.Encoding.UTF8);
                    sw.Write(finalJ.ToJson());
                    sw.Flush();
                    sw.Close();
                    // HttpContext.Current refers to the same request as context here.
                    HttpContext.Current.Response.Write(finalJ.ToJson());
                    HttpContext.Current.Response.End();
                }
                }
            }
            // Flat lookup tables. The action name is the table name, and each row becomes a
            // value/label pair from its id and name columns. Only the six names listed in this
            // condition reach the query.
            if (c1.q("action") == "tradeTree" || c1.q("action") == "SalaryType" || c1.q("action") == "EducationType" || c1.q("action") == "ExperienceType" || c1.q("action") == "CompanySizeType" || c1.q("action") == "CompanyType")
            {
                string sql = "select * from " + c1.q("action");
                DataTable dt = c1.MyDataSet(sql, "tb1").Tables[0];
                JsonData jdAll = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData json = new JsonData();
                    json["value"] = dr["id"].ToString();
                    json["label"] = dr["name"].ToString();
                    jdAll.Add(json);
                }
                c1.JsonWrite(0, jdAll);
            }
            // This table uses PersonNowStatus_ID and Name as its columns, so it needs its own
            // block rather than sharing the one above.
            if (c1.q("action") == "PersonNowStatus")
            {
                string sql = "select * from " + c1.q("action");
                DataTable dt = c1.MyDataSet(sql, "tb1").Tables[0];
                JsonData jdAll = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData json = new JsonData();
                    json["value"] = dr["PersonNowStatus_ID"].ToString();
                    json["label"] = dr["Name"].ToString();
                    jdAll.Add(json);
                }
                c1.JsonWrite(0, jdAll);
            }
            // Invitations sent to the person named by pname. Rows must have WhoSend 'Company' and
            // isPast equal to the integer value of WhoSendType.Company_Invite. The inner join
            // drops any record with no matching company pname.
            if (c1.q("action") == "getPersonYP")
            {
                string sql = "select yp.*, cb.qylxr, cb.id as qyid, cb.qyname, cb.pname, cb.qydizhi, cb.qylxmobile, cb.bztx, cb.qyemail, yp.addtime from Person_YPmanage yp join Company_Basemeans cb on (cb.pname=yp.companySessName) where yp.PersonSessName='" + (c1.q("pname") ?? "").Replace("'", "''") + "' and yp.WhoSend ='Company' and yp.isPast=" + (int)WhoSendType.Company_Invite;
                DataTable dt = c1.MyDataSet(sql, "personYP").Tables[0];
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData json2 = new JsonData();
                    json2["id"] = dr["id"].ToString();
                    json2["qyid"] = dr["qyid"].ToString();
                    json2["pname"] = dr["pname"].ToString();
                    json2["whosend"] = dr["whosend"].ToString();
                    json2["isPast"] = dr["isPast"].ToString();
                    json2["qyname"] = dr["qyname"].ToString();
                    json2["qydizhi"] = dr["qydizhi"].ToString();
                    json2["qylxmobile"] = dr["qylxmobile"].ToString();
                    json2["bztx"] = dr["bztx"].ToString();
                    json2["qyemail"] = dr["qyemail"].ToString();
                    json2["addtime"] = dr["addtime"].ToString();
                    json2["qylxr"] = dr["qylxr"].ToString();
                    json.Add(json2);
                }
                c1.JsonWrite(0, json);
            }
            // Records the person sent. The inner joins drop any record whose company pname or
            // PostID has no match. Every selected column is copied as text, so adding a column to
            // the query adds a JSON field.
            if (c1.q("action") == "getPersonYP_send")
            {
                string sql = "select yp.*, cb.qylxr, cb.qyname, cb.pname, cb.qydizhi, cb.qylxmobile, cb.bztx, cb.qyemail, yp.addtime, info.zpzwid, info.zpzw, info.id as infoid from Person_YPmanage yp inner join Company_Basemeans cb on (cb.pname=yp.companySessName) inner join invite_info info on (info.id=yp.PostID)  where yp.PersonSessName='" + (c1.q("pname") ?? "").Replace("'", "''") + "' and yp.WhoSend ='Person'";
                DataTable dt = c1.MyDataSet(sql, "personYP").Tables[0];
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData json2 = new JsonData();
                    foreach (DataColumn dc in dt.Columns)
                    {
                        json2[dc.ColumnName] = dr[dc.ColumnName].ToString();
                    }
                    json.Add(json2);
                }
                c1.JsonWrite(0, json);
            }
            // Collected posts for the user named in the posted body. PersonYPmanage.GetData
            // receives a key with WhoSend set to Person_Collection and 100 as its second argument.
            if (c1.q("action") == "shoucang")
            {
                var SearchKey = new SearchKey();
                // Form.ToString gives the URL-encoded form text. After UrlDecode it must parse as
                // a JSON object with a _user member, or ToObject or the lookup throws.
                JsonData _user = JsonMapper.ToObject(context.Server.UrlDecode(context.Request.Form.ToString()));
                SearchKey.PersonPName = _user["_user"].ToString();
                SearchKey.WhoSend = BrivaNor.Model.PersonYPmanage.Enums.WhoSendType.Person_Collection;
                DataTable dt = PersonYPmanage.GetData(SearchKey, 100);
                JsonData json = new JsonData();
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        JsonData json2 = new JsonData();
                        foreach (DataColumn dc in dt.Columns)
                        {
                            json2[dc.ColumnName] = dr[dc.ColumnName].ToString();
                        }
                        // These keys are written after the generic column copy. companyName
                        // carries the companypname value under a different key; the other three
                        // reuse the row's own column values.
                        json2["postid"] = dr["postid"].ToString();
                        json2["postname"] = dr["postname"].ToString();
                        json2["companyName"] = dr["companypname"].ToString();
                        json2["addtime"] = dr["addtime"].ToString();
                        json.Add(json2);
                    }
                    c1.JsonWrite(0, json);
                }
                else
                {
                    // -1 with an empty payload signals that the person has no collected posts.
                    c1.JsonWrite(-1, "");
                }
            }
            // A missing or non-numeric id leaves id at 0 after TryParse, so the query runs with
            // id=0. Only the first column of the first row, studyhis, is returned as text.
            if (c1.q("action") == "readEdu")
            {
                int id;
                int.TryParse(c1.q("id"), out id);
                string sql = "select studyhis from Person_Basemeans where id=" + id;
                DataTable dt = c1.MyDataSet(sql, "stu").Tables[0];
                if (dt.Rows.Count > 0) { c1.JsonWrite(0, dt.Rows[0][0].ToString()); } else { c1.JsonWrite(-1, ""); }
            }
            if (c1.q("action") == "readWillJob")
            {
                // GetFullResumes receives null as its first argument and the pname value as its
                // second.
                string Pname = c1.q("pname");
                DataTable dt_fullList = BrivaNor.BLL.Person.Resumes.GetFullResumes(null, Pname);
                if (dt_fullList != null && dt_fullList.Rows.Count > 0)
                {
                    JsonData json = new JsonData();
                    foreach (DataRow dr in dt_fullList.Rows)
                    {
                        JsonData json2 = new JsonData();
                        foreach (DataColumn dc in dt_fullList.Columns)
                        {
                            json2[dc.ColumnName] = dr[dc.ColumnName].ToString();
                        }
                        json.Add(json2);
                    }
                    c1.JsonWrite(0, json);
                }
                else
                {
                    // -1 with "no data" covers both a null table and an empty one.
                    c1.JsonWrite(-1, "no data");
                }

            }
            // Looks up the person whose mobile equals the posted phone field. Only the mobile
            // column is matched in this query.
            if (c1.q("action") == "login")
            {
                JsonData _user = JsonMapper.ToObject(context.Server.UrlDecode(context.Request.Form.ToString()));
                string name = _user["phone"].ToString();
                Person_Basemeans pb = new Person_Basemeans();

                // status.name is added as statusName next to every Person_Basemeans column, using
                // a left join so people with no matching status still return.
                string sql = "select *, status.name as statusName from Person_Basemeans pb left join PersonNowStatus status on (pb.status=status.PersonNowStatus_ID) where mobile='" + name.Replace("'", "''") + "'";
                DataTable dt = c1.MyDataSet(sql, "pb").Tables[0];

                if (dt.Rows.Count > 0)
                {
                    JsonData json = new JsonData();
                    foreach (DataRow dr in dt.Rows)
                    {
                        JsonData json2 = new JsonData();
                        foreach (DataColumn dc in dt.Columns)
                        {
                            json2[dc.ColumnName] = dr[dc.ColumnName].ToString();
                        }
                        json.Add(json2);
                    }

                    // All matching rows are sent, each with every column converted to text. If
                    // several people share one mobile number, each appears in the array.
                    c1.JsonWrite(0, json);
                }
                else
                {
                    c1.JsonWrite(-1, "");
                }
            }
            if (c1.q("action") == "aboutMe")
            {
                // This block calls DbHelper.ExecuteTable directly rather than c1.MyDataSet. Every
                // PageAbout row is returned with its help column.
                DataTable dt = DbHelper.ExecuteTable("select help from PageAbout");
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    JsonData json2 = new JsonData();
                    foreach (DataColumn dc in dt.Columns)
                    {
                        json2[dc.ColumnName] = dr[dc.ColumnName].ToString();
                    }
                    json.Add(json2);
                }
                c1.JsonWrite(0, json);
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler for each request instead of pooling
        /// instances.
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
