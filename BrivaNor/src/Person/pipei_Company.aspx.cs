/*
 * Shows invite_info rows whose zpzw equals the "zw" query value, one row per page with the highest
 * id first. The zw name and value are passed to Pagination so that its page links carry the same
 * filter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ClassLibrary1;
using BrivaNor;

namespace BrivaNor.Person
{
    public class pipei_Company : Class1
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected Repeater RP1;
        protected HtmlGenericControl paging;
        protected ascx_PageFooter PageFooter;

        protected void Page_Load(object sender, EventArgs e)
        {
          string s = q("zw");
            int pageNow = Convert.ToInt32(Request.QueryString["Page"]);
            // A page size of 1 means each page shows a single matching posting.
            int pageSize = 1;
            int all;
            int page;
            RP1.DataSource = Paginator.MyExecutePage("*", "invite_info", "zpzw='" + SqlText(s) + "'", "id", "id desc", pageNow, pageSize, out page, out all);
            RP1.DataBind();
            paging.InnerHtml = Paginator.Pagination(pageNow, all, page, "zw", s);
        }

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
