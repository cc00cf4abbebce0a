/*
 * Lists the logged-in user's resumes in a paged GridView and handles the row buttons. Page_Load
 * checks the login and binds on the first request only. BindCtrls reads the "page" query value,
 * falls back to the last page when the requested one is empty, then shows either the data panel or
 * the no-data panel and sets up the pager. ItemList_RowCommand picks an action by command name,
 * calls a Resumes method with the row's resume id, then runs BindCtrls again so the grid shows the
 * change. Any exception instead shows an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Model.Person.Resume.Enums;

namespace BrivaNor.Person.WillJob
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }
        /// <summary>
        /// 绑定控件
        /// </summary>
        private void BindCtrls()
        {
            int num = 0;
            int maxPage = 0;
            int? pageIndex = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pageSize =10;

            // A missing or non-positive page value becomes page 1.
            if (pageIndex == null || pageIndex < 1)
            {
                pageIndex = 1;
            }

            ResumeSearchKey key = new ResumeSearchKey();
            key.Pname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();

            // num receives the total row count and maxPage the page count, and both are used
            // below.
            var list = Resumes.List4PersonSelf(key, pageIndex.Value, pageSize, out num, out maxPage);

            // Happens when the page number is past the end, for example after deleting the last
            // resume on the final page.
            if (list.Count == 0 && num > 1)
            {
                // Integer division. With 23 resumes and 10 per page, 23/10 = 2, and 2*10 < 23
                // raises it to page 3, the last page.
                pageIndex = num / pageSize; //求商
                if (pageIndex * pageSize < num) //有余数
                { 
                    pageIndex = pageIndex + 1; //调整到之前的页数
                }
                list = Resumes.List4PersonSelf(key, pageIndex.Value, pageSize, out num, out maxPage);
            }

            // Still empty after the retry means the user has no resumes, so the pager setup is
            // skipped.
            if (list.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
                return;
            }
            ItemList.DataSource = list;
            ItemList.DataBind();

            // The pager gets values only when the service reports at least one page; otherwise it
            // is hidden.
            if (maxPage > 0)
            {
                Pager1.NumTotal = num;
                // Only a guard, since pageIndex is already at least 1 here.
                Pager1.CurrentPage = pageIndex.Value < 1 ? 1 : pageIndex.Value;
                Pager1.MaxPage = maxPage;
                
                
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
            //删除简历
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string pname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                    // The button's CommandArgument carries the resume id; a non-numeric argument
                    // throws into the catch below.
                    int resumeID = Convert.ToInt32(e.CommandArgument);

                    Resumes.Delete(resumeID, pname);

                    // After a delete, the default resume is recalculated for the same user before
                    // the rebind.
                    Resumes.AutoSetDefaultResume(pname);

                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.RichJsWindows(this, "删除简历失败！");
                }
            }//刷新时间
            else if (e.CommandName == "_Refresh")
            {
                try
                {
                    int resumeID = Convert.ToInt32(e.CommandArgument);

                    // Refresh takes only the resume id, unlike delete and set-default, which also
                    // pass the user name.
                    Resumes.Refresh(resumeID);

                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.RichJsWindows(this, "刷新简历失败！");
                }

            }
            //设为默认简历
            else if (e.CommandName == "_SetDefaultResume")
            {
                try
                {
                    string pname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                    int resumeID = Convert.ToInt32(e.CommandArgument);

                    Resumes.SetDefaultResume(resumeID, pname);

                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.RichJsWindows(this, "刷新简历失败！");
                }
            }//推荐简历
            else if (e.CommandName == "_AllpyRecommand")
            {
                try
                {
                    int resumeID = Convert.ToInt32(e.CommandArgument);
                    // Moves the resume into the ApplyRecommand status.
                    Resumes.ChangeStatus(resumeID, ResumeStatus.ApplyRecommand);

                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.RichJsWindows(this, "申请推荐失败！");
                }
            }//取消推荐
            else if (e.CommandName == "_CancelRecommand")
            {
                try
                {
                    int resumeID = Convert.ToInt32(e.CommandArgument);
                    // Cancelling a recommendation and cancelling an application both return the
                    // resume to Normal.
                    Resumes.ChangeStatus(resumeID, ResumeStatus.Normal);

                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.RichJsWindows(this, "取消推荐失败！");
                }
            } //取消推荐申请
            else if (e.CommandName == "_CancelApplyRecommand")
            {
                try
                {
                    int resumeID = Convert.ToInt32(e.CommandArgument);
                    Resumes.ChangeStatus(resumeID, ResumeStatus.Normal);

                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.RichJsWindows(this, "取消申请推荐失败！");
                }
            }
        }
    }
}
