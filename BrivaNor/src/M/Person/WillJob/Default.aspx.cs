/*
 * Lists the logged-in user's job intentions on the mobile site, ten per page, and handles the
 * grid's row commands. BindCtrls reads the page parameter and queries Resumes.List4PersonSelf for
 * the current username. When the requested page is empty while records exist, it falls back to the
 * last page. ItemList_RowCommand dispatches on CommandName and treats CommandArgument as the
 * resume id. It deletes, refreshes, sets the default or changes the recommendation status, rebinds
 * the grid on success and shows an alert when the action throws.
 */
namespace BrivaNor.M.Person.WillJob
{
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.BLL.Ctrls;
    using BrivaNor.BLL.Person;
    using BrivaNor.Model.Person.Resume.Enums;
    using BrivaNor.Model.Person.Resume.Model;
    using System;
    using System.Collections.Generic;
    using System.Web.UI.WebControls;

    public class Default : Class1
    {
        protected Panel Panel_data;
        protected GridView ItemList;
        protected MobilePager Pager1;
        protected Panel Panel_nodata;

        protected void Page_Load(object sender, EventArgs e)
        { 
            // A login is required on every request, so row-command postbacks need one too.
            Account.CheckLogin4Mobile();
            if (!this.Page.IsPostBack)
            {
                this.BindCtrls();
            }
        }

        private void BindCtrls()
        {
            int recordCount = 0;
            int maxPage = 0;
            int? param = UrlParam.GetCanNullParam_Int("page", base.Request, base.Server);            
            int pageSize = 10;
            // A missing page number, or one below 1, becomes 1.
            if (!param.HasValue || (param.Value < 1))
            {
                param = 1;
            }
            ResumeSearchKey key = new ResumeSearchKey();
            // Filtering by Pname limits the list to the current user's intentions.
            key.Pname = Account.GetCurrentUserUsername();
            List<ResumeList4PersonSelf> list = (Resumes.List4PersonSelf(key, param.Value, pageSize, out recordCount, out maxPage));

            if ((list.Count == 0) && (recordCount > 0))
            {
                // Ceiling division gives the last page: 25 records at 10 per page gives 2, and
                // 2*10 < 25 bumps it to 3.
                param = new int?(recordCount / pageSize);
                if ((param.Value * pageSize) < recordCount)
                {
                    param = param.Value + 1;
                }
                list = (Resumes.List4PersonSelf(key, param.Value, pageSize, out recordCount, out maxPage));
            }

            if (list.Count == 0)
            {
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
            }
            else
            {
                List<ResumeList4PersonSelf> dataSource = list;
                this.ItemList.DataSource = dataSource;
                this.ItemList.DataBind();
                // A maxPage of zero or less hides the pager; otherwise CurrentPage is clamped to
                // at least 1.
                if (maxPage > 0)
                {
                    this.Pager1.NumTotal = recordCount;
                    this.Pager1.CurrentPage = (param.Value < 1) ? 1 : param.Value;
                    this.Pager1.MaxPage = maxPage;
                }
                else
                {
                    this.Pager1.Visible = false;
                }
                this.Panel_data.Visible = true;
                this.Panel_nodata.Visible = false;
            }
        }

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Each branch rebinds only after its action succeeds; a throw skips the rebind and
            // shows that branch's alert. Unknown command names match no branch and do nothing.
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string username = Account.GetCurrentUserUsername();
                    // AutoSetDefaultResume runs for the same user right after the delete and
                    // before the rebind, so the grid reflects its result.
                    Resumes.Delete(Convert.ToInt32(e.CommandArgument), username);
                    Resumes.AutoSetDefaultResume(username);
                    this.BindCtrls();
                }
                catch (Exception)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "删除简历失败！");
                }
            }
            else if (e.CommandName == "_Refresh")
            {
                try
                {
                    Resumes.Refresh(Convert.ToInt32(e.CommandArgument));
                    this.BindCtrls();
                }
                catch (Exception)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "刷新简历失败！");
                }
            }
            else if (e.CommandName == "_SetDefaultResume")
            {
                try
                {
                    string username = Account.GetCurrentUserUsername();
                    Resumes.SetDefaultResume(Convert.ToInt32(e.CommandArgument), username);
                    this.BindCtrls();
                }
                catch (Exception)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "操作失败！");
                }
            }
            else if (e.CommandName == "_AllpyRecommand")
            {
                try
                {
                    // Applying for a recommendation sets RecommandOpen directly.
                    Resumes.ChangeStatus(Convert.ToInt32(e.CommandArgument), ResumeStatus.RecommandOpen);
                    this.BindCtrls();
                }
                catch (Exception)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "申请推荐失败！");
                }
            }
            else if (e.CommandName == "_CancelRecommand")
            {
                try
                {
                    // Cancelling an active recommendation and cancelling an application both set
                    // RecommandClose; the two branches differ only in their failure alert.
                    Resumes.ChangeStatus(Convert.ToInt32(e.CommandArgument), ResumeStatus.RecommandClose);
                    this.BindCtrls();
                }
                catch (Exception)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "取消推荐失败！");
                }
            }
            else if (e.CommandName == "_CancelApplyRecommand")
            {
                try
                {
                    Resumes.ChangeStatus(Convert.ToInt32(e.CommandArgument), ResumeStatus.RecommandClose);
                    this.BindCtrls();
                }
                catch (Exception)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "取消申请推荐失败！");
                }
            }
        }
    }
}
