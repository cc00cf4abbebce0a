/*
 * Lists, adds, renames and deletes the departments of the signed-in company on a mobile page.
 * BindCtrls is the one refresh path: it reads the page number from the URL, fetches one page of
 * departments for the current company user, and switches between the data panel and the empty
 * panel. Each row command and the add button first change the data or the grid's EditIndex and
 * then call BindCtrls, so the grid shows the change.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model.Company.Department.Model;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Ctrls;
using BrivaNor.BLL.Company;

namespace BrivaNor.M.Company.Settings
{
    public partial class Department : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on every request, postbacks included, before any data is bound.
            Account.CheckLogin4Mobile();

            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        private void BindCtrls()
        {
            int realCount = 0;
            int pageTotal = 0;

            int? page = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pageSize = 10;
            // A missing page value, or one below 1, falls back to page 1.
            if (page == null || page < 1)
            {
                page = 1;
            }

            SearchKey key = new SearchKey();
            key.CompanyPName = BLL.Company.Account.GetCurrentUserUsername();

            List<BrivaNor.Model.Company.Department.Model.ListItem> list = BrivaNor.BLL.Company.Department.List4Show(key, page.Value, pageSize, ref realCount, ref pageTotal);
            // An empty page while rows exist means the requested page is past the end, so the last
            // page is found by rounding up and fetched again. For example, 23 rows at 10 per page
            // gives 23/10 = 2, and since 20 < 23 the page becomes 3.
            if (list.Count == 0 && realCount > 0)
            {
                page = realCount / pageSize;
                if (page * pageSize < realCount && page != null) { page = page + 1; }
                list = BrivaNor.BLL.Company.Department.List4Show(key, page.Value, pageSize, ref realCount, ref pageTotal);
            }

            if (list.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                ItemList.DataSource = list;
                ItemList.DataBind();

                // The pager is shown only when the list call reports at least one page.
                if (pageTotal > 0)
                {
                    Pager1.NumTotal = realCount;
                    Pager1.CurrentPage = page < 1 ? 1 : (int)page;
                    Pager1.MaxPage = pageTotal;
                }
                else
                {
                    Pager1.Visible = false;
                }
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }
        }

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string pname = Account.GetCurrentUserUsername();
                    int dept_Id = Convert.ToInt32(e.CommandArgument);
                    BrivaNor.BLL.Company.Department.Delete(dept_Id);
                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, "删除失败！");
                }
            }
            else if (e.CommandName == "_Edit")
            {
                int dept_Id = Convert.ToInt32(e.CommandArgument);

                // The command source is the row's LinkButton. Its parent is the cell, and the
                // cell's parent is the GridViewRow, whose index is put into edit mode.
                GridViewRow row = (GridViewRow)((LinkButton)e.CommandSource).Parent.Parent;
                int recordIndex = row.RowIndex;
                ItemList.EditIndex = recordIndex;
                BindCtrls();
            }
            else if (e.CommandName == "_Save")
            {
                try
                {
                    GridViewRow row = (GridViewRow)((LinkButton)e.CommandSource).Parent.Parent;
                    int recordIndex = row.RowIndex;
                    int dept_Id = Convert.ToInt32(e.CommandArgument);

                    // The edit template's text box t_Name carries the new name. An empty name
                    // stops with an alert and leaves the row in edit mode.
                    string dept_Name = ((TextBox)row.FindControl("t_Name")).Text.Trim();
                    if (dept_Name == "")
                    {
                        Js.AjaxJsWindows4Mobile(UpdatePanel1, "请填写部门名称！");
                        return;
                    }

                    BrivaNor.BLL.Company.Department.Update(dept_Id, dept_Name);
                    // Setting EditIndex back to -1 before rebinding returns the grid to read-only
                    // display.
                    ItemList.EditIndex = -1;
                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, "修改失败！");
                }
            }
            else if (e.CommandName == "_Cancel")
            {
                ItemList.EditIndex = -1;
                BindCtrls();
            }
        }

        protected void btn_add_Click(object sender, EventArgs e)
        {
            string dept_Name = t_name.Text.Trim();

            if (dept_Name == "")
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel1, "请填写部门名称！");
                return;
            }
            string pname = Account.GetCurrentUserUsername();
            BrivaNor.BLL.Company.Department.Add(pname, dept_Name);
            BindCtrls();
            Js.AjaxJsWindows4Mobile(UpdatePanel1, "部门已经添加！");
            t_name.Text = "";
        }
    }
}
