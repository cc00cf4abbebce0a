/*
 * Serves a mobile app's JSON data requests. ProcessRequest compares the action value that c1.q
 * returns against a fixed set of names and runs the matching branch. Most branches build a LitJson
 * JsonData array or object from database rows, business-layer lists or a version file, then pass
 * it to c1.JsonWrite. The first argument is 0 on success, -1 when nothing was found, or the total
 * page count for paged lists. The job and region tree branches instead write a cached text file
 * straight to the response under a shared static lock. Values spliced inside quoted SQL literals
 * go through SqlEscape first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;
using System.Data;
using BrivaNor.Code;
using LitJson;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL;
using BrivaNor.BLL.Company;
using ClassLibrary1;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.BLL.Person;
using BrivaNor.DAL.Basic;
using BrivaNor.BLL.AD;
using System.Text;
using FileManage = BrivaNor.BLL.Company.FileManage;

namespace BrivaNor.HTML.ashx {
    /// <summary>
    /// appData 的摘要说明
    /// </summary>
    public class appData : IHttpHandler {
        /// <summary>
        /// One Class1 instance per handler object; because IsReusable returns false, ASP.NET does
        /// not reuse the handler, so this field is not shared between requests.
        /// </summary>
        Class1 c1 = new Class1();
        /// <summary>
        /// Static, so one lock covers every handler instance in the application domain. It
        /// serializes the check, read-or-build and write steps on the tree cache files, so two
        /// requests cannot both find a file missing and write it at once.
        /// </summary>
        private static readonly object TreeFileLock = new object();
        /// <summary>
        /// Each branch is a separate if rather than else-if, so the action value is compared many
        /// times. Since the tested names are distinct, at most one branch produces output per
        /// request. An unrecognised action writes nothing beyond the content type.
        /// </summary>
        public void ProcessRequest(HttpContext context) {
            //获取APP版本信息的json
            context.Response.ContentType = "text/plain";
            // The first request after APPVersion.txt goes missing recreates it with default data
            // and passes the JsonData object to JsonWrite. Later requests pass the stored file
            // text as a string instead.
            if (c1.q("action") == "upAPP") {
                //文件的物理路径
                string path = context.Server.MapPath("APPVersion.txt");
                //创建流，读版本文件，输出
                if (System.IO.File.Exists(path)) {
                    // The whole file is read as one string and handed to JsonWrite without
                    // parsing, so its contents are not checked here.
                    StreamReader sr = new StreamReader(path);
                    string str = sr.ReadToEnd();
                    sr.Close();
                    c1.JsonWrite(0, str);
                } else {
                    //创建流
                    StreamWriter sw = new StreamWriter(path, false);

                    // The default record has exactly two keys, version and downURL; later requests
                    // return whatever the file holds at that point.
                    JsonData j1 = new JsonData();
                    j1["version"] = "1.0.0";
                    j1["downURL"] = "http://" + context.Request.Url.Authority + "/app.apk";
                    //json初始化版本数据，写入json文件，输出
                    sw.WriteLine(JsonMapper.ToJson(j1));
                    //flush缓冲区
                    sw.Flush();
                    //关闭流
                    sw.Close();
                    c1.JsonWrite(0, j1);
                }


            }
            //获取最新消息的json
            if (c1.q("action") == "gonggao") {
                // Only articles flagged marquee=1 are listed, and each element carries just id and
                // title.
                Article_Content ac = new Article_Content();
                DataTable dt = ac.GetList("marquee=1").Tables[0];
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows) {
                    JsonData j1 = new JsonData();
                    j1["id"] = dr["id"].ToString();
                    j1["title"] = dr["title"].ToString();
                    json.Add(j1);
                }
                c1.JsonWrite(0, json);
            }

            //获取文章详细的json
            if (c1.q("action") == "readArticle") {
                // id must be an integer string; int.Parse throws on a missing or non-numeric
                // value, so the concatenated filter is always a number.
                int id = int.Parse(c1.q("id"));
                Article_Content ac = new Article_Content();
                DataTable dt = ac.GetList("id=" + id).Tables[0];
                JsonData json = new JsonData();
                // Every column is copied as a string, then AddTime and Content are overwritten
                // below. If no row matches, the empty JsonData is sent.
                foreach (DataRow dr in dt.Rows) {
                    foreach (DataColumn col in dt.Columns) {
                        json[col.ColumnName] = dr[col.ColumnName].ToString();
                    }
                    // Drops the time part and formats the date using the server's current culture.
                    json["AddTime"] = DateTime.Parse(dr["AddTime"].ToString()).ToShortDateString();
                    json["Content"] = dr["Content"].ToString().Replace("<img src=\"/", "<img src=\"http://" + System.Web.HttpContext.Current.Request.Url.Authority + "/");
                }
                c1.JsonWrite(0, json);
            }

            //获取文章栏目json
            if (c1.q("action") == "newClass") {
                // Every article category row is returned with all of its columns as strings.
                Article_Class ac = new Article_Class();
                DataTable dt = ac.GetList("").Tables[0];
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows) {
                    JsonData j1 = new JsonData();
                    foreach (DataColumn col in dt.Columns) {
                        j1[col.ColumnName] = dr[col.ColumnName].ToString();
                    }
                    json.Add(j1);
                }
                c1.JsonWrite(0, json);
            }

            //获取文章列表json
            if (c1.q("action") == "readarticleList") {
                // pid and page are required integers. The page size is fixed at 10, and pageNum
                // and totalN are filled by the paginator but never sent to the client.
                int pid = int.Parse(c1.q("pid")); //父栏目
                int pageNum = 0;
                int totalN = 0;
                int pageNo = int.Parse(c1.q("page"));
                int pageSize = 10;

                // Rows under the given parent category, ordered by the orders column and then by
                // id, both descending.
                DataTable dt = Paginator.MyExecutePage("*", "Article_Content", "pid=" + pid, "id", "orders desc, id desc", pageNo, pageSize, out pageNum, out totalN);
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows) {
                    JsonData j1 = new JsonData();
                    j1["id"] = dr["id"].ToString();
                    j1["title"] = dr["Title"].ToString();
                    j1["AddTime"] = dr["AddTime"].ToString();
                    j1["LookCount"] = dr["LookCount"].ToString();
                    string summary = dr["Summary"].ToString();
                    // Summaries longer than 60 characters are cut to their first 60, e.g. a
                    // 75-character summary sends characters 0 to 59. Shorter ones pass whole.
                    j1["Summary"] = summary.Length > 60 ? summary.Substring(0, 60) : summary;
                    json.Add(j1);
                }
                c1.JsonWrite(0, json);
            }
            //app 首页显示职位
            if (c1.q("action") == "appindex") {
                int totalPage = 0;
                int totalItems = 0;
                int pageNumber;
                if (!int.TryParse(c1.q("page"), out pageNumber)) { pageNumber = 1; }
                int pageSize = 10;
                PostSearchKey searchModel = new PostSearchKey();
                // The instance from new is immediately replaced by the prefilled key from
                // Posts.AutoFillPostSearchKey, so the optional filters below are layered onto
                // those defaults.
                searchModel = Posts.AutoFillPostSearchKey();
                if (!string.IsNullOrEmpty(c1.q("salary"))) {
                    // Each optional filter applies only when non-empty. salary, job and order must
                    // then parse as integers or int.Parse throws. job is appended to JobTree
                    // rather than replacing it.
                    searchModel.Salary = int.Parse(c1.q("salary"));
                }
                if (!string.IsNullOrEmpty(c1.q("job"))) {
                    searchModel.JobTree.Add(int.Parse(c1.q("job")));
                }
                if (!string.IsNullOrEmpty(c1.q("order"))) {
                    searchModel.PublishDate = int.Parse(c1.q("order"));
                }
                if (!string.IsNullOrEmpty(c1.q("fromID"))) {
                    searchModel.FromCity = c1.q("fromID");
                }
                if (!string.IsNullOrEmpty(c1.q("keyword"))) {
                    searchModel.Keyword = c1.q("keyword");
                }
                #region 查询字段

                // These aliases are the column names read back from each row below; renaming one
                // means changing both places.
                string SQLColumns = "a.id as PostID,a.zpzw as PostName,company.qyname as CompanyName,a.qyname as CompanyPname,a.uptime as LatestUpdate, company.qyimg, city.name as diqu,et.name as xueli, st.name as Money ";
                #endregion
                //搜索列表
                DataTable dt = Posts.List4Show(searchModel, pageNumber, pageSize, SQLColumns, ref totalPage, ref totalItems);
                JsonData json = new JsonData();
                //处理Logo和时间显示格式
                foreach (DataRow dr in dt.Rows) {
                    JsonData j1 = new JsonData();
                    j1["CompanyPname"] = dr["CompanyPname"].ToString();
                    // The logo goes through FileManage.ShowLogo with 1 as the second argument
                    // rather than sending the raw qyimg value.
                    j1["Logo"] = FileManage.ShowLogo(dr["qyimg"].ToString(), 1);
                    j1["pid"] = Convert.ToInt32(dr["PostID"]);
                    j1["diqu"] = dr["diqu"].ToString();
                    j1["xueli"] = dr["xueli"].ToString();
                    j1["Money"] = dr["Money"].ToString();
                    j1["pname"] = dr["PostName"].ToString();
                    j1["LatestUpdate"] = dr["LatestUpdate"].ToString();
                    // The company name is passed to StrEncode.DisplayString with 16 as the second
                    // argument before it is sent.
                    j1["CName"] = StrEncode.DisplayString(dr["CompanyName"].ToString(), 16);
                    json.Add(j1);
                }
                // totalPage, filled by List4Show through ref, is passed as the first JsonWrite
                // argument instead of 0.
                c1.JsonWrite(totalPage, json);
            }

            //app首页 显示简历
            if (c1.q("action") == "jianliList") {
                int totalPage = 0;
                int totalItems = 0;
                // page is required here; int.Parse throws on a missing or non-numeric value.
                int pageNumber = int.Parse(c1.q("page"));
                int pageSize = 10;

                ResumeSearchKey searchModel = new ResumeSearchKey();
                searchModel = Resumes.AutoFillResumeSearchKey();


                if (!string.IsNullOrEmpty(c1.q("keyword"))) {
                    searchModel.Keyword = c1.q("keyword");
                }
                //排序
                if (!string.IsNullOrEmpty(c1.q("OrderBy"))) {
                    int orderby = int.Parse(c1.q("OrderBy"));
                    // The integer is cast straight to ResumeSearchOrderBy; C# accepts any integer
                    // in this cast, including values with no named member.
                    searchModel.OrderBy = (ResumeSearchOrderBy)orderby;
                }
                if (!string.IsNullOrEmpty(c1.q("city"))) {
                    int city = int.Parse(c1.q("city"));
                    searchModel.ExpectCity = city;
                }

                // The list is serialized to a JSON string with JsonMapper.ToJson before being
                // passed on, unlike the JsonData objects used by most other branches.
                List<ResumeListItemRich> list = Resumes.List4Show_All(searchModel, pageNumber, pageSize, ref totalPage, ref totalItems);
                c1.JsonWrite(totalPage, JsonMapper.ToJson(list));
            }
            
            //app 首页推荐简历
            if (c1.q("action") == "tjwilljob") {
                int totalPage = 0;
                int totalItems = 0;
                // Always the first page of 10. sqlWhere holds the numeric value of
                // ResumeStatus.Recommend, limiting the results to resumes with that status.
                int pageNumber = 1;
                int pageSize = 10;

                ResumeSearchKey searchModel = new ResumeSearchKey();
                searchModel = Resumes.AutoFillResumeSearchKey();
                searchModel.sqlWhere = " r.status=" + (int)ResumeStatus.Recommend;

                List<ResumeListItemRich> list = Resumes.List4Show_All(searchModel, pageNumber, pageSize, ref totalPage, ref totalItems);
                c1.JsonWrite(totalPage, JsonMapper.ToJson(list));
            }
            //app轮播图
            if (c1.q("action") == "showBanner") {
                // Only ads of type 1 are requested for the carousel.
                List<BrivaNor.Model.AD.FastAdItem4Show> AdItemList = BLL.AD.FastAD.GetAds4Show(new BrivaNor.Model.AD.FastAdSearchKey {
                    AdTypeID = 1
                });
                JsonData json = new JsonData();
                //幻灯片
                if (AdItemList.Count == 0) {
                    JsonData j1 = new JsonData();
                    j1["url"] = "http://www.jobsite.example";
                    j1["imgUrl"] = "title.gif";
                    json.Add(j1);
                } else {
                    foreach (BrivaNor.Model.AD.FastAdItem4Show Item in AdItemList) {
                        JsonData j1 = new JsonData();
                        // Ad link and image URLs are passed through unchanged.
                        j1["url"] = Item.Go_URL;
                        j1["imgUrl"] = Item.Img_URL;
                        json.Add(j1);
                    }
                }
                c1.JsonWrite(0, json);
            }
            //公司页
            if (c1.q("action") == "showCompany") {
                string topSql = null;
                // pid 0 means the company is looked up by account name. top 1 limits that case to
                // one row, because the left join to Invite_Info otherwise yields one row per
                // posting of the company.
                if (c1.q("pid") == "0") {
                    topSql = " top 1 ";
                }
                string sql = @"select " + topSql + @" a.qyname, info.zpzw, info.zprs, f.Name as diqu, a.qyjj, info.zpother, a.qyimg, ct.name as CompanyTypeName,
                                a.bztx, info.qylxfs, a.qydizhi, info.zpman, info.zpmobile, ex.Name as gzyj, edu.Name as xueli, salary.name as money, size.name as qySize  from
                                Company_Basemeans a
                                left join Invite_Info info on (a.pname = info.qyname)
                                left join SalaryType salary on (salary.id=info.SalaryTypeID)
                                left join FromTree f on (f.id = info.zpfromid)
                                left join EducationType edu on (edu.id=info.EducationTypeID)
                                left join ExperienceType ex on(ex.ID = info.ExperienceID)
                                left join CompanySizeType size on (size.id=a.CompanySizeTypeID)
                                left join CompanyType ct on ct.id = a.CompanyTypeID";
                if (c1.q("pid") == "0") {
                    // With pid 0 the company is matched by pname. Any other pid is matched against
                    // a posting id, compared as a quoted literal.
                    sql += " where a.pname='" + SqlEscape(c1.q("pname")) + "'";
                } else {
                    sql += " where info.id = '" + SqlEscape(c1.q("pid")) + "'";
                }
                DataTable dt = c1.MyDataSet(sql, "showCompany").Tables[0];
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows) {
                    JsonData j1 = new JsonData();
                    j1["qyname"] = dr["qyname"].ToString();
                    j1["qyimg"] = FileManage.ShowLogo(dr["qyimg"].ToString(), 1);
                    j1["diqu"] = dr["diqu"].ToString();
                    j1["qyjj"] = dr["qyjj"].ToString();
                    j1["bztx"] = dr["bztx"].ToString();
                    j1["money"] = dr["money"].ToString();
                    j1["CompanyTypeName"] = dr["CompanyTypeName"].ToString();
                    j1["zpzw"] = dr["zpzw"].ToString();
                    j1["zprs"] = dr["zprs"].ToString();
                    // Carriage returns become <br /> so line breaks show in HTML; \n characters
                    // are left as they are.
                    j1["zpother"] = dr["zpother"].ToString().Replace("\r", "<br />");
                    j1["zpman"] = dr["zpman"].ToString();
                    j1["zpmobile"] = dr["zpmobile"].ToString();
                    j1["qylxfs"] = dr["qylxfs"].ToString();
                    j1["qydizhi"] = dr["qydizhi"].ToString();
                    j1["gzyj"] = dr["gzyj"].ToString();
                    j1["xueli"] = dr["xueli"].ToString();
                    j1["CompanyTypeName"] = dr["CompanyTypeName"].ToString();
                    j1["qySize"] = dr["qySize"].ToString();
                    json.Add(j1);
                }
                c1.JsonWrite(0, json);
            }
            //公司随机展示三个职位
            if (c1.q("action") == "randomZw") {
                // order by NewID() gives a new random order per query, so top 3 picks three
                // postings at random from all rows of invite_info, with no filter.
                string sql = @"select top 3 info.qyname, info.id, info.zpzw, s.Name as Money, f.name as city, info.zprs, edu.Name as xueli, ex.name as gzjy, cb.qyimg 
                        from invite_info info 
                        left join SalaryType s on (s.id=info.SalaryTypeID)
                        left join company_basemeans cb on (cb.pname=info.qyname)
                        left join FromTree f on (f.id = info.zpfromid)
                        left join EducationType edu on (edu.id=info.EducationTypeID)
                        left join ExperienceType ex on(ex.ID = info.ExperienceID) order by NewID()";
                DataTable dt = c1.MyDataSet(sql, "showCompany").Tables[0];
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows) {
                    JsonData j1 = new JsonData();
                    j1["id"] = dr["id"].ToString();
                    j1["qyname"] = dr["qyname"].ToString();
                    j1["zpzw"] = dr["zpzw"].ToString();
                    j1["Money"] = dr["Money"].ToString();
                    j1["city"] = dr["city"].ToString();
                    j1["zprs"] = dr["zprs"].ToString();
                    j1["xueli"] = dr["xueli"].ToString();
                    j1["gzjy"] = dr["gzjy"].ToString();
                    j1["qyimg"] = FileManage.ShowLogo(dr["qyimg"].ToString(), 1);
                    json.Add(j1);
                }
                c1.JsonWrite(0, json);
            }
            //职位列表页 筛选条件
            if (c1.q("action") == "indexdroptree") {
                // Builds the job-list filter menu as an array of three groups: job category,
                // monthly salary and sort order. Each group has a title, key, isMutiple flag and
                // detailList of title/value pairs.
                JsonData json = new JsonData();
                //职位分类
                DataTable dtJobTree = Code.DbHelper.ExecuteTable("select * from JobTree where pid=0 and indexShow=1 order by orderID desc, id desc");
                JsonData j1 = new JsonData();

                j1["title"] = "职位";
                j1["isMutiple"] = false;
                j1["key"] = "jobType";
                j1["defaultSelectedIndex"] = 0;

                JsonData j2 = new JsonData();
                for (int i = 0; i < dtJobTree.Rows.Count; i++) {
                    JsonData detailList = new JsonData();
                    //加入一个不限
                    if (i == 0) {
                        JsonData vn = new JsonData();
                        vn["title"] = "不限";
                        vn["value"] = "";
                        j2.Add(vn);
                    }
                    detailList["title"] = dtJobTree.Rows[i]["name"].ToString();
                    detailList["value"] = dtJobTree.Rows[i]["id"].ToString();
                    j2.Add(detailList);
                }
                j1["detailList"] = j2;
                json.Add(j1);
                //薪资
                dtJobTree = Code.DbHelper.ExecuteTable("select * from SalaryType  order by id desc");
                JsonData s1 = new JsonData();
                s1["title"] = "月薪";
                s1["isMutiple"] = false;
                s1["key"] = "salary";
                JsonData s2 = new JsonData();
                for (int i = 0; i < dtJobTree.Rows.Count; i++) {
                    JsonData detailList = new JsonData();
                    //加入一个不限
                    if (i == 0) {
                        JsonData vn = new JsonData();
                        vn["title"] = "不限";
                        vn["value"] = "";
                        s2.Add(vn);
                    }
                    detailList["title"] = dtJobTree.Rows[i]["name"].ToString();
                    detailList["value"] = dtJobTree.Rows[i]["id"].ToString();
                    s2.Add(detailList);
                }
                s1["detailList"] = s2;
                json.Add(s1);
                //排序
                JsonData sortList1 = new JsonData();
                sortList1["title"] = "排序";
                sortList1["isMutiple"] = false;
                // The sort options are the fixed values 0, 1 and 2 rather than database rows;
                // isSort and reflexTitle are flags only this group carries.
                sortList1["isSort"] = true;
                sortList1["reflexTitle"] = true;
                sortList1["defaultSelectedIndex"] = 0;
                sortList1["key"] = "sort";
                JsonData sortDetailList11 = new JsonData();
                sortDetailList11["title"] = "发布时间";
                sortDetailList11["value"] = "0";
                JsonData sortDetailList12 = new JsonData();
                sortDetailList12["title"] = "最近更新";
                sortDetailList12["value"] = "1";
                JsonData sortDetailList13 = new JsonData();
                sortDetailList13["title"] = "薪资最高";
                sortDetailList13["value"] = "2";

                JsonData sortDetailList1 = new JsonData();
                sortDetailList1.Add(sortDetailList11);
                sortDetailList1.Add(sortDetailList12);
                sortDetailList1.Add(sortDetailList13);
                sortList1["detailList"] = sortDetailList1;
                json.Add(sortList1);

                c1.JsonWrite(0, json);
            }

            //职位列表获取，需要公司名
            if (c1.q("action") == "zwList") {
                // Returns all postings whose qyname equals the given pname. qyimg is selected but
                // not copied into the output.
                string sql = "select info.id, info.qyname, info.zpzw, s.Name as Money, f.name as city, info.zprs, edu.Name as xueli, ex.name as gzjy, cb.qyimg  from invite_info info left join SalaryType s on (s.id=info.SalaryTypeID) left join company_basemeans cb on (cb.pname=info.qyname) left join FromTree f on (f.id = info.zpfromid) left join EducationType edu on (edu.id=info.EducationTypeID) left join ExperienceType ex on(ex.ID = info.ExperienceID) where info.qyname='" + SqlEscape(c1.q("pname")) + "'";
                DataTable dt = c1.MyDataSet(sql, "showCompany").Tables[0];
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows) {
                    JsonData j1 = new JsonData();
                    j1["id"] = dr["id"].ToString();
                    j1["qyname"] = dr["qyname"].ToString();
                    j1["zpzw"] = dr["zpzw"].ToString();
                    j1["Money"] = dr["Money"].ToString();
                    j1["city"] = dr["city"].ToString();
                    j1["zprs"] = dr["zprs"].ToString();
                    j1["xueli"] = dr["xueli"].ToString();
                    j1["gzjy"] = dr["gzjy"].ToString();
                    json.Add(j1);
                }
                c1.JsonWrite(0, json);
            }

            //职位分类 jobTree
            if (c1.q("action") == "jobtree" || c1.q("action") == "fromTree") {

                #region 建立tree
                // The cache file name comes from the action, so jobtree and fromTree each get
                // their own file under ~/html/ashx. Once a file exists, it is served unchanged on
                // every later request.
                string filePath = context.Server.MapPath("~/html/ashx/" + c1.q("action") + ".txt");
                lock (TreeFileLock) {
                //如果文件存在，就读取
                if (System.IO.File.Exists(filePath)) {
                    StreamReader sr = new StreamReader(filePath);
                    string str = sr.ReadToEnd();
                    sr.Close();
                    context.Response.Write(str);
                    // Response.End ends the request by throwing ThreadAbortException. Because lock
                    // expands to try/finally, the lock is still released as that exception leaves
                    // the block.
                    context.Response.End();
                } else {
                    // The table name is the action itself, which this branch only reaches as
                    // jobtree or fromTree.
                    string sql = "select * from " + c1.q("action") + " where pid=0 order by orderID desc";
                    DataTable dt = c1.MyDataSet(sql, "tb1").Tables[0];
                    JsonData json = new JsonData();
                    foreach (DataRow dr in dt.Rows) {
                        JsonData j1 = new JsonData();
                        j1["value"] = dr["id"].ToString();
                        j1["label"] = dr["name"].ToString();
                        // Each top-level row triggers one more query for its children, so building
                        // the tree costs 1 + N queries for N top-level nodes.
                        string sql2 = "select * from " + c1.q("action") + " where pid=" + dr["id"] + " order by orderID desc";
                        JsonData j2 = new JsonData();
                        DataTable dt2 = c1.MyDataSet(sql2, "tb2").Tables[0];
                        // A top-level node without children is repeated as its own only child. For
                        // example, node 5 with no sub-rows gets children [{value:5, label:its
                        // name}], so every node's children array is non-empty.
                        if (dt2.Rows.Count < 1) {
                            JsonData j3 = new JsonData();
                            j3["value"] = dr["id"].ToString();
                            j3["label"] = dr["name"].ToString();
                            j2.Add(j3);
                        } else {
                            foreach (DataRow dr2 in dt2.Rows) {
                                JsonData j3 = new JsonData();
                                j3["value"] = dr2["id"].ToString();
                                j3["label"] = dr2["name"].ToString();
                                j2.Add(j3);
                            }
                        }
                        j1["children"] = j2;
                        json.Add(j1);
                    }
                    // The cached and returned text wraps the tree as {code:0, msg:[...]}. It is
                    // built here directly rather than through JsonWrite.
                    JsonData json1 = new JsonData();
                    json1["code"] = 0;
                    json1["msg"] = json;

                    //文件不存在，就创建它
                    StreamWriter sw = new StreamWriter(filePath, false, Encoding.UTF8);
                    sw.Write(json1.ToJson());
                    sw.Flush();
                    sw.Close();
                    HttpContext.Current.Response.Write(json1.ToJson());
                    HttpContext.Current.Response.End();
                }
                }
                #endregion
            }

            //行业 薪资 学历,工作经验 规模 公司性质
            if (c1.q("action") == "tradeTree" || c1.q("action") == "SalaryType" || c1.q("action") == "EducationType" || c1.q("action") == "ExperienceType" || c1.q("action") == "CompanySizeType" || c1.q("action") == "CompanyType") {
                // The table name is the action string, which can only be one of the six names
                // tested above. Each row must have id and name columns.
                string sql = "select * from " + c1.q("action");

                DataTable dt1 = c1.MyDataSet(sql, "tb1").Tables[0];
                JsonData json = new JsonData();
                foreach (DataRow dr in dt1.Rows) {
                    JsonData j1 = new JsonData();
                    j1["value"] = dr["id"].ToString();
                    j1["label"] = dr["name"].ToString();
                    json.Add(j1);
                }
                c1.JsonWrite(0, json);
            }
            //目前状态
            if (c1.q("action") == "PersonNowStatus") {
                string sql = "select * from " + c1.q("action");
                DataTable dt1 = c1.MyDataSet(sql, "tb1").Tables[0];
                JsonData json = new JsonData();
                foreach (DataRow dr in dt1.Rows) {
                    JsonData j1 = new JsonData();
                    // This table uses PersonNowStatus_ID and Name instead of id and name, which is
                    // why it has its own branch.
                    j1["value"] = dr["PersonNowStatus_ID"].ToString();
                    j1["label"] = dr["Name"].ToString();
                    json.Add(j1);
                }
                c1.JsonWrite(0, json);
            }

            //获取个人邀约绑定的公司信息
            if (c1.q("action") == "getPersonYP") {
                // Lists invitations that companies sent to this person (WhoSend='Company') and
                // that are still at the 待操作 pass status, joined to the sending company's details.
                string sql = "select yp.*, cb.qylxr, cb.id as qyid, cb.qyname, cb.pname, cb.qydizhi, cb.qylxmobile, cb.bztx, cb.qyemail, yp.addtime from Person_YPmanage yp join Company_Basemeans cb on (cb.pname=yp.companySessName) where yp.PersonSessName='" + SqlEscape(c1.q("pname")) + "' and yp.WhoSend ='Company' and yp.isPast=" + (int)BrivaNor.Model.PersonYPmanage.Enums.PassStatusType.待操作;
                DataTable dt = c1.MyDataSet(sql, "personYP").Tables[0];
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows) {
                    JsonData j1 = new JsonData();
                    j1["id"] = dr["id"].ToString();
                    j1["PostID"] = dr["PostID"].ToString();
                    j1["qyid"] = dr["qyid"].ToString();
                    j1["pname"] = dr["pname"].ToString();
                    j1["whosend"] = dr["whosend"].ToString();
                    j1["isPast"] = dr["isPast"].ToString();
                    j1["qyname"] = dr["qyname"].ToString();
                    j1["qydizhi"] = dr["qydizhi"].ToString();
                    j1["qylxmobile"] = dr["qylxmobile"].ToString();
                    j1["bztx"] = dr["bztx"].ToString();
                    j1["qyemail"] = dr["qyemail"].ToString();
                    j1["addtime"] = dr["addtime"].ToString();
                    j1["qylxr"] = dr["qylxr"].ToString();
                    json.Add(j1);
                }
                c1.JsonWrite(0, json);
            }

            //预约的职位
            if (c1.q("action") == "getPersonYP_send") {
                // Lists postings this person sent records for. The inner joins drop any record
                // whose company or posting row has no match.
                string sql = "select yp.*, cb.qylxr, cb.qyname, cb.pname, cb.qydizhi, cb.qylxmobile, cb.bztx, cb.qyemail, yp.addtime, info.zpzwid, info.zpzw, info.id as infoid from Person_YPmanage yp inner join Company_Basemeans cb on (cb.pname=yp.companySessName) inner join invite_info info on (info.id=yp.PostID)  where yp.PersonSessName='" + SqlEscape(c1.q("pname")) + "' and yp.WhoSend ='Person'";
                DataTable dt = c1.MyDataSet(sql, "personYP").Tables[0];
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows) {
                    JsonData j1 = new JsonData();
                    foreach (DataColumn column in dt.Columns) {
                        j1[column.ColumnName] = dr[column.ColumnName].ToString();
                    }
                    json.Add(j1);
                }
                c1.JsonWrite(0, json);
            }

            //获取收藏的职位并转json
            if (c1.q("action") == "shoucang") {
                BrivaNor.Model.PersonYPmanage.Models.SearchKey searchModel = new BrivaNor.Model.PersonYPmanage.Models.SearchKey();
                // The user comes from a JSON request body. A non-JSON body or a missing _user key
                // makes LitJson throw instead of returning -1.
                JsonData post = JsonMapper.ToObject(c1.PostBody());
                searchModel.PersonPName = post["_user"].ToString();
                searchModel.WhoSend = BrivaNor.Model.PersonYPmanage.Enums.WhoSendType.Personfavorite;
                // Only favorites (WhoSendType.Personfavorite) for that user are fetched, with 100
                // passed as the second argument to GetData.
                DataTable dt = BLL.PersonYPmanage.PersonYPmanage.GetData(searchModel, 100);
                JsonData json = new JsonData();
                if (dt.Rows.Count > 0) {
                    foreach (DataRow dr in dt.Rows) {
                        JsonData j1 = new JsonData();
                        foreach (DataColumn column in dt.Columns) {
                            j1[column.ColumnName] = dr[column.ColumnName].ToString();
                        }
                        // After all columns are copied, these keys are set explicitly; companyName
                        // is taken from the companypname column.
                        j1["postid"] = dr["postid"].ToString();
                        j1["postname"] = dr["postname"].ToString();
                        j1["companyName"] = dr["companypname"].ToString();
                        j1["addtime"] = dr["addtime"].ToString();
                        json.Add(j1);
                    }
                    c1.JsonWrite(0, json);
                } else {
                    c1.JsonWrite(-1, "");
                }
            }

            //读取教育经历
            if (c1.q("action") == "readEdu") {
                int eduId;
                // A missing or non-numeric id leaves eduId at 0, and the query runs with id=0.
                int.TryParse(c1.q("id"), out eduId);
                string sql = "select studyhis from Person_Basemeans where id=" + eduId;
                DataTable dt = c1.MyDataSet(sql, "stu").Tables[0];
                if (dt.Rows.Count > 0) {
                    // Only the studyhis value of the first matching row is sent, as a raw string.
                    c1.JsonWrite(0, dt.Rows[0][0].ToString());
                } else {
                    c1.JsonWrite(-1, "");
                }
            }

            //读取意向职位
            if (c1.q("action") == "readWillJob") {
                string pname = c1.q("pname");
                // Full resumes are looked up by account name alone, with null as the first
                // argument. A null table is treated the same as an empty one.
                DataTable dt = Resumes.GetFullResumes(null, pname);
                if (dt != null && dt.Rows.Count > 0) {
                    JsonData json = new JsonData();
                    foreach (DataRow dr in dt.Rows) {
                        JsonData j1 = new JsonData();
                        foreach (DataColumn col in dt.Columns) {
                            j1[col.ColumnName] = dr[col.ColumnName].ToString();
                        }
                        json.Add(j1);
                    }
                    c1.JsonWrite(0, json);
                } else {
                    c1.JsonWrite(-1, "no data");
                }
            }

            //登录
            if (c1.q("action") == "login") {
                // A person is matched only by the phone field of the JSON body. Every selected
                // column, including statusName, is returned, one array element per matching row.
                JsonData post = JsonMapper.ToObject(c1.PostBody());
                string phone = post["phone"].ToString();
                Person_Basemeans Per = new Person_Basemeans();
                string sql = "select *, status.name as statusName from Person_Basemeans pb left join PersonNowStatus status on (pb.status=status.PersonNowStatus_ID) where mobile='" + SqlEscape(phone) + "'";
                DataTable dt = c1.MyDataSet(sql, "pb").Tables[0];

                if (dt.Rows.Count > 0) {
                    JsonData json = new JsonData();
                    foreach (DataRow dr in dt.Rows) {
                        JsonData j1 = new JsonData();
                        foreach (DataColumn column in dt.Columns) {
                            j1[column.ColumnName] = dr[column.ColumnName].ToString();
                        }
                        json.Add(j1);
                    }
                    c1.JsonWrite(0, json);
                } else {
                    c1.JsonWrite(-1, "");
                }
            }
            //读取关于我们
            if (c1.q("action") == "aboutMe") {
                // Every PageAbout row is returned, each with just its help column.
                DataTable dt = Code.DbHelper.ExecuteTable("select help from PageAbout");
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows) {
                    JsonData jd = new JsonData();
                    foreach (DataColumn col in dt.Columns) {
                        jd[col.ColumnName] = dr[col.ColumnName].ToString();
                    }
                    json.Add(jd);
                }
                c1.JsonWrite(0, json);
            }
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value) {
            // Doubles each single quote, so it's becomes it''s and stays within a quoted SQL
            // literal; null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
        public bool IsReusable {
            get {
                // false tells ASP.NET not to reuse this handler object, so each request gets a
                // fresh instance and a fresh c1.
                return false;
            }
        }
    }
}
