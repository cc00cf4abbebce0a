/*
 * Pages through the hunter's resume view history, 10 per page. It joins hunterResumeHistory rows
 * for this hunterID to the WillJob, the profile and the education name, newest history id first.
 * Data is loaded only on the first request, and workhis renders each row's work history during
 * binding.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LitJson;

namespace BrivaNor.lietou_Person
{
    public partial class jianli_showviewresumelist : System.Web.UI.Page
    {
        Class1 c1 = new Class1();
        public string paging;
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            // The cookie id is parsed to int and then placed directly in the filter.
            int id = int.Parse(Request.Cookies["hunter_person"]["id"]);

            if (!IsPostBack)
            {
                int pageSize = 10,recordCount,pageCount;
                // A missing or empty Page means page 1; non-numeric text throws.
                int pageIndex = (String.IsNullOrEmpty(Request.QueryString["Page"])) ? 1 : int.Parse(Request.QueryString["Page"]);
                string where = "h.hunterID=" + id + "";
                this.resumeList.DataSource = ClassLibrary1.Paginator.MyExecutePage("*, e.name as ename", "WillJob w inner join hunterResumeHistory h  on (h.willjobid=w.id) left join Person_Basemeans p on (p.Pname=w.Pname) left join EducationType e on (e.id=p.EducationTypeID)", where, "h.id", "h.id desc", pageIndex, pageSize, out recordCount, out pageCount);
                this.paging = ClassLibrary1.Paginator.Hunter_Pagination(pageIndex, pageCount, recordCount);
                this.Page.DataBind();
            }
        }

        //json工作经验处理 
        public string workhis()
        {
            string workExp = this.Eval("workhis").ToString();
            if (workExp.Contains("Items"))
            {
                JsonData worktimeStr = LitJson.JsonMapper.ToObject(workExp);
                workExp = "";
                // The try wraps the whole loop, so one failing entry discards every paragraph and
                // returns an empty string. Example: entries C, B, A with A failing return "".
                try
                {
                    for (int i = worktimeStr["Items"].Count - 1; i > -1; i--)
                    {
                        workExp += String.Format("<p><span title = '{0} - {1} | {2} | {3}' > {0} - {1} | {2} | {3} </span></p>", HttpUtility.HtmlEncode(Convert.ToString(worktimeStr["Items"][i]["StartDate"])), HttpUtility.HtmlEncode(Convert.ToString(worktimeStr["Items"][i]["EndDate"])), HttpUtility.HtmlEncode(Convert.ToString(worktimeStr["Items"][i]["CompanyName"])), HttpUtility.HtmlEncode(Convert.ToString(worktimeStr["Items"][i]["JobTreeName"])));
                    }
                }
                catch { return ""; }
            }
            return workExp;
        }
    }
}
