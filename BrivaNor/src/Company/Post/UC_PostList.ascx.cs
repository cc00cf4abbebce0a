/*
 * Shows posts for the current user in a paged grid and handles per-row actions. A host page sets
 * filter flags on SearchKey in its own Load. This control then binds on first request through
 * BindCtrls, which adds the username, settles the page number and fills the grid and pager. Row
 * commands change a post through Posts and call BindCtrls again, or show an alert when anything
 * throws.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Model.Company.Post.Model;
using System.Collections.Generic;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.Company;

namespace BrivaNor.Company.Post
{
    using Account = BrivaNor.BLL.Company.Account;
    public partial class UC_PostList : System.Web.UI.UserControl
    {
        /// <summary>
        /// Filter handed to Posts.List4CompanyEdit; host pages set its flags, and BindCtrls
        /// overwrites CompanyPname on each bind.
        /// </summary>
        public PostSearchKey4CompanyEdit SearchKey{ get; set;}

        /// <summary>
        /// Creates a key up front so host pages can set flags on SearchKey without first checking
        /// for null.
        /// </summary>
        public UC_PostList()
        {
            this.SearchKey = new PostSearchKey4CompanyEdit ();
        }

        protected void Page_Load ( object sender , EventArgs e )
        {
            // On postbacks the grid is rebound only by row-command handlers that call BindCtrls.
            if ( !Page.IsPostBack )
            {
                BindCtrls ();
            }
        }

        /// <summary>
        /// Reads the page number from the query string, queries one page of posts and shows either
        /// the grid with its pager or the no-data panel.
        /// </summary>
        private void BindCtrls ()
        {
            int TotalRows = 0;
            int MaxPage = 0;
            int? ThePage = UrlParam.GetCanNullParam_Int ( "page" , this.Request , this.Server );
            int PageSize = 10;

            // A missing or non-positive page value falls back to page 1.
            if ( ThePage == null || ThePage.Value < 1 )
            {
                ThePage = 1;
            }

            SearchKey.CompanyPname = Account.GetCurrentUserUsername ();
            List<PostListItem4CompanyEdit> lt = Posts.List4CompanyEdit ( SearchKey , ThePage.Value , PageSize , ref TotalRows , ref MaxPage );
            // An empty page while rows exist means the requested page is past the end, so the last
            // page is computed and queried instead.
            if ( lt.Count == 0 && TotalRows > 0 )
            {
                // Ceiling division: with 23 rows and PageSize 10, 23 / 10 gives 2, and since 2 *
                // 10 = 20 is below 23 the page becomes 3.
                ThePage = TotalRows / PageSize;
                if ( ThePage * PageSize < TotalRows )
                {
                    ThePage++;
                }
                lt = Posts.List4CompanyEdit ( SearchKey , ThePage.Value , PageSize , ref TotalRows , ref MaxPage );
            }

            if ( lt.Count == 0 )
            {
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
            }
            else
            {
                this.ItemList.DataSource = lt;
                this.ItemList.DataBind ();

                int total = MaxPage;
                // With MaxPage zero or less, the pager is hidden rather than given zero pages.
                if ( total > 0 )
                {
                    this.Pager1.NumTotal = TotalRows;
                    this.Pager1.CurrentPage = ( ThePage.Value < 1 ? 1 : ThePage.Value );
                    this.Pager1.MaxPage = total;
                }
                else
                {
                    Pager1.Visible = false;
                }
                this.Panel_data.Visible = true;
                this.Panel_nodata.Visible = false;
            }
        }
        
        /// <summary>
        /// Each command reads CommandArgument as a post id; conversion errors fall into the same
        /// catch as failing Posts calls, so the user sees an alert, not an error page.
        /// </summary>
        protected void ItemList_RowCommand ( object sender, GridViewCommandEventArgs e )
        {
            if ( e.CommandName == "_Delete" )
            {
                try
                {
                    Posts.Delete ( Convert.ToInt32 ( e.CommandArgument ) );
                    // Rebinds so the grid drops the deleted row; if that empties the last page,
                    // BindCtrls steps back to the new last page.
                    BindCtrls ();
                }
                catch ( Exception )
                {
                    Js.RichJsWindows ( this, "删除失败！" );
                }
            }
            else if ( e.CommandName == "_Apply_UrgentJob" )
            {
                try
                {
                    Posts.ChangeUrgentJobStatus_Apply ( Convert.ToInt32 ( e.CommandArgument ) );
                    BindCtrls ();
                    Js.RichJsWindows ( this, "申请已经提交，请等待审核！" );
                }
                catch ( Exception )
                {
                    Js.RichJsWindows ( this, "申请失败！" );
                }
            }
            else if ( e.CommandName == "_Apply_HeightJob" )
            {
                try
                {
                    Posts.ChangeHeightJobStatus_Apply ( Convert.ToInt32 ( e.CommandArgument ) );
                    BindCtrls ();
                    Js.RichJsWindows ( this, "申请已经提交，请等待审核！" );
                }
                catch ( Exception )
                {
                    Js.RichJsWindows ( this, "申请失败！" );
                }
            }
            else if ( e.CommandName == "_Apply_HotJob" )
            {
                try
                {
                    Posts.ChangeHotJobStatus_Apply ( Convert.ToInt32 ( e.CommandArgument ) );
                    BindCtrls ();
                    Js.RichJsWindows ( this, "申请已经提交，请等待审核！" );
                }
                catch ( Exception )
                {
                    Js.RichJsWindows ( this, "申请失败！" );
                }
            }
            else if ( e.CommandName == "_Stop" )
            {
                try
                {
                    Posts.Stop ( Convert.ToInt32 ( e.CommandArgument ) );
                    BindCtrls ();
                }
                catch ( Exception )
                {
                    Js.RichJsWindows ( this, "申请失败！" );
                }
            }
            else if ( e.CommandName == "_Publish" )
            {
                try
                {
                    int PostId = Convert.ToInt32 ( e.CommandArgument );
                    // Leaves for the publish page with the post id in the query string; nothing is
                    // rebound here.
                    Response.Redirect ( "~/company/post/publish.aspx?id=" + PostId.ToString () );
                }
                catch ( Exception )
                {
                    Js.RichJsWindows ( this, "申请失败！" );
                }
            }
            else if ( e.CommandName == "_ReFresh" )
            {
                try
                {
                    // Only a negative remaining amount blocks a refresh; a balance of exactly zero
                    // goes on to Posts.Refresh.
                    if ( BrivaNor.BLL.Company.Money.GetRemainAmount ( Account.GetCurrentUserUsername () ) < 0 )
                    {
                        Js.RichJsWindows ( this, "您已经没有余额了，请充值后再刷新职位！" );
                    }
                    else
                    {
                        int postId = Convert.ToInt32(e.CommandArgument);
                        string msg = "";
                        // Refresh signals failure by returning false with a reason in msg, which
                        // is shown as-is; only success rebinds.
                        if (Posts.Refresh(postId, ref msg))
                        {
                            BindCtrls();
                        }
                        else
                        {
                            Js.RichJsWindows(this, msg);
                        }
                    }
                }
                catch ( Exception )
                {
                    Js.RichJsWindows ( this, "刷新失败！" );
                }
            }
        }
    }
}
