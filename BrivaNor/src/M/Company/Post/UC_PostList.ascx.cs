/*
 * User control that lists the logged-in company's posts one page at a time and runs row actions on
 * them. Host pages may replace SearchKey before the control's Page_Load; otherwise the constructor
 * supplies an empty key. BindCtrls reads the page number from the URL, sets the key's company to
 * the current username, and queries Posts.List4CompanyEdit. It then switches between the data and
 * no-data panels and sets up the pager. ItemList_RowCommand treats each command argument as a post
 * id, calls the matching business action, and on success calls BindCtrls again so the grid shows
 * the change.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.M.Company.Post
{
    public class UC_PostList : System.Web.UI.UserControl
    {
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Panel Panel_data;
        protected System.Web.UI.WebControls.GridView ItemList;
        protected BrivaNor.BLL.Ctrls.MobilePager Pager1;
        protected System.Web.UI.WebControls.Panel Panel_nodata;
        protected System.Web.UI.UpdateProgress UpdateProgress1;

        /// <summary>
        /// Starting with a non-null key lets BindCtrls assign CompanyPname even when the host page
        /// sets no filter, as the default list page does.
        /// </summary>
        public UC_PostList()
        {
            SearchKey = new Model.Company.Post.Model.PostSearchKey4CompanyEdit();
        }

        public Model.Company.Post.Model.PostSearchKey4CompanyEdit SearchKey { get; set; }

        /// <summary>
        /// Runs after the host page's own Page_Load, so a key set there on the first request is
        /// already in place when BindCtrls queries.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
                BindCtrls();
        }

        /// <summary>
        /// 绑定控件
        /// </summary>
        private void BindCtrls()
        {
            //记录总数
            int total = 0;
            // Both total and pagecount are filled by List4CompanyEdit through ref arguments.
            int pagecount = 0;

            //取得页码
            int? page = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pagesize = 10;
            // A missing page parameter, or one below 1, becomes page 1. Pages are fixed at 10
            // rows.
            if (!page.HasValue || page.Value < 1)
                page = 1;

            //取得搜索数据
            SearchKey.CompanyPname = BLL.Company.Account.GetCurrentUserUsername();

            #region 按条件搜索
            // CompanyPname is assigned just before this query, so results are limited to the
            // current company whatever else a host page put in the key.
            List<Model.Company.Post.Model.PostListItem4CompanyEdit> posts = BLL.Company.Posts.List4CompanyEdit(SearchKey, page.Value, pagesize, ref total, ref pagecount);

            //如果没数据，并且是翻页跳转的，重新查找数据
            if (posts.Count == 0 && total > 0)
            {
                // A page past the end returns no rows while total is still positive, so the last
                // page is computed instead. For example, total 25 with size 10 gives 2, and 2*10 <
                // 25 bumps it to 3; total 20 stays at 2.
                page = total / pagesize;

                if (page * pagesize < total)
                    page = page + 1;

                // The second query also refreshes total and pagecount for the pager below.
                posts = BLL.Company.Posts.List4CompanyEdit(SearchKey, page.Value, pagesize, ref total, ref pagecount);
            }

            // Still empty means the company has no matching posts. The no-data panel replaces the
            // grid, and the pager is left untouched.
            if (posts.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
                return;
            }

            ItemList.DataSource = posts;
            ItemList.DataBind();
            #endregion//按条件搜索结束

            #region 绑定分页控件

            // The pager is configured only when the query reports at least one page; otherwise it
            // is hidden.
            if (pagecount > 0)
            {
                Pager1.NumTotal = total;
                Pager1.CurrentPage = page.Value < 1 ? 1 : page.Value;
                Pager1.MaxPage = pagecount;
            }
            else
            {
                Pager1.Visible = false;
            }

            Panel_data.Visible = true;
            Panel_nodata.Visible = false;

            #endregion
        }

        /// <summary>
        /// Each command carries a post id in CommandArgument. A failed conversion or business call
        /// lands in that branch's catch and is reported through UpdatePanel1.
        /// </summary>
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                try
                {
                    // Delete and stop rebind without a message. The three apply commands rebind
                    // and then confirm that the request was submitted for review.
                    BLL.Company.Posts.Delete(Convert.ToInt32(e.CommandArgument));
                    BindCtrls();
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "删除失败！");
                }
            }
            else if (e.CommandName == "_Apply_UrgentJob")
            {
                try
                {
                    BLL.Company.Posts.ChangeUrgentJobStatus_Apply(Convert.ToInt32(e.CommandArgument));
                    BindCtrls();
                    BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请已经提交，请等待审核！");
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请失败！");
                }
            }
            else if (e.CommandName == "_Apply_HeightJob")
            {
                try
                {
                    BLL.Company.Posts.ChangeHeightJobStatus_Apply(Convert.ToInt32(e.CommandArgument));
                    BindCtrls();
                    BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请已经提交，请等待审核！");
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请失败！");
                }
            }
            else if (e.CommandName == "_Apply_HotJob")
            {
                try
                {
                    BLL.Company.Posts.ChangeHotJobStatus_Apply(Convert.ToInt32(e.CommandArgument));
                    BindCtrls();
                    BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请已经提交，请等待审核！");
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请失败！");
                }

            }
            else if (e.CommandName == "_Stop")
            {
                try
                {
                    BLL.Company.Posts.Stop(Convert.ToInt32(e.CommandArgument));
                    BindCtrls();
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请失败！");
                }
            }
            else if (e.CommandName == "_Publish")
            {
                try
                {
                    int id = Convert.ToInt32(e.CommandArgument);
                    // Sends the user to the publish page for the post whose id came from the row.
                    Response.Redirect("~/m/company/post/publish.aspx?id=" + id.ToString());
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "申请失败！");
                }
            }
            else if (e.CommandName == "_ReFresh")
            {
                try {
                    //必须消费以后，才能使用刷新栏目
                    if (BLL.Company.Money.GetRemainAmount(BLL.Company.Account.GetCurrentUserUsername()) < 0)
                    {
                        BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "您已经没有余额了，请充值后再刷新职位！");
                    }
                    else
                    {
                        int postid = Convert.ToInt32(e.CommandArgument);
                        string Message = "";

                        // Refresh signals refusal by returning false and putting its reason in
                        // Message, which is shown instead of rebinding.
                        if (BLL.Company.Posts.Refresh(postid, ref Message))
                        {
                            BindCtrls();
                        }
                        else
                        {
                            BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, Message);
                        }
                    }
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.AjaxJsWindows4Mobile(UpdatePanel1, "刷新失败！");
                }
            }
        }
    }
}
