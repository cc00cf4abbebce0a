/*
 * Shows one page of the logged-in company's posts in a grid with a pager, and runs per-row
 * actions. The host page may replace SearchKey before this control's Load. BindCtrls then stamps
 * the current username on the key and queries Posts.List4CompanyEdit. If the requested page lies
 * past the end, it falls back to the last page. ItemList_RowCommand handles delete, promotion
 * requests, stop, the publish redirect and refresh, and rebinds after each success so the grid
 * shows the new state.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.Model.Core.Paging;
using BrivaNor.Model;
using BrivaNor.Model.Member;
using BrivaNor.BLL;
using BrivaNor.Model.Company.Company.Model;
using BrivaNor.Model.Company.Recruitment.Model;
using BrivaNor.Model.Company.Post.Model;
using CommonFunction = BrivaNor.BLL.CommonFunction;


namespace BrivaNor.Company.Post
{
    public partial class UC_PostList : System.Web.UI.UserControl
    {

        /// <summary>
        /// Plain auto-property, so its value lasts only for the current request.
        /// </summary>
        public PostSearchKey4CompanyEdit SearchKey
        {
            get;
            set;
        }

        /// <summary>
        /// Starts with an empty key, so BindCtrls has a filter even when the host page assigns
        /// none.
        /// </summary>
        public UC_PostList()
        {
            SearchKey = new PostSearchKey4CompanyEdit();
        }
       
        #region Events
        /// <summary>
        /// Binds only on first load; on postbacks, RowCommand rebinds itself after each change.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindCtrls();
            }
        }
        #endregion

        #region Methods
        void BindCtrls()
        {
            int total = 0;
            int maxpage = 0;

            //设置页码
            int? cu_page = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pageSize = 10;
            if (cu_page == null || cu_page.Value < 1)
            {
                cu_page = 1;
            }

            //添加搜索条件
            SearchKey.CompanyPname = Account.GetCurrentUserUsername();
            
            //查询结果
            List<PostListItem4CompanyEdit> modelList = Posts.List4CompanyEdit(SearchKey, cu_page.Value,
pageSize, out total, out maxpage);

            //得到总记录数
            if (modelList.Count == 0 && total > 0)
            {
                // A page past the end returns no rows while total is still positive, for example
                // after deleting the last row of the last page. The last page is found by ceiling
                // division: total 25 gives 25/10 = 2, and 20 < 25 makes it page 3; total 30 gives
                // exactly 3.
                cu_page = total / pageSize;
                if (cu_page.Value * pageSize < total)
                {
                    cu_page += 1;
                }
                // Requeries the last page; this call overwrites total and maxpage.
                modelList = Posts.List4CompanyEdit(SearchKey, cu_page.Value,
pageSize, out total, out maxpage);
            }

            // An empty result swaps the data panel for the no-data panel.
            if (modelList.Count == 0)
            {
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
            }
            else
            {
                this.ItemList.DataSource = modelList;
                this.ItemList.DataBind();

                // The pager takes the out values of the query; a maxpage of 0 hides it instead.
                if (maxpage > 0)
                {
                    this.Pager1.NumTotal = total;                    
                    this.Pager1.CurrentPage = cu_page.Value < 1 ? 1 : cu_page.Value;
                    this.Pager1.MaxPage = maxpage;
                }
                else
                {
                    this.Pager1.Visible = false;
                }
                this.Panel_data.Visible = true;
                this.Panel_nodata.Visible = false;
            }
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Each branch parses CommandArgument as the row's post id. Any exception, including a
        /// non-numeric argument, is caught and shown in a script alert instead of propagating.
        /// </summary>
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
           
           if (e.CommandName == "_Delete")
            {
                try
                {
                    int tid = Convert.ToInt32(e.CommandArgument);
                    Posts.Delete(tid);
                    // Rebinds so the deleted row disappears; the page number still comes from the
                    // query string, so an emptied page falls back to the last page.
                    BindCtrls();
                }
                catch (Exception ex)
                {
                    CommonFunction.WebPage.Js.RichJsWindows(this, "删除失败！");
                }
            }
            else if (e.CommandName == "_Apply_UrgentJob")
            {
                try
                {
                    int _postid = Convert.ToInt32(e.CommandArgument);
                    // The three promotion branches only submit an application, then rebind and
                    // tell the user that it awaits review.
                    Posts.ChangeUrgentJobStatus_Apply(_postid);
                    BindCtrls();
                    CommonFunction.WebPage.Js.RichJsWindows(this, "申请已经提交，请等待审核！");
                }
                catch (Exception ex)
                {
                    CommonFunction.WebPage.Js.RichJsWindows(this, "申请失败！");
                }
            }
            else if (e.CommandName == "_Apply_HeightJob")
            {
                try
                {
                    int _postid = Convert.ToInt32(e.CommandArgument);
                    Posts.ChangeHeightJobStatus_Apply(_postid);
                    BindCtrls();
                    CommonFunction.WebPage.Js.RichJsWindows(this, "申请已经提交，请等待审核！");
                }
                catch (Exception ex)
                {
                    CommonFunction.WebPage.Js.RichJsWindows(this, "申请失败！");
                }
            }
            else if (e.CommandName == "_Apply_HotJob")
            {
                try
                {
                    int _postid = Convert.ToInt32(e.CommandArgument);
                    Posts.ChangeHotJobStatus_Apply(_postid);
                    BindCtrls();
                    CommonFunction.WebPage.Js.RichJsWindows(this, "申请已经提交，请等待审核！");
                }
                catch (Exception ex)
                {
                    CommonFunction.WebPage.Js.RichJsWindows(this, "申请失败！");
                }
            }
            else if (e.CommandName == "_Stop")
            {
                try
                {
                    int _postid = Convert.ToInt32(e.CommandArgument);
                    // Stops the post, then rebinds so its changed state shows.
                    Posts.Stop(_postid);
                    BindCtrls();
                }
                catch (Exception ex)
                {
                    CommonFunction.WebPage.Js.RichJsWindows(this, "申请失败！");
                }
            }
            else if (e.CommandName == "_Publish")
            {
                try
                {
                    int _postid = Convert.ToInt32(e.CommandArgument);
                    // Navigates to the publish page with the post id in the query string rather
                    // than changing the post here.
                    Response.Redirect("~/company/post/publish.aspx?id=" + _postid);
                }
                catch (Exception ex)
                {
                    CommonFunction.WebPage.Js.RichJsWindows(this, "申请失败！");
                }
            }
            else if (e.CommandName == "_ReFresh")
            {
                try
                {
                    string username = Account.GetCurrentUserUsername();
                    // Refresh is refused only when the remaining balance is negative; a balance of
                    // exactly 0 still reaches Posts.Refresh.
                    int rmt_price = Money.GetRemainAmount(username);
                    if(rmt_price < 0)
                    {
                        CommonFunction.WebPage.Js.RichJsWindows(this, "您已经没有余额了，请充值后再刷新职位！");
                    }
                    else
                    {
                        int _postid = Convert.ToInt32(e.CommandArgument);
                    string msg = "";
                    // Posts.Refresh reports failure through its return value and an out message,
                    // which is shown as given; only success rebinds.
                    if (Posts.Refresh(_postid, out msg))
                    {
                        BindCtrls();
                    }
                    else
                    {
                        CommonFunction.WebPage.Js.RichJsWindows(this, msg);
                    }
                    }
                 
                }
                catch (Exception ex)
                {
                    CommonFunction.WebPage.Js.RichJsWindows(this, "刷新失败！");
                }
            }
        }
      
        #endregion
    }
}
