/*
 * Shows one news article on the mobile site, with links to the neighbouring articles by id and a
 * paged list of articles in its class. BindNews runs only on the first load. It increments
 * LookCount, loads the row and redirects to /m/ when no row exists. It then reads Pid and Title to
 * fill NewsTitle and to look up the class name used by the list below.
 */
namespace BrivaNor.M.News
{
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.BLL.News;
    using BrivaNor.Model.Dictionary.Model;
    using BrivaNor.Model.News.Model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web.UI.WebControls;

    public class News : Class1
    {
        protected Repeater news;
        protected Panel Panel_data;
        protected Repeater rp_news;

        public string ClassName = "";
        public string upNews = "";
        public string NextNews = "";
        public string NewsTitle = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                this.BindNews();
            }
        }

        private void BindNews()
        {
            int id = Convert.ToInt32(this.q("id"));
            // The view count is incremented before the article is read, so it is bumped even when
            // the id matches no row.
            string mySql = " update [Article_Content] set LookCount=LookCount+1 where id=" + id.ToString();
            this.MysqlExecute(mySql);
            DataTable tb = this.MyDataSet("select * from [Article_Content] where id=" + id.ToString(), "newstb_body").Tables[0];
            if (tb.Rows.Count > 0)
            {
                this.news.DataSource = tb.DefaultView;
                this.news.DataBind();
            }
            else
            {
                // Response.Redirect with one argument ends the response, so the row reads below
                // run only when the article was found.
                base.Response.Redirect("/m/");
            }
            int classid = Convert.ToInt32(tb.Rows[0]["Pid"]);
            this.NewsTitle = tb.Rows[0]["Title"].ToString();            
            // The previous article is the nearest smaller id (top 1, descending) and the next is
            // the nearest larger id (top 1, ascending); each link is built only when such a row
            // exists.
            DataTable upTb = this.MyDataSet(string.Concat(new object[] { "select top 1 [id],[title] from [Article_Content] where id < '", id, "' order by id desc" }), "upNews").Tables[0];
            if (upTb.Rows.Count > 0)
            {
                // The title fills both the tooltip and the link text through the repeated {1}
                // placeholder.
                this.upNews = string.Format("<a href=\"/m/news/news.aspx?id={0}\" title=\"{1}\">上一篇：{1}</a>", upTb.Rows[0]["id"].ToString(), upTb.Rows[0]["title"].ToString());
            }
            DataTable nextTb = this.MyDataSet(string.Concat(new object[] { "select top 1 [id],[title] from [Article_Content] where id > '", id, "' order by id asc" }), "nextNews").Tables[0];
            if (nextTb.Rows.Count > 0)
            {
                this.NextNews = string.Format("<a href=\"/m/news/news.aspx?id={0}\" title=\"{1}\">下一篇：{1}</a>", nextTb.Rows[0]["id"].ToString(), nextTb.Rows[0]["title"].ToString());
            }
            SearchKey searchKey = new SearchKey();
            // The class id is set from Pid just before the check, so HasValue is always true here
            // and ClassName is filled whenever the class lookup returns an item.
            searchKey.NewsClasID = new int?(classid);
            int? newsClasID = searchKey.NewsClasID;
            if (newsClasID.HasValue)
            {
                newsClasID = searchKey.NewsClasID;
                DicItem model = BrivaNor.BLL.News.News.GetNewsClasse(newsClasID.Value);
                if (model != null)
                {
                    this.ClassName = model.Name;
                }
            }
            if (!base.IsPostBack)
            {
                int pageCount = 0;
                int maxPage = 0;
                int pageSize = 20;
                int? param = UrlParam.GetCanNullParam_Int("page", base.Request, base.Server);
                // A missing page parameter, or one below 1, falls back to page 1.
                if (!param.HasValue || (param.Value < 1))
                {
                    param = 1;
                }
                List<MinList> list = BrivaNor.BLL.News.News.List(searchKey, param.Value, pageSize, out pageCount, out maxPage);
                if ((list.Count == 0) && (pageCount > 0))
                {
                    // Ceiling division gives the last page: 41 records at 20 per page gives 2, and
                    // 40 < 41 gives 3.
                    param = new int?(pageCount / pageSize);
                    if ((param.Value * pageSize) < pageCount)
                    {
                        param = param.Value + 1;
                    }
                    list = BrivaNor.BLL.News.News.List(searchKey, param.Value, pageSize, out pageCount, out maxPage);
                }
                if (list.Count == 0)
                {
                    // With no list items only the data panel is hidden; this page has no separate
                    // no-data panel.
                    this.Panel_data.Visible = false;
                    return;
                }
                this.rp_news.DataSource = list;
                this.rp_news.DataBind();
                this.Panel_data.Visible = true;
            }
        }
    }
}
