/*
 * Shows one news article along with links to its neighbours and a list of articles from the same
 * class. BindNews adds one to the article's LookCount, then loads its row into the news repeater,
 * or redirects to /m/ when no row exists. It builds the previous and next links from the nearest
 * lower and higher ids. Finally it fills rp_news with up to 20 items of the class found in the
 * article's Pid column. The SQL runs through MysqlExecute and MyDataSet, which come from Class1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using BrivaNor.Model.Dictionary.Model;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Dictionary;

namespace BrivaNor.M.News
{
    public partial class News : Class1
    {

        public string ClassName = "";
        public string upNews = "";
        public string NextNews = "";
        public string NewsTitle = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindNews();
            }

        }

        private void BindNews()
        {
            // The value q gives for id is converted here; a non-numeric value throws.
            int ids = Convert.ToInt32(q("id"));
            string updateOpen = "update [Article_Content] set LookCount=LookCount+1 where id=" + ids;
            // The count is raised before the article is read, so the row shown already includes
            // this visit.
            MysqlExecute(updateOpen);//点击数+1
            DataTable dt2 = MyDataSet("select * from [Article_Content] where id=" + ids, "newstb_body").Tables[0];


            if (dt2.Rows.Count > 0)
            {
                news.DataSource = dt2.DefaultView;
                news.DataBind();
            }
            else
                Response.Redirect("/m/");

            int cid = Convert.ToInt32(dt2.Rows[0]["Pid"]);
            NewsTitle = dt2.Rows[0]["Title"].ToString();

            // The previous article is the highest id below the current one; the next one, below,
            // is the lowest id above it. Each link stays an empty string when no such row exists.
            DataTable dt3 = MyDataSet("select top 1 [id],[title] from [Article_Content] where id < '" + ids + "' order by id desc", "upNews").Tables[0];
            if (dt3.Rows.Count > 0)
                upNews = string.Format("<a href=\"/m/news/news.aspx?id={0}.html\" title=\"{1}\">上一篇：{1}</a>", dt3.Rows[0]["id"].ToString(), dt3.Rows[0]["title"].ToString());
            DataTable dt4 = MyDataSet("select top 1 [id],[title] from [Article_Content] where id > '" + ids + "' order by id asc", "nextNews").Tables[0];
            if (dt4.Rows.Count > 0)
                NextNews = string.Format("<a href=\"/m/news/news.aspx?id={0}.html\" title=\"{1}\">下一篇：{1}</a>", dt4.Rows[0]["id"].ToString(), dt4.Rows[0]["title"].ToString());
            
            
            BrivaNor.Model.News.Model.SearchKey key = new Model.News.Model.SearchKey();
            // The class comes from the article's own Pid, so the list below shows articles of the
            // same class.
            key.NewsClasID = cid;
            if (key.NewsClasID.HasValue)
            {
                BrivaNor.Model.Dictionary.Model.DicItem item = BrivaNor.BLL.News.News.GetNewsClasse(key.NewsClasID.Value);
                if (item != null)
                    ClassName = item.Name;
            }

            if (!IsPostBack)
            {
                #region 参数
                int intItemCount = 0;
                int intPageCount = 0;
                int iPageSize = 20;

                int? CurrentPage = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
                // A missing page value, or one below 1, becomes 1.
                if (!CurrentPage.HasValue || CurrentPage.Value < 1)
                    CurrentPage = 1;
                #endregion

                List<Model.News.Model.MinList> list = BrivaNor.BLL.News.News.List(key, CurrentPage.Value, iPageSize, out intItemCount, out intPageCount);

                if (list.Count == 0 && intItemCount > 0)
                {
                    // Last page by ceiling division: 45 items at 20 per page give 2, and 40 < 45
                    // raises it to 3.
                    CurrentPage = (int)intItemCount / iPageSize;
                    if (CurrentPage * iPageSize < intItemCount)
                        CurrentPage++;
                    list = BrivaNor.BLL.News.News.List(key, CurrentPage.Value, iPageSize, out intItemCount, out intPageCount);
                }

                // An empty class list hides only Panel_data; this page has no pager or no-data
                // panel.
                if (list.Count == 0)
                {
                    Panel_data.Visible = false;
                }
                else
                {
                    rp_news.DataSource = list;
                    rp_news.DataBind();

                    Panel_data.Visible = true;
                }

            }
        }
    }
}
