/*
 * User control that lists the current company's headhunting posts ten per page and lets the
 * company delete them. BindCtrls fills in SearchKey's company name, queries Posts.List with the
 * page taken from the URL, and binds the grid and pager. The grid's delete command removes one
 * post and rebinds.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using BrivaNor.Model.Hunter.Model;
using BrivaNor.BLL.Hunter;
using BrivaNor.Company.UserControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Company;

namespace BrivaNor.Company.Hunter
{
    public partial class UC_PostList : System.Web.UI.UserControl
    {
        public UC_PostList()
        {
            // SearchKey exists from construction so a host can set filters before Load; BindCtrls
            // then overwrites only the company name.
            SearchKey = new PostSearchkey();
        }

        #region 查询
        public PostSearchkey SearchKey { get; set; }
        #endregion


        #region 页面加载
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindCtrls();
            }
        }
        #endregion


        #region 私有函数
        private void BindCtrls()
        {
            int total = 0;
            int maxPage = 0;
            int? currentPage = UrlParam.GetCanNullParam_Int("page", Request, Server);
            const int pagesize = 10;
            // A missing or below-one page value is treated as page 1.
            if (currentPage == null || currentPage.Value < 1)
            {
                currentPage = 1;
            }

            SearchKey.ComnpanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();

            List<PostListItem> datas = Posts.List(SearchKey, currentPage.Value, pagesize, ref total, ref maxPage);
            // When the requested page lies past the end, the last page is computed as the ceiling
            // of total over pagesize and fetched instead. For example, total 30 gives 30/10 = 3
            // with no remainder, so page 3 is used.
            if (datas.Count == 0 && total > 0)
            {
                currentPage = (total / pagesize);
                if (currentPage * pagesize < total)
                {
                    currentPage = currentPage + 1;
                }
                datas = Posts.List(SearchKey, currentPage.Value, pagesize, ref total, ref maxPage);
            }
            if (datas.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                this.ItemList.DataSource = datas;
                this.ItemList.DataBind();
                if (maxPage > 0)
                {
                    Pager1.NumTotal = total;
                    Pager1.CurrentPage = currentPage.Value < 1 ? 1 : currentPage.Value;
                    Pager1.MaxPage = maxPage;
                }
                else
                {
                    Pager1.Visible = false;
                }
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }


        }
        #endregion

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                try
                {
                    int ID = Convert.ToInt32(e.CommandArgument);
                    string CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                    // Deletion is scoped by the current username as well as the id from the
                    // command argument.
                    Posts.Delete(ID, CompanyPName);
                    // Rebinding reuses the URL page; if that page is now empty, the fallback above
                    // moves to the last remaining page.
                    BindCtrls();
                }
                catch (System.Exception)
                {

                    Js.RichJsWindows(this, "删除失败！");
                }
            }
        }
    }
}
