/*
 * Runs the hunter's resume search when button=search. It builds a SQL where clause from the query
 * fields, chooses an ORDER BY, and passes both to Paginator.MyExecutePage over willjob joined to
 * Person_Basemeans and three lookup tables. The resulting page of rows is bound to willjobList and
 * the pager HTML goes into paging. The public fields keep the submitted values after the search.
 * WorkExperience and birthday are called for each row during data binding and read the current
 * item through Eval.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Model;
using BrivaNor.BLL;
using BrivaNor.Code;
using System.Data.SqlClient;
using System.Collections.Generic;
using ClassLibrary1;
using LitJson;


namespace BrivaNor.lietou_Person
{
    public partial class searchWillJob_res : System.Web.UI.Page
    {

        public BrivaNor.Model.Hunter_Person model = new BrivaNor.Model.Hunter_Person();
        private BrivaNor.BLL.Hunter_Person bll = new BrivaNor.BLL.Hunter_Person();
        public string keys, company, jobtxt, citytxt, paging, quanwenKey;
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();

            if (!IsPostBack)
            {
                
            }

            if (c1.q("button") == "search")
            {
                jobtxt = c1.q("joblists");
                citytxt = c1.q("icitys");
                // Full-width commas become ASCII commas, so either separator splits keywords.
                keys = c1.q("keys").Replace("，", ",");
                company = c1.q("company");
                string Industry = c1.q("Industry");
                string joblist = c1.q("joblist");
                string icity = c1.q("icity");
                string xueli = c1.q("ctl00$ContentPlaceHolder1$xueli");
                string workyear = c1.q("ctl00$ContentPlaceHolder1$workyear");
                string sex = c1.q("sex");
                string professions = c1.q("professions");
                //开始分页
                System.Text.StringBuilder strwhere = new System.Text.StringBuilder(" w.status<>1 and isStop=0 ");

                if (!string.IsNullOrEmpty(keys))
                {
                    string[] lst = keys.Split(new char[] { ',' });

                    if (lst.Length > 0)
                    {
                        // All keywords share one bracketed OR group that tests each keyword
                        // against jobask, jobElcet and RealName. For example, "java,sales" gives
                        // six like tests, and a row passes if any one of them matches.
                        strwhere.Append(" and (w.jobask like '%" + SqlText(lst[0]) + "%' or w.jobElcet like '%" + SqlText(lst[0]) + "%' or p.RealName like '%" + SqlText(lst[0]) + "%' ");
                        for (int i = 1; i < lst.Length; i++)
                        {
                            strwhere.Append(" or w.jobask like '%" + SqlText(lst[i]) + "%' or w.jobElcet like '%" + SqlText(lst[i]) + "%'  or p.RealName like '%" + SqlText(lst[i]) + "%' ");
                        }
                        strwhere.Append(" ) ");
                    }
                    else
                    {
                        strwhere.Append(" and w.jobask like '%" + SqlText(keys) + "%' or w.jobElcet like '%" + SqlText(keys) + "%' or p.RealName like '%" + SqlText(lst[0]) + "%' ");
                    }
                }

                // The ?? operator turns a missing value into an empty string before Replace runs.
                // The full-text value is not split on commas, so it is searched as one term, and
                // studyhis is also searched.
                quanwenKey = (c1.q("quanwenKey") ?? "").Replace("，", ",");

                if (!string.IsNullOrEmpty(quanwenKey))
                {
                    string quanwen = SqlText(quanwenKey);
                    strwhere.Append(" and (w.jobask like '%" + quanwen + "%' or w.jobElcet like '%" + quanwen + "%' or p.RealName like '%" + quanwen + "%' or p.studyhis like '%" + quanwen + "%') ");
                }

                if (!string.IsNullOrEmpty(company))
                {
                    strwhere.Append(" and p.workhis like '%" + SqlText(company) + "%' ");
                }

                if (!string.IsNullOrEmpty(Industry))
                {
                    strwhere.Append(" and w.TradeID like '%" + SqlText(Industry) + "%' ");
                }

                if (!string.IsNullOrEmpty(joblist))
                {
                    // allChild_JobID expands the chosen job id into a comma list. Each id then
                    // becomes its own like test, and the tests are joined by or.
                    joblist = publicClass.allChild_JobID(joblist);

                    strwhere.Append(" and (");
                    foreach (string j in joblist.Split(','))
                    {
                        strwhere.Append(" w.jobID like '%" + SqlText(j) + "%' or ");
                    }
                    // Every pass ends with " or ", so dropping the last 3 characters removes the
                    // final "or " before the closing bracket is added.
                    strwhere.Remove(strwhere.Length - 3, 3).Append(" ) ");

                }
                if (!string.IsNullOrEmpty(icity))
                {
                    //==城市 
                    icity = publicClass.allChild_FromID(icity);

                    strwhere.Append(" and ( ");
                    foreach (string ic in icity.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        strwhere.Append(" ( w.WorkCityID like '%" + SqlText(ic) + "%' ) or ");
                    }
                    // This uses the same trailing-or trim as the job filter. Empty city ids are
                    // skipped by RemoveEmptyEntries.
                    strwhere = strwhere.Remove(strwhere.Length - 3, 3).Append(" ) ");
                }
                if (!string.IsNullOrEmpty(xueli))
                {
                    strwhere.Append(" and w.EducationTypeID='" + SqlText(xueli) + "'");
                }
                if (!string.IsNullOrEmpty(workyear))
                {
                    strwhere.Append(" and w.ExperienceID='" + SqlText(workyear) + "' ");
                }
                if (!string.IsNullOrEmpty(sex))
                {
                    // A sex value of "1" maps to 男, and any other non-empty value maps to 女. The
                    // result must equal p.sex exactly.
                    sex = sex == "1" ? "男" : "女";
                    strwhere.Append(" and p.sex='" + sex + "'");
                }
                if (!string.IsNullOrEmpty(professions))
                {
                    strwhere.Append(" and p.Professional like '%" + SqlText(professions) + "%' ");
                }


                //排序 
                string order = " w.id desc";
                // paixu selects one of seven fixed ORDER BY texts, and any other value keeps w.id
                // desc. olddown sorts by Birthday ascending, which puts the oldest people first.
                string paixu = c1.q("paixu");
                if (!string.IsNullOrEmpty(paixu))
                {
                    if (paixu == "olddown")
                    {
                        order = " Birthday asc";
                    }
                    if (paixu == "oldup")
                    {
                        order = "Birthday desc";
                    }
                    if (paixu == "xldesc")
                    {
                        order = " w.EducationTypeID desc";
                    }
                    if (paixu == "xlasc")
                    {
                        order = " w.EducationTypeID asc";
                    }
                    if (paixu == "workdesc")
                    {
                        order = " w.ExperienceID desc";
                    }
                    if (paixu == "workasc")
                    {
                        order = " w.ExperienceID asc";
                    }
                    if (paixu == "logintime")
                    {
                        order = " p.LatestUpdate desc";
                    }


                }

                //按简历id搜索
                if (!string.IsNullOrEmpty(c1.q("willjobID")))
                {
                    // This discards every condition built above, including status and isStop. It
                    // matches any id that contains the given digits, so 12 also finds 112.
                    strwhere = new System.Text.StringBuilder("w.id like '%" + SqlText(c1.q("willjobID")) + "%'");
                }
                int ps = 10;
                int recordCount;
                int pageCount;
                // Convert.ToInt32 turns a missing Page value into 0.
                int nowpage = Convert.ToInt32(Request.QueryString["Page"]);

                #region
                string strSQl = "";

                // p.* brings in workhis, which WorkExperience parses for each row. p.LatestUpdate
                // is also selected under the alias pLatestUpdate.
                strSQl = @"willjob w
                join Person_Basemeans p
                on (w.pname = p.pname) 
                left join EducationType edu on(edu.id = p.EducationTypeID)
                left join ExperienceType exp on(exp.id = w.ExperienceID)
                left join SalaryType s on(s.id=w.SalaryTypeID)";

                // The arguments are the columns, the join text, the where clause, the key column
                // p.id, the order, the page number and a page size of 10. The record and page
                // counts come back through out parameters to build the pager.
                willjobList.DataSource = Paginator.MyExecutePage("w.id,w.jobid,w.TradeID,p.*, p.LatestUpdate as pLatestUpdate, s.name as SalaryName", strSQl, strwhere.ToString(), "p.id", order, nowpage, ps, out recordCount, out pageCount);
                #endregion

                paging = Paginator.Hunter_Pagination(nowpage, pageCount, recordCount);
                this.Page.DataBind();
            }
        }

        public string WorkExperience()
        {
            string strWj = null;
            string json = Eval("workhis").ToString();
            // workhis is parsed as JSON only when its text contains "Items". Each entry in the
            // Items array becomes one line of date, company, company type and introduction, each
            // HTML-encoded and ending with <br />. An empty Items array leaves strWj null.
            if (json.Contains("Items"))
            {
                JsonData jsonWork = JsonMapper.ToObject(Eval("workhis").ToString());

                foreach (JsonData work in jsonWork["Items"])
                {
                    strWj += string.Format("{0}：{1}({2}) | {3}", HttpUtility.HtmlEncode(Convert.ToString(work["Date"])), HttpUtility.HtmlEncode(Convert.ToString(work["CompanyName"])), HttpUtility.HtmlEncode(Convert.ToString(work["CompanyTypeName"])), HttpUtility.HtmlEncode(Convert.ToString(work["Introduce"]))) + "<br />";
                }
            }
            else
            {
                strWj = "暂未填写";
            }
            return strWj;
        }

        public string birthday()
        {
            try
            {
                DateTime Dat = System.DateTime.Now;
                TimeSpan ts = Dat.Subtract(DateTime.Parse(Eval("Birthday").ToString()));
                // The age is whole days divided by 365, ignoring leap days, so 10,000 days gives
                // 27. A missing or unparsable Birthday throws, and the catch returns the
                // incomplete-profile text instead.
                int Year = ts.Days / 365;
                return Year.ToString();
            }
            catch
            {
                return "简历资料不全";
            }
        }

        private Class1 c1 = new Class1();

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
