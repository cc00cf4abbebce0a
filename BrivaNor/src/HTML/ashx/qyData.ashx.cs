/*
 * An ASP.NET handler that picks its work from the value c1.q returns for "action" and serves
 * job-site data for companies and persons. Each action covers one area: company profiles, job
 * posts, application and invitation records, favorites, guestbook replies, company login and
 * password changes. Every branch reads its inputs through c1 or from a JSON body parsed with
 * LitJson, runs SQL through c1, DbHelper, DbHelperSQL or model classes, and ends with
 * c1.JsonWrite. Code 0 marks success and -1 marks an empty result. The branches are separate if
 * blocks, so each one compares the action value again instead of using else-if.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL;
using BrivaNor.BLL.PersonYPmanage;
using BrivaNor.Code;
using BrivaNor.Model;
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.Model.PersonYPmanage.Models;
using BrivaNor.DAL.Department;
using BrivaNor.DAL.Basic;
using System.Data.SqlClient;
using BrivaNor.BLL.Company;
using DbHelper = BrivaNor.Code.DbHelper;

namespace BrivaNor.HTML.ashx
{
    using Company_Basemeans = BrivaNor.Code.Company_Basemeans;
    using Invite_Info = BrivaNor.Code.Invite_Info;
    public partial class qyData : IHttpHandler
    {
        /// <summary>
        /// The one Class1 instance that every branch calls through for input, queries and output;
        /// since IsReusable returns false, ASP.NET does not pool this handler, so the instance is
        /// not reused by a later request.
        /// </summary>
        Class1 c1 = new Class1();

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Brien
        /// becomes O''Brien. Null stays null, and string concatenation then turns it into nothing,
        /// giving a literal such as ''. Non-string arguments, such as the JsonData passed by
        /// qylogin, are converted with ToString first.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        public void ProcessRequest(HttpContext context)
        {
            // Set once before dispatch, so every branch below inherits this content type.
            context.Response.ContentType = "text/plain";

            if (c1.q("action") == "showCompany")
            {
                // Left joins start from Company_Basemeans, so a company with no posts still yields
                // one row; its post and lookup columns come back as DBNull, which ToString below
                // turns into empty strings.
                string strSQl = "select a.qyname, info.zpzw, info.zprs, f.Name as diqu, a.qyjj, info.zpother, a.qyimg, ct.name as CompanyTypeName, a.bztx, info.qylxfs, info.zpman, info.zpmobile, ex.Name as gzyj, edu.Name as xueli, salary.name as money, size.name as qySize  from Company_Basemeans a  left join Invite_Info info on (a.pname = info.qyname) left join SalaryType salary on (salary.id=info.SalaryTypeID) left join FromTree f on (f.id = info.zpfromid) left join EducationType edu on (edu.id=info.EducationTypeID) left join ExperienceType ex on(ex.ID = info.ExperienceID) left join CompanySizeType size on (size.id=a.CompanySizeTypeID) left join CompanyType ct on ct.id = a.CompanyTypeID";
                // A pid of "0" selects by company pname and returns one row per post of that
                // company. Any other pid selects the single post whose id matches, and that value
                // is also quoted as a literal.
                if (c1.q("pid") == "0")
                {
                    strSQl += " where a.pname='" + EscapeSql(c1.q("pname")) + "'";
                }
                else
                {
                    strSQl += " where info.id = '" + EscapeSql(c1.q("pid")) + "'";
                }
                
                // Only the first table of the returned DataSet is read.
                DataTable dt = c1.MyDataSet(strSQl, "showCompany").Tables[0];
                LitJson.JsonData json = new LitJson.JsonData();
                foreach (DataRow dr in dt.Rows)
                {

                    LitJson.JsonData jd = new LitJson.JsonData();
                    jd["qyname"] = dr["qyname"].ToString();
                    jd["qyimg"] = BrivaNor.BLL.Company.FileManage.ShowLogo(dr["qyimg"].ToString(), 1);
                    jd["diqu"] = dr["diqu"].ToString();
                    jd["qyjj"] = dr["qyjj"].ToString();
                    jd["bztx"] = dr["bztx"].ToString();
                    jd["money"] = dr["money"].ToString();
                    jd["CompanyTypeName"] = dr["CompanyTypeName"].ToString();
                    jd["zpzw"] = dr["zpzw"].ToString();
                    jd["zprs"] = dr["zprs"].ToString();
                    // Carriage returns become <br /> so line breaks show in HTML, e.g. "a\r\nb"
                    // becomes "a<br />\nb".
                    jd["zpother"] = dr["zpother"].ToString().Replace("\r", "<br />");
                    jd["zpman"] = dr["zpman"].ToString();
                    jd["zpmobile"] = dr["zpmobile"].ToString();
                    jd["qylxfs"] = dr["qylxfs"].ToString();
                    jd["gzyj"] = dr["gzyj"].ToString();
                    jd["xueli"] = dr["xueli"].ToString();
                    jd["CompanyTypeName"] = dr["CompanyTypeName"].ToString();
                    jd["qySize"] = dr["qySize"].ToString();
                    json.Add(jd);
                }
                
                // Code 0 is sent even when no row matched, in which case json has had nothing
                // added.
                c1.JsonWrite(0, json);
            }
            if (c1.q("action") == "zwList")
            {
                // Every post of one company with its lookup names; the left joins keep posts whose
                // salary, city, education, experience or job IDs match no lookup row.
                string sql = "select info.*, s.Name as Money, f.name as city, edu.Name as xueli, ex.name as gzjy, cb.qyimg, job.name as jobname  from invite_info info left join SalaryType s on (s.id=info.SalaryTypeID) left join company_basemeans cb on (cb.pname=info.qyname) left join FromTree f on (f.id = info.zpfromid) left join EducationType edu on (edu.id=info.EducationTypeID) left join ExperienceType ex on(ex.ID = info.ExperienceID) left join JobTree job on (job.id=info.zpzwid) where info.qyname='" + EscapeSql(c1.q("pname")) + "'";
                DataTable dt = c1.MyDataSet(sql, "showCompany").Tables[0];
                LitJson.JsonData json = new LitJson.JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    LitJson.JsonData jd = new LitJson.JsonData();
                    // Copies each column as a string under its own name, so the output keys follow
                    // the query's columns, including all of invite_info's columns from info.*.
                    // DBNull becomes "".
                    foreach (DataColumn col in dt.Columns)
                    {
                        jd[col.ColumnName] = dr[col.ColumnName].ToString();
                    }
                    json.Add(jd);
                }
                c1.JsonWrite(0, json);
            }
            if (c1.q("action") == "getPersonYP")
            {
                // Invitations a company sent to this person that are still in the
                // WhoIsPast.noPersonOpen state. The enum is cast to int so its numeric value lands
                // in the SQL. The inner join drops records whose companySessName has no
                // Company_Basemeans row.
                string sql00 = "select yp.*, cb.qylxr, cb.id as qyid, cb.qyname, cb.pname, cb.qydizhi, cb.qylxmobile, cb.bztx, cb.qyemail, yp.addtime from Person_YPmanage yp join Company_Basemeans cb on (cb.pname=yp.companySessName) where yp.PersonSessName='" + EscapeSql(c1.q("pname")) + "' and yp.WhoSend ='Company' and yp.isPast=" + (int)WhoIsPast.noPersonOpen;
                DataTable dt00 = c1.MyDataSet(sql00, "personYP").Tables[0];
                LitJson.JsonData json00 = new LitJson.JsonData();
                foreach (DataRow dr in dt00.Rows)
                {
                    LitJson.JsonData jd = new LitJson.JsonData();
                    // Only these named fields are sent, although yp.* returns more columns.
                    jd["id"] = dr["id"].ToString();
                    jd["qyid"] = dr["qyid"].ToString();
                    jd["pname"] = dr["pname"].ToString();
                    jd["whosend"] = dr["whosend"].ToString();
                    jd["isPast"] = dr["isPast"].ToString();
                    jd["qyname"] = dr["qyname"].ToString();
                    jd["qydizhi"] = dr["qydizhi"].ToString();
                    jd["qylxmobile"] = dr["qylxmobile"].ToString();
                    jd["bztx"] = dr["bztx"].ToString();
                    jd["qyemail"] = dr["qyemail"].ToString();
                    jd["addtime"] = dr["addtime"].ToString();
                    jd["qylxr"] = dr["qylxr"].ToString();
                    json00.Add(jd);
                }
                c1.JsonWrite(0, json00);
            }
            if (c1.q("action") == "getPersonYP_send")
            {
                // Applications the person sent. The inner join on invite_info by PostID keeps only
                // records that point to an existing post.
                string sql11 = "select yp.*, cb.qylxr, cb.qyname, cb.pname, cb.qydizhi, cb.qylxmobile, cb.bztx, cb.qyemail, yp.addtime, info.zpzwid, info.zpzw, info.id as infoid from Person_YPmanage yp inner join Company_Basemeans cb on (cb.pname=yp.companySessName) inner join invite_info info on (info.id=yp.PostID)  where yp.PersonSessName='" + EscapeSql(c1.q("pname")) + "' and yp.WhoSend ='Person'";
                DataTable dt11 = c1.MyDataSet(sql11, "personYP").Tables[0];
                LitJson.JsonData json11 = new LitJson.JsonData();
                foreach (DataRow dr in dt11.Rows)
                {
                    LitJson.JsonData jd = new LitJson.JsonData();
                    foreach (DataColumn col in dt11.Columns)
                    {
                        jd[col.ColumnName] = dr[col.ColumnName].ToString();
                    }
                    json11.Add(jd);
                }
                c1.JsonWrite(0, json11);
            }
            if (c1.q("action") == "shoucang")
            {
                // The person's favorites come from PersonYPmanage.GetData, keyed by the _user
                // field of the JSON body and WhoSendType.Personfavorite.
                SearchKey search = new SearchKey();
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(c1.PostBody());
                search.PersonPName = jd["_user"].ToString();
                search.WhoSend = WhoSendType.Personfavorite;

                System.Data.DataTable dt = PersonYPmanage.GetData(search,100);
                LitJson.JsonData json = new LitJson.JsonData();
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        LitJson.JsonData item = new LitJson.JsonData();
                        foreach (DataColumn col in dt.Columns)
                        {
                            item[col.ColumnName] = dr[col.ColumnName].ToString();
                        }
                        // After every column is copied, these keys are set again explicitly;
                        // companyName takes the companypname column, so the client gets both
                        // names. The DataRow indexer throws ArgumentException if GetData returns
                        // no such column.
                        item["postid"] = dr["postid"].ToString();
                        item["postname"] = dr["postname"].ToString();
                        item["companyName"] = dr["companypname"].ToString();
                        item["addtime"] = dr["addtime"].ToString();
                        json.Add(item);
                    }
                    c1.JsonWrite(0, json);
                }
                else
                {
                    // An empty result gives code -1 here, whereas showCompany and zwList answer 0
                    // with an empty list.
                    c1.JsonWrite(-1, "");
                }
            }
            if (c1.q("action") == "guestbookStatus")
            {
                string pName = c1.q("pname");
                // Boolean.Parse accepts only "true" or "false" in any letter case. Other text
                // throws FormatException and null throws ArgumentNullException, in both cases
                // before OpenGuestBook runs.
                bool status = Boolean.Parse(c1.q("status"));
                BLL.Company.Company.OpenGuestBook(pName, status);
                // The reply says the guestbook was opened or closed, matching the parsed status.
                c1.JsonWrite(0, status ? "已打开留言功能" : "已关闭留言功能");
            }
            if (c1.q("action") == "showGuestBook")
            {
                // pname goes in as a parameter, and ?? "" turns a missing value into an empty
                // string. The inner joins require both the company and the writing person to
                // exist, while the left join on Invite_Info keeps messages with no matching post.
                DataTable dt = DbHelper.ExecuteTable(CommandType.Text, @"select a.*, job.zpzw, p.RealName from  GuestBook a  join Company_Basemeans c on c.pname=a.qyname  join Person_Basemeans p on p.pname=a.username  left join Invite_Info job on job.id=a.PostID where a.qyname=@pname", new DbParameter[] { new SqlParameter("@pname", c1.q("pname") ?? "") });
                if (dt.Rows.Count > 0)
                {
                    LitJson.JsonData jd = new LitJson.JsonData();
                    foreach (DataRow dr in dt.Rows)
                    {
                        LitJson.JsonData item = new LitJson.JsonData();
                        foreach (DataColumn col in dt.Columns)
                        {
                            item[col.ColumnName] = dr[col.ColumnName].ToString();
                        }
                        jd.Add(item);
                    }
                    c1.JsonWrite(0, jd);
                }
                else
                {
                    // No messages gives code -1 with the text "nodata".
                    c1.JsonWrite(-1, "nodata");
                }
            }
            if (c1.q("action") == "submitGuestBook")
            {
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(c1.PostBody());
                // Both fields pass through c1.MyFormatstr before use.
                string id = c1.MyFormatstr(jd["id"].ToString());
                string content = c1.MyFormatstr(jd["huifu"].ToString());
                // The id is run through int.Parse before it is concatenated, so a non-numeric id
                // throws FormatException and no update runs.
                DbHelper.ExecuteNonQuery("update GuestBook set huifu='" + content + "' where id=" + int.Parse(id));
                c1.JsonWrite(0, "已回复对方");
            }
            if (c1.q("action") == "qylogin")
            {
                // uName stays a JsonData; EscapeSql converts it with ToString. The password goes
                // through c1.md5 and is compared with the stored qypwd, so stored values must be
                // in the same form, which editpwd also produces.
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(c1.PostBody());
                LitJson.JsonData uName = jd["uname"];
                string pwd = c1.md5(jd["pwd"].ToString());
                BrivaNor.Code.Company_Login tl = new Company_Login();
                if (tl.GetList("qyname='" + EscapeSql(uName) + "' and qypwd='" + pwd + "'").Tables[0].Rows.Count > 0)
                {
                    // One statement returns four counts as scalar subqueries next to profile and
                    // balance columns. The counts are posts, applications from persons,
                    // invitations sent and favorited resumes. Because top 1 is combined with order
                    // by gold.id desc, the newest Qygoldmanage row gives yuer. The inner join on
                    // Qygoldmanage means a login with no gold row returns no rows, and dt.Rows[0]
                    // below then throws.
                    string strSql = "select top 1 (select count(*) from invite_info where qyname='" + EscapeSql(uName) + "') as PostNum,(select count(id) from Person_YPmanage where CompanySessName='" + EscapeSql(uName) + "' and whosend='Person') as ApplyJobNum,(select count(id) from Person_YPmanage where CompanySessName='" + EscapeSql(uName) + "' and whosend='Company') as InvitationNum,(select count(id) from Person_YPmanage where CompanySessName='" + EscapeSql(uName) + "' and whosend='Companyfavorite') as FavoriteResumes, cb.qyimg, cl.baoTimeType, cl.serverTime, cb.qyname, cb.qylookcount, cb.qylxmobile, cb.bztx, cb.yyzz, gold.RemainAmount as yuer from Company_Login cl  join Company_Basemeans cb on (cl.qyname=cb.pname)  join Qygoldmanage as gold on (cb.pname=gold.qyname) where cl.qyname='" + EscapeSql(uName) + "' order by gold.id desc;";

                    DataTable dt = DbHelper.ExecuteTable(strSql);

                    // count(*) and count(id) never return null, so Convert.ToInt32 always has a
                    // number here.
                    int PostNum = Convert.ToInt32(dt.Rows[0]["PostNum"]);
                    int ApplyJobNum = Convert.ToInt32(dt.Rows[0]["ApplyJobNum"]);
                    int InvitationNum = Convert.ToInt32(dt.Rows[0]["InvitationNum"]);
                    int FavoriteResumes = Convert.ToInt32(dt.Rows[0]["FavoriteResumes"]);

                    // The same SQL runs a second time through c1.MyDataSet. Because of top 1 it
                    // yields at most one row, and that row reuses the counts read above.
                    DataTable dt2 = c1.MyDataSet(strSql, "tb1").Tables[0];
                    LitJson.JsonData json = new LitJson.JsonData();
                    foreach (DataRow dr in dt2.Rows)
                    {

                        LitJson.JsonData jd1 = new LitJson.JsonData();
                        jd1["pname"] = uName;
                        jd1["PostNum"] = PostNum;
                        jd1["ApplyJobNum"] = ApplyJobNum;
                        jd1["InvitationNum"] = InvitationNum;
                        jd1["FavoriteResumes"] = FavoriteResumes;
                        jd1["qyname"] = dr["qyname"].ToString();
                        jd1["look"] = dr["qylookcount"].ToString();
                        jd1["mobile"] = dr["qylxmobile"].ToString();
                        // Defaults to a fixed "no benefits" text. A non-empty bztx is split on
                        // commas with empty entries dropped and joined again, e.g. "a,,b," becomes
                        // "a,b".
                        jd1["fuli"] = "没任何福利";
                        string qyFuli = dr["bztx"].ToString();
                        if (!string.IsNullOrEmpty(qyFuli))
                        {
                            string[] qyfu = qyFuli.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            jd1["fuli"] = String.Join(",", qyfu);
                        }
                        jd1["baoTimeType"] = dr["baoTimeType"].ToString();
                        jd1["serverTime"] = dr["serverTime"].ToString();
                        jd1["yuer"] = dr["yuer"].ToString();
                        jd1["qyimg"] = dr["qyimg"].ToString();
                        jd1["yyzz"] = dr["yyzz"].ToString();

                        json.Add(jd1);
                    }
                    c1.JsonWrite(0, json);
                }
                else
                {
                    // Wrong name or password gives code -1 with a "no such user" message.
                    c1.JsonWrite(-1, "没有该用户");
                }
            }
            if (c1.q("action") == "aboutMe")
            {
                // Returns the help column of every PageAbout row.
                DataTable dt = DbHelper.ExecuteTable(@"select help from PageAbout");
                LitJson.JsonData json = new LitJson.JsonData();
                foreach (DataRow dr in dt.Rows)
                {
                    LitJson.JsonData jd = new LitJson.JsonData();
                    foreach (DataColumn col in dt.Columns)
                    {
                        jd[col.ColumnName] = dr[col.ColumnName].ToString();
                    }
                    json.Add(jd);
                }

                c1.JsonWrite(0, json);
            }
            if (c1.q("action") == "addzw")
            {
                // The JSON body carries id, pname and a nested param object. An id of "-1" inserts
                // a new post, and any other value updates the post with that numeric id.
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(c1.PostBody());
                string id = jd["id"].ToString();
                LitJson.JsonData param = jd["param"];

                string _qyname = jd["pname"].ToString();
                Invite_Info invite = new Invite_Info();

                // Fields from param are copied, and int.Parse throws FormatException on a
                // non-numeric count, year or ID before Add or Update is reached. The other fields
                // get fixed values.
                invite.zpzwid = param["jobTreeID"].ToString();
                invite.zpzw = param["zpzw"].ToString();
                invite.gztype = 1;
                invite.zprs = int.Parse(param["num"].ToString());
                invite.zpsex = "不限";
                invite.zpminyear = int.Parse(param["minYear"].ToString());
                invite.zpmaxyear = int.Parse(param["maxYear"].ToString());
                invite.zpzy = "";
                invite.zpxl = 0;
                invite.gzyear = 0;
                invite.langid = "1";
                invite.langlevel = "一般";
                invite.zpzz = 3;
                invite.zpfromid = param["fromTreeID"].ToString();
                invite.zpday = 10;
                invite.zpother = param["zpother"].ToString();
                invite.zpman = param["lxr"].ToString();
                invite.zpmobile = param["phone"].ToString();
                invite.zpemail = param["email"].ToString();
                invite.qylxfs = param["address"].ToString();
                invite.qyname = _qyname;
                invite.lookcount = "1";
                invite.urgent = 0;
                invite.hot = 0;
                invite.height = 0;
                invite.bumen = "人事部";
                invite.EducationTypeID = int.Parse(param["xueliID"].ToString());
                invite.ExperienceID = int.Parse(param["expID"].ToString());
                invite.SalaryTypeID = int.Parse(param["gzMoneyID"].ToString());

                // All three timestamps are set to the current server time on both the insert and
                // the update path.
                invite.addtime = DateTime.Now;
                invite.overtime = DateTime.Now;
                invite.uptime = DateTime.Now;
                if(id == "-1")
                {
                    invite.Add();
                    c1.JsonWrite(0, "添加完成");
                }
                else
                {
                    invite.id = int.Parse(id);
                    invite.Update();
                    c1.JsonWrite(0, "修改完成");
                }
            }
            if (c1.q("action") == "delzw")
            {
                // int.Parse of the id throws on non-numeric input before any delete.
                BrivaNor.DAL.Company.Post.Delete(int.Parse(c1.q("id")));
                c1.JsonWrite(0, "success");
            }
            if (c1.q("action") == "applyjob")
            {                
                // Lists every application or invitation record for one company, newest first,
                // optionally narrowed by filter.
                string CompanyPName = c1.q("qyname");
                SearchKey search = new SearchKey();
                search.CompanyPName = CompanyPName;
                search.WhoSend = WhoSendType.Person;

                string strSql2 = "select a.id, p.id as PersonId, a.PersonSessName as PersonPName,  p.RealName as PersonName,  a.AddTime, a.CompanySessName as CompanyPName,  c.qyname as CompanyName,  a.whosend, isnull(a.PersonMsg,'-') as PersonMsg, isnull(a.CompanyMsg,'-') as CompanyMsg, a.willJobID,  a.PostID,isnull(j.zpzw,'') as PostName, salary.name as money, p.sex, a.isPast from Person_YPmanage a  inner join Person_Basemeans p on p.pname=a.PersonSessName  inner join Company_Basemeans c on c.pname=a.CompanySessName  left join Invite_Info j on j.id=a.postid left join SalaryType salary on salary.id=j.SalaryTypeID where  CompanySessName='" + EscapeSql(CompanyPName) + "'";
                if (!string.IsNullOrEmpty(c1.q("filter")))
                {
                    // Filter "0" keeps person-sent applications with isPast -1, "1" keeps company
                    // replies marked allOk and "2" those marked allNo. Any other non-empty value
                    // adds no condition. For an int-based enum, GetHashCode returns the underlying
                    // value, so the enum's number ends up in the SQL.
                    switch (c1.q("filter"))
                    {
                        case "0":
                            strSql2 = strSql2 + " and a.whosend='Person' and a.isPast=-1";
                            break;
                        case "1":
                            strSql2 = strSql2 + " and a.whosend='Company' and a.isPast=" + WhoIsPast.allOk.GetHashCode();
                            break;
                        case "2":
                            strSql2 = strSql2 + " and a.whosend='Company' and a.isPast=" + WhoIsPast.allNo.GetHashCode();
                            break;
                    }
                }
                strSql2 = strSql2 + " order by a.id desc";
                DataTable dt = DbHelper.ExecuteTable(strSql2);
                LitJson.JsonData jd = c1.JsonDataForDataTable(dt);
                c1.JsonWrite(0, jd);
            }

            if (c1.q("action") == "sendYP")
            {
                // Approves an application: id comes from c1.q, while the company name and
                // interview details come from the JSON body.
                LitJson.JsonData json = LitJson.JsonMapper.ToObject(c1.PostBody());
                int id = int.Parse(c1.q("id"));
                string qyName = context.Server.HtmlEncode(json["qyName"].ToString());
                Person_YPmanage yp = new Person_YPmanage(id);
                // Each piece is HTML-encoded because the message carries <br> tags.
                // Convert.ToString turns a null element into an empty string. The text reads:
                // company has approved your interview application, time, place, other notes,
                // please attend.
                string msg = qyName + "已经通过了您的面试申请<br>面试时间：" + context.Server.HtmlEncode(Convert.ToString(json["Param"]["date"])) + "，<br>面试地点" + context.Server.HtmlEncode(Convert.ToString(json["Param"]["msaddress"])) + "，<br>其他注意事项：" + context.Server.HtmlEncode(Convert.ToString(json["Param"]["CompanyMsg"])) + "，请及时参加面试。"; 
                yp.CompanyMsg = msg;
                yp.whosend = "Company";
                // Setting whosend to Company and isPast to allOk is exactly what applyjob filter
                // "1" selects.
                yp.isPast = WhoIsPast.allOk.GetHashCode();
                yp.Update();
                c1.JsonWrite(0, "success");
            }
            if (c1.q("action") == "sendYP_no")
            {
                LitJson.JsonData json = LitJson.JsonMapper.ToObject(c1.PostBody());
                int id = int.Parse(c1.q("id"));
                string qyName = context.Server.HtmlEncode(c1.q("qyname"));
                Person_YPmanage yp = new Person_YPmanage(id);
                // The text says the company has turned down the resume for now because the post is
                // full. isPast allNo below matches applyjob filter "2".
                string msg = qyName + "因为岗位已满，暂时拒绝了您的简历";
                yp.CompanyMsg = msg;
                yp.whosend = "Company";
                yp.isPast = WhoIsPast.allNo.GetHashCode();
                yp.Update();
                c1.JsonWrite(0, "success");
            }
            #region 收藏简历

            if (c1.q("action") == "qyshoucang")
            {
                LitJson.JsonData lt = LitJson.JsonMapper.ToObject(c1.PostBody());
                string willjobID = lt["willjobID"].ToString();
                string pname = lt["pname"].ToString();
                string qyname = lt["qyname"].ToString();
                Person_YPmanage sc = new Person_YPmanage();
                // willjobID is run through int.Parse before it is concatenated, and qyname is
                // passed as a parameter. A favorite counts as existing when the same company
                // already has a Companyfavorite record for that resume.
                if (DbHelperSQL.Query("select id from Person_YPmanage where willjobID=" + int.Parse(willjobID) + " and CompanySessName=@qyname and whosend='Companyfavorite'", new SqlParameter("@qyname", qyname)).Tables[0].Rows.Count == 0)
                {
                    sc.WillJobID = int.Parse(willjobID);
                    sc.PersonSessName = pname;
                    // A favorite is stored as a Person_YPmanage record with PostID -1, whosend
                    // Companyfavorite and isPast -1, so it is told apart from applications by
                    // whosend.
                    sc.PostID = -1;
                    sc.AddTime = DateTime.Now;
                    sc.CompanySessName = qyname;
                    sc.whosend = "Companyfavorite";
                    sc.isPast = -1;
                    sc.Add();
                    c1.JsonWrite(0, "收藏成功");
                }
                else
                {
                    // A duplicate also answers code 0, so only the text shows that nothing was
                    // added.
                    c1.JsonWrite(0, "已经收藏过了");
                }
            }
            #endregion
            #region 企业个人简历收藏查询
            if (c1.q("action") == "Companyfavorite")
            {
                SearchKey search = new SearchKey();
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(c1.PostBody());
                // Age uses DATEDIFF(yy), which counts year boundaries crossed, so a person born
                // late in a year counts one year older right after New Year. By SQL Server type
                // precedence the CASE result is int, so a null Birthday comes back as 0.
                // WorkCityName joins the parent area name with the city name.
                string strSql = @" select yp.id, r.ID as ResumeID, isnull(p.Sex,'') as Sex, p.RealName, isnull(p.School,'') as School, isnull(p.Picture,'') as Picture, isnull(p.WorkYears,'') as WorkYears, case 
	when p.Birthday is null then '' 
	else DATEDIFF(yy,p.Birthday,getdate())
end as Age, 
r.PName, isnull(p.Professional,'') as Professional, r.Jobtype as JobTypeID, 
r.WorkCityID , 
                            isnull(wcp.name,'')+isnull(wc.name,'') as WorkCityName,
r.JobID as JobTreeID, isnull(jt.Name,'') as JobTreeName, r.SalaryTypeID, isnull(st.name,'') as SalaryTypeName, p.EducationTypeID,
isnull(et.name,'') as EducationTypeName , p.WorkYears as ExperienceID,  isnull(ex.name,'') as ExperienceName , r.TradeID, isnull(tr.name,'') as TradeName , r.[Status], r.AddTime, r.LatestUpdate, r.JobAsk, 
p.studyhis, p.nengli, p.workhis, p.mobile, p.Email, CanStatus.name as StatusName, 
r.JobElcet, 
r.DefaultResume ,cast(r.Jobelcet as nvarchar(200)) as Description";                
                // The Person_YPmanage join is a left join, but the where clause filters on its
                // columns, so only resumes with a matching favorite record remain. The unqualified
                // CompanySessName and whosend resolve to yp.
                string strSql2 = @" from WillJob r 
 inner join Person_Basemeans p on p.pname=r.pname
 left join FromTree wc on wc.id=r.WorkCityID
 left join FromTree wcp on wc.pid=wcp.id

 left join JobTree jt on jt.id=r.JobID
 left join SalaryType st on st.id=r.SalaryTypeID
 left join EducationType et on et.id=p.EducationTypeID
 left join ExperienceType ex on ex.id=p.WorkYears
 left join TradeTree tr on tr.id=r.TradeID
 left join CanGoWorkStatus CanStatus on CanStatus.CanGoWorkStatus_ID=r.CanGoWorkStatus
 left join Person_YPmanage yp on (yp.willjobID = r.id)";
                // The company comes from the _user field of the JSON body.
                string strSql3 = @" where CompanySessName='" + EscapeSql(jd["_user"].ToString())
     + "' and whosend='Companyfavorite'";
                DataTable dt = DbHelper.ExecuteTable(strSql + strSql2 + strSql3);
                LitJson.JsonData json = new LitJson.JsonData();
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        LitJson.JsonData item = new LitJson.JsonData();
                        foreach (DataColumn col in dt.Columns)
                        {
                            item[col.ColumnName] = dr[col.ColumnName].ToString();
                        }
                        json.Add(item);
                    }
                    c1.JsonWrite(0, json);
                }
                else
                {
                    // No favorites gives code -1 with an empty string, as in shoucang.
                    c1.JsonWrite(-1, "");
                }

            }
            #endregion
            if (c1.q("action") == "upyyzz")
            {
                // The company record is built from qyname, its yyzz is set to the upimg value, and
                // the record is saved.
                Company_Basemeans yyzz = new Company_Basemeans(c1.q("qyname"));
                yyzz.yyzz = c1.q("upimg");
                yyzz.Update();
                c1.JsonWrite(0, "文件已上传");
            }
            if (c1.q("action") == "editpwd")
            {
                string newPwd = c1.q("pwd");
                Company_Login up = new Company_Login(c1.q("pname"));
                // The new password goes through the same c1.md5 call that qylogin uses, so the
                // next login must present the new plain value.
                up.qypwd = c1.md5(newPwd);
                up.Update();
                c1.JsonWrite(0, "success");
            }
            if (c1.q("action") == "readBasemeans")
            {
                string qyName = c1.q("qyname");
                // Reads one company's profile by pname with lookup names for area, size, type and
                // trade.
                DataTable dt = DbHelper.ExecuteTable(@"select a.*, f.name as diqu, size.name as people, ct.name as qyType, trade.name as tradeName  from Company_Basemeans a  left join FromTree f on (f.id = a.qyfromid) left join TradeTree trade on (trade.id=a.TradeID) left join CompanySizeType size on (size.id=a.CompanySizeTypeID) left join CompanyType ct on ct.id = a.CompanyTypeID where pname='" + EscapeSql(qyName) + "'");
                foreach (DataRow dr in dt.Rows)
                {
                    LitJson.JsonData jd = new LitJson.JsonData();
                    foreach (DataColumn col in dt.Columns)
                    {
                        jd[col.ColumnName] = dr[col.ColumnName].ToString();
                    }
                    // JsonWrite is called once per row, so when no company matches nothing is
                    // written.
                    c1.JsonWrite(0, jd);
                }
            }
            if (c1.q("action") == "saveBasemeans")
            {
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(c1.PostBody());
                LitJson.JsonData param = jd["param"];
                // IDs and qyimg come from the top level of the body, while text fields and fuli
                // come from the nested param object.
                Company_Basemeans bm = new Company_Basemeans(jd["qyname"].ToString());
                
                bm.qyname = param["qyname"].ToString(); //企业全称
                bm.CompanyTypeID = int.Parse(jd["qyTypeID"].ToString());  //企业性质
                bm.CompanySizeTypeID = int.Parse(jd["peopleID"].ToString());   //企业规模
                bm.TradeID = int.Parse(jd["tradeTreeID"].ToString());   //行业方向
                bm.qyfromid = jd["fromTreeID"].ToString();   //所在地区
                bm.qymoney = param["RegisterMoney"].ToString();  //注册资金
                bm.qyimg = jd["qyimg"].ToString();  //企业logo
                // DateTime.Parse uses the server's culture, and text it cannot read throws
                // FormatException before Update.
                bm.qycltime = DateTime.Parse(param["date"].ToString());  //成立时间
                bm.qyjj = param["qyjj"].ToString();   //公司简介
                bm.qylxmobile = param["phone"].ToString();  //企业电话
                bm.qyqq = param["qyqq"].ToString();   //企业QQ
                bm.qyemail = param["email"].ToString();   //电子邮箱
                bm.qydizhi = param["address"].ToString();  //企业地址
                LitJson.JsonData fl = param["fuli"];
                string fuli = "";
                // Joins the fuli array with commas, e.g. ["a","b"] gives "a,b," and then "a,b"
                // after the trailing comma is cut. An empty array gives "". This is the same
                // format qylogin splits.
                for (int i = 0; i < fl.Count;i++ )
                {
                    fuli = fuli +fl[i].ToString() + ",";
                }
                if (fuli.Length > 0)
                {
                    fuli = fuli.Remove(fuli.Length-1);
                }
                bm.bztx = fuli;
                bm.Update();
                c1.JsonWrite(0, "success");
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler for each request, so c1 is never
        /// shared between requests.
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
