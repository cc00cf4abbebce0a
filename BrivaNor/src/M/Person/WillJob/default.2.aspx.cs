/*
 * Mobile list of the current person's resumes, ten per page, with row commands to manage each one.
 * BindCtrls reads the page number from the "page" query parameter and queries List4PersonSelf
 * filtered by the username. It then shows either the data panel with the grid and pager or the
 * no-data panel. ItemList_RowCommand runs the chosen BLL action on the row's id and calls
 * BindCtrls again so the grid shows the new state. Any exception inside a command is caught and
 * turned into a popup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Collections.Generic;
using BrivaNor.BLL;
using BrivaNor.Model;
using BrivaNor.Model.Person.Resume.Model;

namespace BrivaNor.M.Person.WillJob
{
    public partial class Default : BasePage
    {
        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Person.Account.CheckLogin4Mobile(); 

            if (!Page.IsPostBack)
            {
                // Binds only on the first request, because each command rebinds the list itself
                // after changing data.
                BindCtrls();
            }
        }

        #endregion

        #region 绑定控件
        private void BindCtrls()
        {
            #region 创建变量
            int listCount = 0;                                      //列表行数
            int pageCount = 0;                                      //页数
            // Null when the parameter is absent. Null or values below 1 are reset to 1 just below.
            int? currentPage = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);//当前页
            int pageSize = 10;                                      //每页的记录数
            #endregion

            #region 获取当前页，最小为1
            if (!currentPage.HasValue || currentPage.Value < 1)
            {
                currentPage = 1;
            }
            #endregion

            #region ResumeSearchKey
            ResumeSearchKey sk = new ResumeSearchKey();
            // Only the owner's name is set on the search key, which limits the list to this user's
            // resumes.
            sk.Pname= BLL.Person.Account.GetCurrentUserUsername();
            #endregion
            List<ResumeList4PersonSelf> li = BLL.Person.Resumes.List4PersonSelf (sk,currentPage.Value, pageSize, out listCount, out pageCount);

            #region 如果有数据，则绑定，否则就显示提示信息
            // A page past the end returns no rows while listCount is still positive, for example
            // after the last item on the last page is deleted. The code then requeries the last
            // page, computed as the ceiling of listCount / pageSize. For 23 rows, 23 / 10 = 2 and
            // 2 * 10 < 23, so page 3 is queried.
            if (li.Count == 0 && listCount > 0)
            {
                currentPage = listCount / pageSize;
                if (currentPage * pageSize < listCount)
                {
                    currentPage = currentPage + 1;
                }
                li = BLL.Person.Resumes.List4PersonSelf(sk, currentPage.Value, pageSize, out listCount, out pageCount);
            }
            if (li.Count == 0)
            {
                Panel_data.Visible = false;         //显示数据
                Panel_nodata.Visible = true;        //无数据
            }
            else
            {
                ItemList.DataSource = li;
                ItemList.DataBind();

                #region 绑定分页控件
                // When no pages are reported, the pager is hidden rather than given a zero
                // maximum.
                if (pageCount > 0)
                {
                    this.Pager1.NumTotal = listCount;
                    this.Pager1.CurrentPage = currentPage.Value < 1 ? 1 : currentPage.Value;
                    this.Pager1.MaxPage = pageCount;
                }
                else
                {
                    this.Pager1.Visible = false;
                }
                #endregion
                Panel_data.Visible = true;          //显示数据
                Panel_nodata.Visible = false;       //无数据
            }
            #endregion
        }
        #endregion


        #region 删除
        /// <summary>
        /// CommandArgument carries the resume id. A failing Convert.ToInt32 on it lands in the same
        /// catch as a failing BLL call, so the user sees the same failure popup.
        /// </summary>
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                //删除
                try
                {
                    string user = BLL.Person.Account.GetCurrentUserUsername();
                    int id = Convert.ToInt32(e.CommandArgument);
                    BLL.Person.Resumes.Delete(id, user);
                    // After a delete, the default resume is reassigned for the user before the
                    // list is rebound, so the grid shows the new default.
                    BLL.Person.Resumes.AutoSetDefaultResume(user);
                    BindCtrls();
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile ( this, "删除简历失败！");                
                }     
            }            
            else if (e.CommandName == "_Refresh")
            {
                //刷新
                try
                {
                    int id = Convert.ToInt32(e.CommandArgument);
                    BLL.Person.Resumes.Refresh(id);
                    BindCtrls();
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "刷新简历失败！");
                }     
            }
            else if (e.CommandName == "_SetDefaultResume")
            {
                //设置为默认简历
                try
                {
                    string user = BLL.Person.Account.GetCurrentUserUsername();
                    int id = Convert.ToInt32(e.CommandArgument);
                    BLL.Person.Resumes.SetDefaultResume(id, user);
                    BindCtrls();
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "操作失败！");
                }     
            }
            else if (e.CommandName == "_AllpyRecommand")
            {
                //申请推荐
                try
                {
                    int id = Convert.ToInt32(e.CommandArgument);
                    // Applying for recommendation sets status SubmitRecommend. Both cancel
                    // commands below set the same NoPass status.
                    BLL.Person.Resumes.ChangeStatus(id, Model.Person.Resume.Enums.ResumeStatus.SubmitRecommend);
                    BindCtrls();
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "申请推荐失败！");
                }
            }
            else if (e.CommandName == "_CancelRecommand")
            {
                //取消推荐
                try
                {
                    int id = Convert.ToInt32(e.CommandArgument);
                    BLL.Person.Resumes.ChangeStatus(id, Model.Person.Resume.Enums.ResumeStatus.NoPass);
                    BindCtrls();
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "取消推荐失败！");
                }
            }
            else if (e.CommandName == "_CancelApplyRecommand")
            {
                //取消申请推荐
                try
                {
                    int id = Convert.ToInt32(e.CommandArgument);
                    BLL.Person.Resumes.ChangeStatus(id, Model.Person.Resume.Enums.ResumeStatus.NoPass);
                    BindCtrls();
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "取消申请推荐失败！");
                }
            }
        }
        #endregion
}
}
