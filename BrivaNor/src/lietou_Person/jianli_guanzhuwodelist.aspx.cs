/*
 * Shows, 12 per page, the follow records whose followed side is this hunter: bgzsf is
 * Hunter_Person and beiguanzhu_ID equals the cookie id. Each record is joined through the
 * follower's login to that person's profile. Data is loaded and bound only on the first request,
 * and workhis lists each follower's past company names during binding.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LitJson;

namespace BrivaNor.lietou_Person
{
    public partial class jianli_guanzhuwodelist : System.Web.UI.Page
    {
        Class1 c1 = new Class1();
        public string paging;
        guanzhu gz = new guanzhu();

        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            string hname = Request.Cookies["hunter_person"]["id"];
            if (!IsPostBack)
            {
                int pageSize = 12, recordCount, pageCount;
                // Convert.ToInt32 turns a missing Page into 0.
                int pageIndex = Convert.ToInt32(Request.QueryString["Page"]);
                // int.Parse on the cookie id keeps the filter numeric and throws on non-numeric
                // text.
                string whereClause = "bgzsf='Hunter_Person' and beiguanzhu_ID=" + int.Parse(hname) + "";
                this.gzList.DataSource = ClassLibrary1.Paginator.MyExecutePage("p.*, gz.id as gzid, gz.*, w.id as wid", "guanzhu gz left join WillJob w on (w.id=gz.beiguanzhu_ID)  join Person_Login l on (l.id=gz.guanzhu_ID) inner join Person_Basemeans p on (l.username = p.pname)", whereClause, "gz.id", "gz.id desc", pageIndex, pageSize, out recordCount, out pageCount);
                this.paging = ClassLibrary1.Paginator.Hunter_Pagination(pageIndex, pageCount, recordCount);
                this.Page.DataBind();
            }
        }

        //json工作经验处理 
        public string workhis()
        {
            // Returns one encoded company-name paragraph per entry, last entry first. Entries that
            // fail are skipped, and text without Items is returned as is.
            string workExp = this.Eval("workhis").ToString();
            if (workExp.Contains("Items")) 
            { 
                JsonData worktimeStr = LitJson.JsonMapper.ToObject(workExp);
                workExp = "";
                for (int i = worktimeStr["Items"].Count - 1; i > -1; i--)
                {
                    try
                    {
                        workExp += String.Format("<p>{0}</p>", HttpUtility.HtmlEncode(Convert.ToString(worktimeStr["Items"][i]["CompanyName"])));
                    }
                    catch { }
                }
            }
            return workExp;
        }
    }
}
