/*
 * Shows the articles of one category pid, 30 per page, together with a category tree, newest and
 * most-read top-10 lists, and a search box. When the request host is not www and resolves to a
 * class list, every list is limited to that sub-site's ArticleFrom values. Page_Load resolves the
 * host first, sets the data sources, builds the pager and the category name, and then binds
 * everything in one Page.DataBind. SearchArticle_Button_Click redirects the search to
 * news_Search.aspx.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassLibrary1;
namespace BrivaNor
{
    public partial class newsallid : Class1
    {
        BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        private int PageSize = 30;//页面条数变量
        private int PageCount;
        private int RecordCount;
        public string s_style;
        /// <summary>
        /// Name of the category pid, or null when no Article_Class row has that id.
        /// </summary>
        public string childclass;
        public string fzclass; public string fzName; public string fz_key; public string fz_de;
        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = DateTime.Now;
            s_style = UI.default_style;
            // A missing pid converts to 0, and a non-numeric pid throws. Because pid is an int,
            // only a number reaches the SQL text.
            int pid = Convert.ToInt32(q("pid"));
            string fz_host = strClass.HostString();
            if (fz_host != "www")
            {
                fzclass = BrivaNor.Code.Host.host_class(fz_host);
                SqlDataReader hhdr = BrivaNor.Code.Host.host_TitleName(fz_host);
                if (hhdr.Read())
                {
                    fzName = hhdr["Host_CnName"].ToString();
                    fz_key = hhdr["Host_key"].ToString();
                    fz_de = hhdr["Host_De"].ToString();
                }
                // The reader is closed as soon as the three title fields are copied out.
                hhdr.Close();
            }
            // A host without a class list falls back to the site-wide queries.
            if (string.IsNullOrEmpty(fzclass)) fz_host = "www";
            BindFreeViewhs("select * from Article_Class", TreeView1);
            //page
            int pageindex = Convert.ToInt32(Request.QueryString["Page"]);
            DataRow dr;
            if (fz_host == "www")
            {
                lefttop.DataSource = MyDataSet("select top 10 * from [Article_Content] order by id desc", "nwes").Tables[0].DefaultView;
                lefttop2.DataSource = MyDataSet("select top 10 * from [Article_Content] order by LookCount desc", "nwes").Tables[0].DefaultView;
                // Sorts by the orders column first, then newest id, so manually ordered articles
                // come before the rest.
                NewsallID_RP.DataSource = Paginator.MyExecutePage("*", "Article_Content", "Pid=" + pid, "id", "orders desc, id desc", pageindex, PageSize, out RecordCount, out PageCount);
            }
            else
            {
                lefttop.DataSource = MyDataSet("select top 10 * from [Article_Content] where ArticleFrom in (" + fzclass + ") order by id desc", "nwes").Tables[0].DefaultView;
                lefttop2.DataSource = MyDataSet("select top 10 * from [Article_Content] where ArticleFrom in (" + fzclass + ") order by LookCount desc", "nwes").Tables[0].DefaultView;
                NewsallID_RP.DataSource = Paginator.MyExecutePage("*", "Article_Content", "Pid=" + pid + " and ArticleFrom in (" + fzclass + ")", "id", "orders desc, id desc", pageindex, PageSize, out RecordCount, out PageCount);
            }
            //以下代码实现分页
            paging.InnerHtml = BrivaNor.Code.Article_Class.Pagination_ArticleChild(pageindex, PageCount, RecordCount, pid);
            // Looks up the category's display name. An unknown pid leaves childclass unset instead
            // of throwing.
            DataTable dtchild = MyDataSet("select [Article_Class_Name] from [Article_Class] where id=" + pid, "drchild").Tables[0];
            if (dtchild.Rows.Count > 0)
            {
                dr = dtchild.Rows[0];
                childclass = dr[0].ToString();
            }
            // Binds every control at once, including the three repeaters whose DataSource was set
            // above without their own DataBind call. It also evaluates the page's data-binding
            // expressions.
            this.Page.DataBind();
        }
        protected void SearchArticle_Button_Click(object sender, EventArgs e)
        {
            // Always starts the search at page 1. The search text is URL-encoded; the field choice
            // is passed as its raw value.
            Response.Redirect("news_Search.aspx?Page=1&searchW=" + DropDownList1.SelectedValue + "&search=" + Server.UrlEncode(TextBox1.Text.Trim()));
        }
    }
}
