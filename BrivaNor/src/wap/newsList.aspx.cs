/*
 * Lists articles on the mobile site, binding only on first load. It binds every article class as
 * navigation, then one page of articles with 10 per page and the newest id first. The articles are
 * filtered by class id pid when Action is "c" and unfiltered otherwise. The paginator's record and
 * page counts build the pager HTML.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.wap
{
    public partial class newsList : Class1
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {
            int id = Convert.ToInt32((q("id") == string.Empty ? "0" : q("id")));
            // An empty or missing Page means page 1.
            int iPage = Convert.ToInt32(string.IsNullOrEmpty(Request.QueryString["Page"]) ? "1" : Request.QueryString["Page"]);
            int iPageSize = 10;
            if (!IsPostBack)
            {
                newsDH.DataSource = MyDataSet("select * from Article_Class", "newdh", true);
                newsDH.DataBind();
                int iPageCount;
                int iRecordCount;
                if (q("Action") == "c")
                {
                    newsListRP.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "Article_Content", "pid=" + id, "id", "id desc", iPage, iPageSize, out iRecordCount, out iPageCount);
                    newsListRP.DataBind();
                    paging.InnerHtml = ClassLibrary1.Paginator.wzPagination(iPage, iPageCount, iRecordCount);
                }
                else
                {
                    // This overload takes no WHERE argument, so every article is paged.
                    newsListRP.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "Article_Content", "id", "id desc", iPage, iPageSize, out iRecordCount, out iPageCount);
                    newsListRP.DataBind();
                    paging.InnerHtml = ClassLibrary1.Paginator.wzPagination(iPage, iPageCount, iRecordCount);
                }
            }
        }
    }
}
