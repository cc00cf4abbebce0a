/*
 * Shows the logged-in company's departments in a paged GridView and supports inline edit, save,
 * cancel, delete and add. Every change ends by calling BindCtrls, which reloads the list for the
 * current page. ItemList.EditIndex is the shared state that decides which row renders in edit
 * mode. Messages go through the UpdatePanel1 AJAX popup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Ctrls;
using System.Collections.Generic;

namespace BrivaNor.M.Company.Settings
{
    using Account = BrivaNor.BLL.Company.Account;
    public partial class Department : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs on every request, including postbacks, before any data access.
            Account.CheckLogin4Mobile();
            if ( !Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        #region BindCtrls

        void BindCtrls()
        {

            #region 预备参数
            int totalCount = 0;
            int maxPage = 0;
            // A missing or non-positive page parameter falls back to page 1.
            int? currentpage = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int PageSize = 10;
            if (currentpage == null || currentpage < 1)
            {
                currentpage = 1;
            }
            #endregion

            #region 


            BrivaNor.Model.Company.Department.Model.SearchKey key = new Model.Company.Department.Model.SearchKey();
            // Only departments belonging to the current username are listed.
            key.CompanyPName = Account.GetCurrentUserUsername();

            #endregion

            List<BrivaNor.Model.Company.Department.Model.ListItem> list
                = BrivaNor.BLL.Company.Department.List4Show(key, currentpage.Value, PageSize, ref totalCount, ref maxPage);

            // When the requested page is past the end but rows exist, the last page is computed as
            // a ceiling and loaded instead. For example, with 23 rows and a page size of 10: 23/10
            // = 2, and since 2*10 < 23 the page becomes 3. This can happen after deleting the only
            // row on the last page.
            if (list.Count == 0 && totalCount > 0)
            {
                currentpage = totalCount / PageSize;
                if (currentpage * PageSize < totalCount)
                {
                    currentpage = currentpage + 1;
                }
                list = BrivaNor.BLL.Company.Department.List4Show(key, currentpage.Value, PageSize, ref totalCount, ref maxPage);
            }

            // If there are still no rows, the empty panel is shown and the grid and pager are left
            // unbound.
            if (list.Count == 0)
            {
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
                return;
            }

            this.ItemList.DataSource = list;
            this.ItemList.DataBind();

            int Maxpage = maxPage;

            // The pager is set up only when the list layer reports at least one page.
            if (Maxpage > 0)//如果页数大于0
            {
                this.Pager1.NumTotal = totalCount; //数据总条数
                this.Pager1.CurrentPage = (currentpage.Value < 1) ? 1 : currentpage.Value;//当前页数
                this.Pager1.MaxPage = Maxpage;//最大页数
            }
            else//如果页数小于0
            {
                this.Pager1.Visible = false;
            }

            Panel_data.Visible = true;
            Panel_nodata.Visible = false;

        }

        #endregion

        #region ItemList_RowCommand

        /// <summary>
        /// The command name picks the action. For delete, edit and save, CommandArgument carries
        /// the department id.
        /// </summary>
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                #region


                // Any exception here, including a non-numeric id, becomes the generic
                // delete-failed popup.
                try
                {
                    string userName = Account.GetCurrentUserUsername();
                    int id = Convert.ToInt32(e.CommandArgument);
                    BrivaNor.BLL.Company.Department.Delete(id);
                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.AjaxJsWindows4Mobile(this.UpdatePanel1, "删除失败！");
                }
                #endregion
            }
            else if (e.CommandName == "_Edit")
            {
                int id = Convert.ToInt32(e.CommandArgument);

                // The row is reached through two Parent hops. This requires the LinkButton to sit
                // directly in a cell of the row, otherwise the cast throws.
                GridViewRow row = (GridViewRow)((LinkButton)e.CommandSource).Parent.Parent;

                // Setting EditIndex and then rebinding is what makes the grid render this row with
                // its edit template.
                ItemList.EditIndex = row.RowIndex;
                BindCtrls();
            }
            else if (e.CommandName == "_Save")
            {
                #region 


                try
                {
                    GridViewRow row = (GridViewRow)((LinkButton)e.CommandSource).Parent.Parent;

                    int id = Convert.ToInt32(e.CommandArgument);
                    // The new name is read from the t_Name TextBox in the row's edit template.
                    string name = ((TextBox)row.FindControl("t_Name")).Text.Trim();
                    if (name == "")
                    {
                        Js.AjaxJsWindows4Mobile(this.UpdatePanel1, "请填写部门名称！");
                    }
                    else
                    {
                        BrivaNor.BLL.Company.Department.Update(id, name);
                        // Resetting to -1 leaves edit mode only after a successful update. On an
                        // empty name the row stays editable.
                        ItemList.EditIndex = -1;
                        BindCtrls();
                    }
                }
                catch (Exception)
                {
                    Js.AjaxJsWindows4Mobile(this.UpdatePanel1, "修改失败！");
                }
                #endregion
            }
            else if (e.CommandName == "_Cancel")
            {
                ItemList.EditIndex = -1;
                BindCtrls();
            }
        }
        #endregion

        /// <summary>
        /// An empty name is rejected. After adding, the list is rebound and the textbox is cleared.
        /// </summary>
        protected void btn_add_Click(object sender, EventArgs e)
        {
            string newName = this.t_name.Text.Trim();
            if (newName == "")
            {
                Js.AjaxJsWindows4Mobile(this.UpdatePanel1, "请填写部门名称！");
                return;
            }
            BrivaNor.BLL.Company.Department.Add(Account.GetCurrentUserUsername(), newName);
            BindCtrls();
            Js.AjaxJsWindows4Mobile(this.UpdatePanel1, "部门已经添加！");
            t_name.Text = "";
        }
    }
}
