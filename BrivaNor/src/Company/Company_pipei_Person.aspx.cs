/*
 * Shows the job seekers matched to one record: the id query value is turned by two Company_Class
 * helpers into lists that are placed inside SQL in (...) filters on the WillJob table. RP1 gets a
 * paged WillJob list, and Child_RP1 gets up to eight rows whose JobPostText equals the zw value.
 * The pager HTML comes from the counts the paged query returns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrivaNor.Code;
using ClassLibrary1;
namespace BrivaNor.Company
{
    public partial class pipei_Person : Class1
    {
        private int PageSize = 10; private int PageIndex; private int PageCount; private int RecordCount; 
        protected void Page_Load(object sender, EventArgs e)
        {
            string d_son = BrivaNor.Code.Company_Class.smalltoBig_Job(Convert.ToInt32(q("id")));
            string z_son = BrivaNor.Code.Company_Class.smalltoBig_From(Convert.ToInt32(q("id")));
            // A missing Page value converts to 0, and a value that is not a number throws.
            PageIndex = Convert.ToInt32(Request.QueryString["Page"]);
            // RecordCount and PageCount are set here through out parameters. The pager at the end
            // reads them, so that line has to stay after this call.
            RP1.DataSource = Paginator.MyExecutePage("*", "WillJob", "JobPost in (" + d_son + ") and JobFrom in (" + z_son + ")", "id", "id desc", PageIndex, PageSize, out RecordCount,out PageCount);
            RP1.DataBind();

            string d_zw =q("zw");
            // Single quotes in zw are doubled so the value stays inside its SQL string literal.
            // When zw is null, the concatenation gives JobPostText=''.
            Child_RP1.DataSource = DbHelper.ExecuteTable(CommandType.Text, "select top 8 * from WillJob where JobPostText='" + (d_zw == null ? null : d_zw.Replace("'", "''")) + "' and JobFrom in (" + z_son+ ")");
            Child_RP1.DataBind();

            paging.InnerHtml = Paginator.wzPagination(PageIndex, PageCount, RecordCount);
        }
    }
}
