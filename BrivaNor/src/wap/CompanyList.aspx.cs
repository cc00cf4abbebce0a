/*
 * Lists invite_info posts ten per page in the CRP repeater, newest id first, on the first load
 * only. An Action of t, g or j rebinds the list with an extra condition. The totals from the last
 * query build the pagination HTML.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClassLibrary1;

namespace BrivaNor.wap
{
    public partial class CompanyList : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int id = Convert.ToInt32(q("id") == string.Empty ? "0" : q("id"));
                // An empty Page gives 1, but a missing Page converts null to 0.
                int page = Convert.ToInt32(Request.QueryString["Page"] == "" ? "1" : Request.QueryString["Page"]);
                int pagesize = 10;//每页数量
                int TotalPage;
                int TotalCount;
                CRP.DataSource = Paginator.MyExecutePage("*", "invite_info", "id", "id desc", page, pagesize, out TotalCount, out TotalPage);
        CRP.DataBind();
                // The unfiltered list is always fetched first; a matching Action replaces it, so
                // only the last bind is displayed.
                if (q("Action") == "t")
                {
                    CRP.DataSource = Paginator.MyExecutePage("*", "invite_info", "_famous='知企'", "id", "id desc", page, pagesize, out TotalCount, out TotalPage);
        CRP.DataBind();
                }
                if (q("Action") == "g")
                {
                    CRP.DataSource = Paginator.MyExecutePage("*", "invite_info", "height=1", "id", "id desc", page, pagesize, out TotalCount, out TotalPage);
        CRP.DataBind();
                }
                if (q("Action") == "j")
                {
                    CRP.DataSource = Paginator.MyExecutePage("*", "invite_info", "urgent=1", "id", "id desc", page, pagesize, out TotalCount, out TotalPage);
        CRP.DataBind();
                }
                paging.InnerHtml = Paginator.wzPagination(page,TotalPage,TotalCount);
            }
        }
    }
}
