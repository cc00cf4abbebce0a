/*
 * Shows one page of rich job-post rows for the list type set by the host, with a total count, a
 * pager and the toolbar's previous and next page numbers. Page and page size come from the query
 * string. Posts.AutoFillPostSearchKey fills the search key, which then gets this control's
 * ListType. Posts.List4Show_Rich returns the rows and reports the total and the last page through
 * ref parameters. An empty result hides the data panel and shows the no-data panel.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using BrivaNor.BLL;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.Model.Company.Post.Model;

namespace BrivaNor.PersonDH.UC
{
    public partial class Post_Rich_list : System.Web.UI.UserControl
    {
        protected Label l_total;
        protected ListToolbar ListToolbar1;
        protected Panel Panel_data;
        protected Repeater rp_Resumes;
        protected Panel Panel_nodata;
        protected BrivaNor.BLL.Ctrls.Pager Pager1;

        public string ListTitle { get; set; }
        /// <summary>
        /// Must be set before Page_Load runs, because BindPosts copies it into the search key.
        /// </summary>
        public PostListType ListType { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindPosts();
            }
        }

        
        private void BindPosts()
        {
            int num_total = 0;
            int num_maxpage = 0;
            int? nullable_page = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int? nullable_pagesize = UrlParam.GetCanNullParam_Int("pagesize", Request, Server);

            #region 默认值
            // A missing pagesize, or one below 1, becomes 30. A missing page, or one below 1, becomes 1.
            if (!nullable_pagesize.HasValue || nullable_pagesize.Value < 1)
            {
                nullable_pagesize = 30;
            }


            if (!nullable_page.HasValue || nullable_page.Value < 1)
            {
                nullable_page = 1;
            }
            #endregion

            PostSearchKey searchkey = new PostSearchKey();
            searchkey = Posts.AutoFillPostSearchKey();
            searchkey.ListType = this.ListType;
            List<PostListItemRich> lt_items = Posts.List4Show_Rich(searchkey, nullable_page.Value, nullable_pagesize.Value, ref num_total, ref num_maxpage);

            // A page past the end comes back empty while records exist. In that case
            // the query runs once more with a recomputed page number.
            if (lt_items.Count == 0 && num_total > 0)
            {
                nullable_page = num_total / nullable_pagesize.Value;
                if (nullable_page * nullable_pagesize < num_total)
                    nullable_page = nullable_page + 1;
                lt_items = Posts.List4Show_Rich(searchkey, nullable_page.Value, nullable_pagesize.Value, ref num_total, ref num_maxpage);
            }

            l_total.Text = num_total.ToString();
            if (lt_items.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
                return;
            }
            else
            {

                rp_Resumes.DataSource = lt_items;
                rp_Resumes.DataBind();


                // A num_maxpage of 0 means no page count came back, so the pager is hidden instead
                // of being given zero.
                if (num_maxpage > 0)
                {
                    Pager1.NumTotal = num_total;
                    Pager1.CurrentPage = nullable_page.Value < 1 ? 1 : nullable_page.Value;
                    Pager1.MaxPage = num_maxpage;
                }
                else
                {
                    Pager1.Visible = false;
                }
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;

                // Both values are clamped to the range 1..num_maxpage: on page 1 PrePage stays 1,
                // and on page 5 of 5 NextPage stays 5.
                ListToolbar1.PrePage = nullable_page.Value - 1 > 0 ? nullable_page.Value - 1 : 1;
                ListToolbar1.NextPage = nullable_page.Value + 1 <= num_maxpage ? nullable_page.Value + 1 : num_maxpage;
            }

           
        }
    }
}
