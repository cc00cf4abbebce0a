/*
 * Shows the signed-in user's resumes in a grid, ten per page, and handles the grid's row commands.
 * BindCtrls reads the page number from the query string and fetches that page. If the requested
 * page is past the end, it falls back to the last page, then switches between the data and no-data
 * panels. Each row command acts on the resume id carried in the command argument and then calls
 * BindCtrls again, so the grid reflects the change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Person.Resume.Model;
using System.Collections.Generic;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL;
using BrivaNor.Model.Person.Resume.Enums;

namespace BrivaNor.Person.WillJob
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, before any data is read.
            BrivaNor.BLL.Person.Account.CheckLogin();

            // Binding happens only on the first request; on postback the grid is rebuilt from view
            // state, and the command handlers rebind after they change data.
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }
        private void BindCtrls()
        {
            int totalCount = 0;
            int pageCountTmp = 0;
            int? curPage = UrlParam.GetCanNullParam_Int("page", Request, Server);
            const int itemPerPage = 10;
            // A null or non-positive page number becomes 1.
            if (curPage == null || curPage.Value < 1)
            {
                curPage = 1;
            }
            ResumeSearchKey searchKey = new ResumeSearchKey();
            searchKey.Pname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            List<ResumeList4PersonSelf> list = BrivaNor.BLL.Person.Resumes.List4PersonSelf(searchKey, curPage.Value, itemPerPage, out totalCount, out pageCountTmp);

            // A page past the end yields no rows while rows exist, so the last page is computed by
            // rounding up: with 23 rows, 23 / 10 gives 2, and 2 * 10 is below 23, so page 3 is
            // fetched.
            if (list.Count == 0 && totalCount > 0)
            {
                curPage = totalCount / itemPerPage;
                if (curPage * itemPerPage < totalCount)
                {
                    curPage = curPage + 1;
                }
                list = BrivaNor.BLL.Person.Resumes.List4PersonSelf(searchKey, curPage.Value, itemPerPage, out totalCount, out pageCountTmp);
            }

            if (list.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
                return;
            }

            ItemList.DataSource = list;
            ItemList.DataBind();

            int pageCount = pageCountTmp;
            // The pager is hidden when the listing reports zero pages.
            if (pageCount > 0)
            {
                Pager1.NumTotal = totalCount;
                Pager1.CurrentPage = curPage.Value < 1 ? 1 : curPage.Value;
                Pager1.MaxPage = pageCount;
            }
            else
            {
                Pager1.Visible = false;
            }

            Panel_data.Visible = true;
            Panel_nodata.Visible = false;
        }

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Delete and set-default pass the current username to the business layer, while
            // refresh and the recommendation commands first confirm ownership through IsOwnResume.
            // Any exception, including a non-numeric command argument, ends in an alert and no
            // rebind.
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string username = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                    BrivaNor.BLL.Person.Resumes.Delete(Convert.ToInt32(e.CommandArgument), username);
                    // After a delete, the default resume is re-evaluated for the user before the
                    // grid is rebound.
                    BrivaNor.BLL.Person.Resumes.AutoSetDefaultResume(username);
                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.RichJsWindows(Page, "删除简历失败！");
                }
            }
            else if (e.CommandName == "_Refresh")
            {
                try
                {
                    int resumeId = Convert.ToInt32(e.CommandArgument);
                    if (!IsOwnResume(resumeId))
                    {
                        Js.RichJsWindows(Page, "刷新简历失败！");
                        return;
                    }
                    BrivaNor.BLL.Person.Resumes.Refresh(resumeId);
                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.RichJsWindows(Page, "刷新简历失败！");
                }
            }
            else if (e.CommandName == "_SetDefaultResume")
            {
                try
                {
                    string username = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                    BrivaNor.BLL.Person.Resumes.SetDefaultResume(Convert.ToInt32(e.CommandArgument), username);
                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.RichJsWindows(Page, "刷新简历失败！");
                }
            }
            else if (e.CommandName == "_AllpyRecommand")
            {
                try
                {
                    int resumeId = Convert.ToInt32(e.CommandArgument);
                    if (!IsOwnResume(resumeId))
                    {
                        Js.RichJsWindows(Page, "申请推荐失败！");
                        return;
                    }
                    BrivaNor.BLL.Person.Resumes.ChangeStatus(resumeId, ResumeStatus.待审核);
                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.RichJsWindows(Page, "申请推荐失败！");
                }
            }
            else if (e.CommandName == "_CancelRecommand")
            {
                try
                {
                    int resumeId = Convert.ToInt32(e.CommandArgument);
                    if (!IsOwnResume(resumeId))
                    {
                        Js.RichJsWindows(Page, "取消推荐失败！");
                        return;
                    }
                    // Withdrawing an approved recommendation sets the same 未申请 status as
                    // withdrawing a pending application below.
                    BrivaNor.BLL.Person.Resumes.ChangeStatus(resumeId, ResumeStatus.未申请);
                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.RichJsWindows(Page, "取消推荐失败！");
                }
            }
            else if (e.CommandName == "_CancelApplyRecommand")
            {
                try
                {
                    int resumeId = Convert.ToInt32(e.CommandArgument);
                    if (!IsOwnResume(resumeId))
                    {
                        Js.RichJsWindows(Page, "取消申请推荐失败！");
                        return;
                    }
                    BrivaNor.BLL.Person.Resumes.ChangeStatus(resumeId, ResumeStatus.未申请);
                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.RichJsWindows(Page, "取消申请推荐失败！");
                }
            }
        }

        /// <summary>
        /// Ownership is an exact, case-sensitive match between the record's pname column and the
        /// current username. An exception from Get or from reading the column is caught by the
        /// calling command and shown as that command's failure alert.
        /// </summary>
        private bool IsOwnResume(int resumeId)
        {
            var drTmp = BrivaNor.BLL.Person.Resumes.Get(resumeId);
            string username = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            return drTmp["pname"].ToString() == username;
        }
    }
}
