/*
 * Shows the current company user's departments in a paged grid, and lets the user add departments
 * and edit or delete them inline. Page_Load checks the login, marks the Account entry in the
 * navigation bar, and fills the grid only on the first request. After that, each postback handler
 * changes data or the grid's EditIndex and then calls BindCtrls, which queries the department list
 * again for the page number in the URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using BrivaNor.Model.Company.Department;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Ctrls;
using BrivaNor.BLL.Company;

namespace BrivaNor.Company.Settings
{
public class Department : System.Web.UI.Page
{
    protected BrivaNor.Company.UserControls.Nav Nav2;
    protected BrivaNor.Company.Account.Menu Menu1;
    protected System.Web.UI.WebControls.TextBox t_name;
    protected System.Web.UI.WebControls.ImageButton btn_save;
    protected System.Web.UI.WebControls.Panel Panel_data;
    protected System.Web.UI.WebControls.GridView ItemList;
    protected BrivaNor.BLL.Ctrls.Pager Pager1;
    protected System.Web.UI.WebControls.Panel Panel_nodata;

    protected void Page_Load(object sender, EventArgs e)
    {
        BrivaNor.BLL.Company.Account.CheckLogin();

        Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Account;
        // On postbacks the grid is not rebound here. Each handler below rebinds it after it makes
        // its change.
        if (!Page.IsPostBack)
        {
            BindCtrls();
        }



    }

    private void BindCtrls()
    {
        int totalRecordCount = 0;
        int totalpage = 0;


        // A missing page parameter, or a value below 1, falls back to page 1.
        int? currentpage = UrlParam.GetCanNullParam_Int("page", Request, Server);
        const int pagesize = 10;
        if (!currentpage.HasValue || currentpage.Value < 1)
        {
            currentpage = 1;
        }
        //-------------------

        BrivaNor.Model.Company.Department.Model.SearchKey s = new BrivaNor.Model.Company.Department.Model.SearchKey();
        // Departments are filtered by the logged-in user's username, which is also the owner key
        // passed to Add.
        s.CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
        List<BrivaNor.Model.Company.Department.Model.ListItem> list = BrivaNor.BLL.Company.Department.List4Show(
            s,
            currentpage.Value,
            pagesize,
            ref totalRecordCount,
            ref totalpage);
        // A page past the end, such as the empty last page after its only row is deleted, is
        // replaced by the last page. With 23 records and pagesize 10: 23/10 = 2, and 2*10 = 20 <
        // 23, so the page becomes 3.
        if (list.Count == 0 && totalRecordCount > 0)
        {
            currentpage = totalRecordCount / pagesize;
            if ((currentpage * pagesize) < totalRecordCount)
            {
                currentpage = currentpage + 1;
            }
            list = BrivaNor.BLL.Company.Department.List4Show(
            s,
            currentpage.Value,
            pagesize,
            ref totalRecordCount,
            ref totalpage); ;

        }
        // With no rows, the empty-state panel is shown and the pager is left as it is.
        if (list.Count == 0)
        {
            this.Panel_data.Visible = false;
            this.Panel_nodata.Visible = true;
            return;
        }
        this.ItemList.DataSource = list;
        this.ItemList.DataBind();
        // totalpage holds the value List4Show left in it; at 0 the pager is hidden.
        if (totalpage > 0)
        {
            this.Pager1.NumTotal = totalRecordCount;
            this.Pager1.CurrentPage = currentpage.Value < 1 ? 1 : currentpage.Value;
            this.Pager1.MaxPage = totalpage;
        }
        else
        {
            this.Pager1.Visible = false;
        }
        this.Panel_data.Visible = true;
        this.Panel_nodata.Visible = false;
    }

    protected void btn_save_Click1(object sender, ImageClickEventArgs e)
    {
        // Text that is only whitespace counts as empty and triggers the alert before anything is
        // saved.
        string name = t_name.Text.Trim();
        if (name == "")
        {
            Js.RichJsWindows(this, "请填写部门名称！");
            return;
        }
        BLL.Company.Department.Add(BLL.Company.Account.GetCurrentUserUsername(), name);

        BindCtrls();
        Js.RichJsWindows(this, "部门已经添加！");
        // The text box is cleared after the rebind and alert, so the next entry starts empty.
        t_name.Text = "";
    }

    protected void ItemList_RowCommand(Object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "_Delete")
        {
            try
            {
                string s = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                // The row's CommandArgument holds the department id. A bad id or a failed delete
                // is caught and only produces an alert.
                BrivaNor.BLL.Company.Department.Delete(Convert.ToInt32(e.CommandArgument));
                BindCtrls();
            }
            catch (Exception ex)
            {
                Js.RichJsWindows(this, "删除失败！");
            }
        }
        else if (e.CommandName == "_Edit")
        {
            int id = Convert.ToInt32(e.CommandArgument);

            // The row is found by climbing from the clicked button, through its cell, to the
            // GridViewRow.
            GridViewRow row = ((LinkButton)e.CommandSource).Parent.Parent as GridViewRow;
            // Setting EditIndex before the rebind makes this row render in edit mode.
            this.ItemList.EditIndex = row.RowIndex;

            BindCtrls();
        }
        else if (e.CommandName == "_Save")
        {
            try
            {
                GridViewRow row = ((LinkButton)e.CommandSource).Parent.Parent as GridViewRow;
                int id = Convert.ToInt32(e.CommandArgument);
                // The new name is read from the t_Name box inside the row being edited. If it is
                // empty, the method returns with EditIndex unchanged, so the row stays in edit
                // mode.
                string name = ((TextBox)row.FindControl("t_Name")).Text.Trim();
                if (name == "")
                {
                    Js.RichJsWindows(this, "请填写部门名称！");
                    return;
                }
                BrivaNor.BLL.Company.Department.Update(
                     id,
                     name);
                // EditIndex -1 leaves edit mode once the update succeeds.
                this.ItemList.EditIndex = -1;
                BindCtrls();
            }
            catch (Exception ex)
            {
                Js.RichJsWindows(this, "修改失败！");
            }
        }
        else if (e.CommandName == "_Cancel")
        {
            this.ItemList.EditIndex = -1;
            BindCtrls();
        }
    }



}
}
