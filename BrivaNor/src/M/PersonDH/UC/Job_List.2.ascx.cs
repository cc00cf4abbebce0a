/*
 * Lists job posts along with ten pop-up filter selectors. On first load it binds the posts, then
 * fills each selector from its dictionary type. BindPosts takes page and pagesize from the URL and
 * builds the search key through Posts.AutoFillPostSearchKey. It passes that key's keyword to
 * SearchLogs.AssHistory and applies this control's ListType. It then fetches the page with
 * Posts.List4Show_Rich, falling back to the last page when needed. Last, it shows the total, the
 * repeater and the pager.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.CommonFunction;

namespace BrivaNor.M.PersonDH.UC
{
    public partial class Job_List : System.Web.UI.UserControl
    {
        /// <summary>
        /// Replaced inside BindPosts on each first load, so a key set from outside beforehand is
        /// not used for the search.
        /// </summary>
        public PostSearchKey key { get; set; }
        public string ListTitle { get; set; }
        /// <summary>
        /// The hosting page must set this before the first non-postback load, since BindPosts
        /// copies it into the search key.
        /// </summary>
        public PostListType ListType { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Posts are bound before the selectors are filled; neither step reads the other's
                // result.
                BindPosts();

                this.ddl_City.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.City);
                this.ddl_CompanySize.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.CompanySize);
                this.ddl_Education.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.Education);
                this.ddl_Experience.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.Experience); ;
                this.ddl_JobTree.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.JobTree);
                this.ddl_JobType.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.JobType);
                this.ddl_NatureofCompany.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.NatureofCompany);
                this.ddl_PublishDate.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.PublishDate);
                this.ddl_Salary.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.Salary);
                this.ddl_Trade.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.Trade);
            }
        }
        private void BindPosts()
        {
            #region 参数
            int intItemCount = 0;
            int intPageCount = 0;

            int? CurrentPage = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int? PageSize = UrlParam.GetCanNullParam_Int("pagesize", Request, Server);

            if (!PageSize.HasValue)
                PageSize = 10;

            if (!CurrentPage.HasValue || CurrentPage.Value < 1)
                CurrentPage = 1;

            #endregion

            key = new PostSearchKey();
            // The key created on the line above is discarded in favour of the one
            // AutoFillPostSearchKey returns.
            key = Posts.AutoFillPostSearchKey();
            SearchLogs.AssHistory(key.Keyword);
            key.ListType = this.ListType;

            List<PostListItemRich> list = Posts.List4Show_Rich(key, CurrentPage.Value, PageSize.Value, out intItemCount, out intPageCount);

            if (list.Count == 0 && intItemCount > 0)
            {
                // Last page by ceiling division: 23 posts at 10 per page give 2, and 20 < 23
                // raises it to 3.
                CurrentPage = (int)intItemCount / PageSize.Value;
                if (CurrentPage * PageSize.Value < intItemCount)
                    CurrentPage++;

                list = Posts.List4Show_Rich(key, CurrentPage.Value, PageSize.Value, out intItemCount, out intPageCount);
            }

            // Set from the count of the final query, and shown even when the list is empty.
            l_total.Text = intItemCount.ToString();

            if (list.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                rp_jobs.DataSource = list;
                rp_jobs.DataBind();
                // A page count of 0 hides the pager, but the bound rows still show.
                if (intPageCount > 0)
                {
                    Pager.NumTotal = intItemCount;
                    Pager.CurrentPage = CurrentPage.Value < 1 ? 1 : CurrentPage.Value;
                    Pager.MaxPage = intPageCount;
                }
                else
                    this.Pager.Visible = false;

                Panel_data.Visible = true;
                Panel_nodata.Visible = false;

            }

        }
    }
}
