/*
 * Lists news articles for one class, or for all classes, twenty per page. The optional "id" URL
 * parameter picks the class and renames the heading. The optional "page" parameter picks the page.
 * If the requested page is past the end but records exist, it refetches the last page. The result
 * then fills the repeater and pager, or shows the empty panel instead.
 */
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Ctrls;
using BrivaNor.BLL.News;
using BrivaNor.Model.News.Model;
using BrivaNor.UC.Common;
using System.Collections.Generic;

namespace BrivaNor.News
{
    public class List : System.Web.UI.Page
    {
        /// <summary>
        /// Public so the markup can print it as the heading; it is replaced by the class name only
        /// when the id matches a class.
        /// </summary>
        public string ClassName = "全部文章";

        protected BrivaNor.UC.Common.Nav Nav1;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected System.Web.UI.WebControls.Panel Panel_data;
        protected System.Web.UI.WebControls.Repeater rp_news;
        protected BrivaNor.BLL.Ctrls.Pager Pager1;
        protected System.Web.UI.WebControls.Panel Panel_nodata;
        protected BrivaNor.News.UC.TopNews TopNews1;
        protected BrivaNor.News.UC.TopNews TopNews2;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs before the postback check, so the class filter and heading are computed on
            // every request.
            Nav1.CurrentNavItem = NavItem.News;

            SearchKey sk = new SearchKey();

            //默认新闻分类
            sk.NewsClasID= UrlParam.GetCanNullParam_Int("id", Request, Server);
            if (sk.NewsClasID != null)
            {
               var model=BrivaNor.BLL.News.News.GetNewsClasse(sk.NewsClasID.Value);
               // For an unknown id the heading stays at the default, but the search key still
               // filters by that id, so the list is usually empty.
               if (model != null)
               {
                   ClassName = model.Name;
               }
            }


            if (!IsPostBack)
            { 
                int RecordNum = 0;
                int PageNum = 0;
                int PageLimit = 20;
                int? Page = UrlParam.GetCanNullParam_Int("page", Request, Server);
                // A missing, unparsable or non-positive page number falls back to page 1.
                if (Page == null || Page.Value < 1)
                {
                    Page = 1;
                }

                // The list call fills RecordNum (total matching records) and PageNum (page count)
                // through ref, and later steps depend on both.
                List<MinList> datas = BrivaNor.BLL.News.News.List(sk, Page.Value, PageLimit, ref RecordNum, ref PageNum);

                // An empty page with a positive total means the page number was past the end. For
                // example, with RecordNum 45 the page is 45/20 = 2, and since 40 < 45 it becomes
                // 3. With RecordNum 40 it stays 2.
                if (datas.Count == 0 && RecordNum > 0) //有数据，却找不到，则进行跳转
                {
                    //首先跳转到最后一页
                    Page = RecordNum / PageLimit;

                    //如果总记录数不是去页大小的倍数，则跳转到最后一页
                    if (Page * PageLimit < RecordNum)
                    {
                        Page++;
                    }

                    //重新获取数据
                    datas = BrivaNor.BLL.News.News.List(sk, Page.Value, PageLimit, ref RecordNum, ref PageNum);
                }

                // Still empty after the retry means nothing matches, so only the no-data panel
                // shows and the pager is left unset.
                if (datas.Count == 0)
                {
                    Panel_data.Visible = false;
                    Panel_nodata.Visible = true;
                    return;
                }

                //写入记录
                rp_news.DataSource = datas;
                rp_news.DataBind();

                //分页
                if (PageNum > 0)
                {
                    // Configured only when the list call reports at least one page; otherwise the
                    // pager is hidden.
                    Pager1.NumTotal = RecordNum;
                    // Page is already at least 1 here, so the guard never changes it.
                    Pager1.CurrentPage = Page.Value < 1 ? 1 : Page.Value;
                    Pager1.MaxPage = PageNum;
                }
                else
                {
                    Pager1.Visible = false;
                }

                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }
        }


        

    }
}
