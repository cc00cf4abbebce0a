/*
 * Renders the signed-in company's job posts as a paged grid inside UpdatePanel1 and handles the
 * row buttons. A host page sets SearchKey on its first load. BindCtrls then sets the company name
 * to the current user, reads ten posts per page, and toggles the data and no-data panels. Each row
 * command parses its argument as a post ID, calls the matching Posts operation, and rebinds so the
 * grid shows the new state; errors appear in a popup raised through the panel.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Company;

namespace BrivaNor.M.Company.Post
{
    /// <summary>
    /// UC_PostList继承UserControl基类
    /// </summary>
    [Serializable]
    public partial class UC_PostList : System.Web.UI.UserControl
    {
        /// <summary>
        /// 职位搜索关键字
        /// </summary>
        public PostSearchKey4CompanyEdit SearchKey { get; set; }
        public UC_PostList()
        {
            // A default key means BindCtrls still has a key to use when a host page sets none.
            SearchKey = new PostSearchKey4CompanyEdit();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Binding runs only on the first load, after the host page's Load has set
                // SearchKey. Postbacks rebind only through the row commands.
                BindCtrls();
            }
        }
        #region 函数
        private void BindCtrls()
        {
            int DataCount = 0, PageCount = 0;

            //根据请求获取页码
            int? page = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int PageSize = 10;//读取数目
            if (!page.HasValue || page.Value < 1)
            {
                page = 1;
            }
            
            // Set on every bind, so any company name placed in SearchKey by a host page is
            // replaced by the current user.
            SearchKey.CompanyPname= BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            List<PostListItem4CompanyEdit> l = Posts.List4CompanyEdit(SearchKey, page.Value, PageSize, ref DataCount, ref PageCount);

            if (l.Count == 0 && DataCount > 0)
            {
                // Same last-page fallback as elsewhere: 31 posts at 10 per page give 31 / 10 = 3,
                // and since 30 < 31 it becomes 4; page 4 is then read.
                page = DataCount / PageSize;
                if (page * PageSize < DataCount) { page += 1; }
                l = Posts.List4CompanyEdit(SearchKey, page.Value, PageSize, ref DataCount, ref PageCount);
            }

            if (l.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                ItemList.DataSource = l;
                ItemList.DataBind();

                // When no pages are reported, the pager is hidden.
                if (PageCount > 0)
                {
                    Pager1.NumTotal = DataCount;
                    Pager1.CurrentPage = page.Value < 1 ? 1 : page.Value;
                    Pager1.MaxPage = PageCount;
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
        #region 事件
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                // A non-numeric argument and a failing delete both end in the same 删除失败 popup.
                try
                {
                    int PostID = Convert.ToInt32(e.CommandArgument);
                    Posts.Delete(PostID);
                    BindCtrls();
                }
                catch (Exception ex)
                {
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, "删除失败！");
                }
            }
            else if (e.CommandName == "_Apply_UrgentJob")
            {
                try
                {
                    int PostID = Convert.ToInt32(e.CommandArgument);
                    // The three apply commands call ChangeUrgentJobStatus_Apply,
                    // ChangeHeightJobStatus_Apply or ChangeHotJobStatus_Apply. They rebind the
                    // grid before telling the user the request awaits review.
                    Posts.ChangeUrgentJobStatus_Apply(PostID);
                    BindCtrls();
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请已经提交，请等待审核！");
                }
                catch (Exception ex)
                {
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请失败！");
                }
            }
            else if (e.CommandName == "_Apply_HeightJob")
            {
                try
                {
                    int PostID = Convert.ToInt32(e.CommandArgument);
                    Posts.ChangeHeightJobStatus_Apply(PostID);
                    BindCtrls();
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请已经提交，请等待审核！");
                }
                catch (Exception ex)
                {
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请失败！");
                }
            }
            else if (e.CommandName == "_Apply_HotJob")
            {
                try
                {
                    int PostID = Convert.ToInt32(e.CommandArgument);
                    Posts.ChangeHotJobStatus_Apply(PostID);
                    BindCtrls();
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请已经提交，请等待审核！");
                }
                catch (Exception ex)
                {
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请失败！");
                }
            }
            else if (e.CommandName == "_Stop")
            {
                try
                {
                    int PostID = Convert.ToInt32(e.CommandArgument);
                    // A successful stop rebinds silently; its failure popup reuses the 申请失败 text.
                    Posts.Stop(PostID);
                    BindCtrls();
                }
                catch (Exception ex)
                {
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请失败！");
                }
            }
            else if (e.CommandName == "_Publish")
            {
                try
                {
                    int PostID = Convert.ToInt32(e.CommandArgument);
                    // Publishing is handed to the publish page, which reads the post ID from its
                    // id query value.
                    Response.Redirect("~/m/company/post/publish.aspx?id=" + PostID);
                }
                catch (Exception ex)
                {
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请失败！");
                }
            }
            else if (e.CommandName == "_ReFresh")
            {
                try
                {
                    string UserName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                    int RemainAmount = Money.GetRemainAmount(UserName);
                    // Only a negative balance blocks the refresh. A zero balance still goes on to
                    // Posts.Refresh, which reports its own reason in ErrInfo when it declines.
                    if (RemainAmount < 0)
                    {
                        Js.AjaxJsWindows4Mobile(UpdatePanel1, "您已经没有余额了，请充值后再刷新职位！");
                    }
                    else
                    {
                        int PostID = Convert.ToInt32(e.CommandArgument);
                        string ErrInfo = "";
                        if (BrivaNor.BLL.Company.Posts.Refresh(PostID, ref ErrInfo))
                        {
                            BindCtrls();
                        }
                        else
                        {
                            Js.AjaxJsWindows4Mobile(UpdatePanel1, ErrInfo);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in this branch, including a non-numeric argument, shows a
                    // generic refresh-failed popup.
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, "刷新失败！");
                }
            }
        }
        #endregion
    }
}
