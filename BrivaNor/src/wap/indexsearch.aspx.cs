/*
 * Runs a paged search on the mobile site. Radio "1" searches job postings by title, and any other
 * value searches companies by name; the matching repeater is bound and the other one is hidden.
 * Ten rows are shown per page, and the paginator returns the record and page counts that build the
 * pager HTML.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace BrivaNor.wap
{
    public partial class indexsearch : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
                string radio = q("radio");
                // Single quotes are doubled because the text goes inside a quoted LIKE pattern in
                // the WHERE string.
                string text = (q("text") ?? string.Empty).Replace("'", "''");
                string where;
                // A missing Page means page 1, and a non-numeric one throws FormatException.
                int iPage = Convert.ToInt32((Request.QueryString["Page"] == null ? "1" : Request.QueryString["Page"]));
                int iPageSize = 10;
                int iPageCount;
                int iRecordCount;
                DataTable dt;
                if (radio == "1")
                {
                    where = "zpzw like '%" + text + "%'";
                    dt = ClassLibrary1.Paginator.MyExecutePage("*", "invite_info", where, "id", "id desc", iPage, iPageSize, out iRecordCount, out iPageCount);
                    Repeater1.DataSource = dt;
                    Repeater1.DataBind();
                    Repeater2.Visible = false;
                }
                else
                {
                    where = "qyname like '%" + text + "%'";
                    dt = ClassLibrary1.Paginator.MyExecutePage("*", "Company_Basemeans", where, "id", "id desc", iPage, iPageSize, out iRecordCount, out iPageCount);
                    Repeater2.DataSource = dt;
                    Repeater2.DataBind();
                    Repeater1.Visible = false;
                }
                paging.InnerHtml = ClassLibrary1.Paginator.wzPagination(iPage, iPageCount, iRecordCount);
        }
    }
}
