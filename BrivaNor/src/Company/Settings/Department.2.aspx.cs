/*
 * Lets a logged-in company manage its departments. BindCtrls loads one page of the company's
 * departments into a grid with a pager, or shows the no-data panel. The save button adds a
 * department whose name is not already used, and grid row commands delete, enter edit mode, save
 * or cancel. Each change ends by calling BindCtrls, so the grid is rebuilt from the database.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;
using BrivaNor.Model;
using BrivaNor.BLL.Ctrls;


namespace BrivaNor.Company.Settings
{
    public partial class Department : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = Company.UserControls.NavItem.Account;
            if (!IsPostBack)
            {
                BindCtrls();
            }
        }

        private void BindCtrls()
        {
            int rowCount = 0;
            int maxPage = 0;
            // The page number comes from the "page" URL parameter; a missing value or one below 1
            // becomes 1.
            int? p = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pageSize = 10;//每页显示的数量
            if (p == null || p.Value<1)
            {
                p = 1;
            }

            Model.Company.Department.Model.SearchKey key = new Model.Company.Department.Model.SearchKey();
            key.CompanyPName = BLL.Company.Account.GetCurrentUserUsername();
            List<Model.Company.Department.Model.ListItem> items = 
                BLL.Company.Department.List4Show(key, p.Value, pageSize, ref rowCount, ref maxPage);
            //如果是空页面，并且不是第一页。则尝试到最有一页
            if (items.Count == 0 && rowCount > 0)
            { 
                // When the requested page is past the end but rows exist, the last page is found
                // by rounding up. For example, 23 rows at 10 per page gives 23 / 10 = 2, and since
                // 2 * 10 < 23, p becomes 3.
                p = rowCount / pageSize;
                if (p * pageSize < rowCount)
                {
                    p = p + 1;
                }
                items = BLL.Company.Department.List4Show(key, p.Value, pageSize, ref rowCount, ref maxPage);
            }
            if (items.Count == 0)//没有找到数据
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                ItemList.DataSource = items;
                ItemList.DataBind();


                // The pager is filled only when List4Show reports a positive maxPage; otherwise it
                // is hidden.
                if (maxPage > 0)
                {
                    Pager1.NumTotal = rowCount;
                    Pager1.CurrentPage = p.Value < 1 ? 1 : p.Value;
                    Pager1.MaxPage = maxPage;
                }
                else
                {
                    Pager1.Visible = false;
                }

                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }

        }

        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            string name = t_name.Text.Trim();
            if (name == "")
            {
                CommonFunction.WebPage.Js.RichJsWindows(this, "请填写部门名称！");
                return;
            }
            string p_name = BLL.Company.Account.GetCurrentUserUsername();
            // Duplicate names are checked within the current company's username. A duplicate shows
            // an alert and clears the input instead of adding.
            if (BLL.Company.Department.Exists(p_name, name))
            {
                CommonFunction.WebPage.Js.RichJsWindows(this, "部门已存在！");
                t_name.Text = "";
                return;
            }
            BLL.Company.Department.Add(p_name, name);
            // The grid is rebound before the confirmation alert, so the new department appears in
            // the list.
            BindCtrls();
            CommonFunction.WebPage.Js.RichJsWindows(this, "部门已经添加！");
            t_name.Text = "";
        }

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string username = BLL.Company.Account.GetCurrentUserUsername();
                    // CommandArgument carries the department id. A conversion or Delete failure
                    // shows the delete-failed alert, and the grid is left unchanged.
                    int id =Convert.ToInt32(e.CommandArgument);
                    BLL.Company.Department.Delete(id);
                    BindCtrls();
                }
                catch (Exception ex)
                {
                    CommonFunction.WebPage.Js.RichJsWindows(this, "删除失败！");
                }
            }
            else if (e.CommandName == "_Edit")
            {
                int id = Convert.ToInt32(e.CommandArgument);
                // The row index is found by going from the clicked LinkButton up two parents to
                // its GridViewRow. Setting EditIndex and rebinding then redraws that row in edit
                // mode.
                ItemList.EditIndex = ((GridViewRow)((LinkButton)e.CommandSource).Parent.Parent).RowIndex;
                BindCtrls();
            }
            else if (e.CommandName == "_Save")
            {
                try
                {
                  GridViewRow row = ((GridViewRow)((LinkButton)e.CommandSource).Parent.Parent);

                  int id = Convert.ToInt32(e.CommandArgument);
                  // The new name is read from the t_Name text box in the edited row. An empty name
                  // shows an alert and returns, so the row stays in edit mode.
                  string name = ((TextBox)row.FindControl("t_Name")).Text.Trim();
                  if (name == "")
                  {
                      CommonFunction.WebPage.Js.RichJsWindows(this, "请填写部门名称！");
                      return;
                  }
                  BLL.Company.Department.Update(id, name);
                  // Setting EditIndex to -1 leaves edit mode before the rebind.
                  ItemList.EditIndex = -1;
                  BindCtrls();
                }
                catch (Exception ex)
                {
                    CommonFunction.WebPage.Js.RichJsWindows(this, "修改失败！");
                }
            }
            else if (e.CommandName == "_Cancel")
            {
                ItemList.EditIndex = -1;
                BindCtrls();
            }

        }
    }
}
