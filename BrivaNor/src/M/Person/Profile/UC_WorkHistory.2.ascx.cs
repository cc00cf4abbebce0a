/*
 * Lets a user edit their work history on a mobile page as GridView rows kept in ViewState. The
 * history is read from the store as one string, parsed by WorkHistoryModel into a list and cached
 * in ViewState. Every edit, delete or add works on that cached list, and deletes and saves write
 * the whole list back as one string before reloading. The host page must set UserPname in its own
 * Load, which ASP.NET runs before this control's Load, so the first bind sees it. EditIndex keeps
 * a single row in edit mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.Adapters;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.BLL.Person;
using System.Data;

namespace BrivaNor.M.Person.Profile
{
    public partial class UC_WorkHistory : System.Web.UI.UserControl
    {
        /// <summary>
        /// The value is kept in ViewState so it survives postbacks, and it reads as an empty string
        /// until set.
        /// </summary>
        public string UserPname
        {
            get
            {
                if (ViewState["UserPname"] == null)
                {
                    return "";
                }
                else
                {
                    return ViewState["UserPname"].ToString();
                }
            }
            set
            {
                ViewState["UserPname"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        /// <summary>
        /// This re-reads the store on every call and overwrites the ViewState list. As a result, a
        /// blank row added by btn_add but not yet saved is dropped whenever this runs.
        /// </summary>
        private void BindCtrls()
        {
            List<WorkHistoryListItem> ListData = new List<WorkHistoryListItem>();
            string strXmlData = BrivaNor.BLL.Person.Profile.GetWorkHistory(UserPname);
            // A null or empty stored string leaves the list empty, which leads to the no-data
            // panel.
            if (!string.IsNullOrEmpty(strXmlData))
            {
                BrivaNor.Model.Person.Resume.Model.WorkHistoryModel WorkHistory = new BrivaNor.Model.Person.Resume.Model.WorkHistoryModel();
                WorkHistory.FillDataByString(strXmlData);
                ListData = WorkHistory.Items;
            }
            CacheData(ListData);

            if (ListData.Count == 0)
            {
                // With no rows, the next-step link is hidden as well.
                btn_next_step.Visible = false;
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
                string UserPName_out = "";
                string NextStepUrl = "";
                // When the check returns false, the link is shown and points at the returned path
                // prefixed with "~". When it returns true, the link is hidden.
                if (!BrivaNor.BLL.Person.Profile.CheckPersonDetailsStep4Mobile(UserPname, out UserPName_out, out NextStepUrl))
                {
                    btn_next_step.NavigateUrl = "~" + NextStepUrl;
                    btn_next_step.Visible = true;
                }
                else
                {
                    btn_next_step.Visible = false;
                }
            }

            // The grid is bound in both branches, so an empty list also clears it. EditIndex is
            // not reset here, which lets _Edit set it before calling this method.
            ItemList.DataSource = ListData;
            ItemList.DataBind();
        }

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Edit")
            {
                // The Button sits in a cell whose parent is the GridViewRow, so Parent.Parent
                // gives the row. A command source of another type, or nested differently, makes
                // the cast throw.
                ItemList.EditIndex = ((GridViewRow)((Button)e.CommandSource).Parent.Parent).RowIndex;
                BindCtrls();
            }
            else if (e.CommandName == "_Delete")
            {
                try
                {
                    // Rows are matched by their string ID in the cached list, and the whole
                    // remaining list is passed to the store. The "deleted" alert is shown whether
                    // or not a match was found.
                    List<WorkHistoryListItem> ListData = GetCacheData();
                    string ID = e.CommandArgument.ToString();
                    WorkHistoryListItem Item = ListData.Where(x => x.ID == ID).FirstOrDefault();
                    if (Item != null)
                    {
                        ListData.Remove(Item);
                        CacheData(ListData);
                        SaveCacheData2DB();
                        ItemList.EditIndex = -1;
                        BindCtrls();
                    }
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "已经删除");
                }
                catch (Exception ex)
                {
                }
            }
            else if (e.CommandName == "_Save")
            {
                try
                {
                    string ID = e.CommandArgument.ToString();
                    List<WorkHistoryListItem> ListData = GetCacheData();
                    // When no item matches the ID, nothing is read, saved or alerted.
                    WorkHistoryListItem Item = ListData.Where(x => x.ID == ID).FirstOrDefault();
                    if (Item != null)
                    {
                        GridViewRow Row = (GridViewRow)((Button)e.CommandSource).Parent.Parent;
                        TextBox t_StartDate = (TextBox)Row.FindControl("t_from");
                        TextBox t_EndDate = (TextBox)Row.FindControl("t_to");
                        TextBox t_CompanyName = (TextBox)Row.FindControl("t_CompanyName");
                        TextBox t_Department = (TextBox)Row.FindControl("t_Department");
                        TextBox t_Introduce = (TextBox)Row.FindControl("t_Introduce");
                        BrivaNor.M.UC.Ctrls.DropDownList ddl_CompanyTrade = (BrivaNor.M.UC.Ctrls.DropDownList)Row.FindControl("ddl_CompanyTrade");
                        BrivaNor.M.UC.Ctrls.DropDownList ddl_CompanyType = (BrivaNor.M.UC.Ctrls.DropDownList)Row.FindControl("ddl_CompanyType");
                        BrivaNor.M.UC.Ctrls.DropDownList ddl_JobTree = (BrivaNor.M.UC.Ctrls.DropDownList)Row.FindControl("ddl_JobTree");

                        // Each of the three dropdowns needs a non-empty value. The first empty one
                        // shows an alert and returns before any field of the item changes.
                        if (ddl_CompanyTrade.SelectItem.Value == "")
                        {
                            BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择公司所属行业");
                            return;
                        }
                        if (ddl_CompanyType.SelectItem.Value == "")
                        {
                            BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择公司性质");
                            return;
                        }
                        if (ddl_JobTree.SelectItem.Value == "")
                        {
                            BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择担任职位");
                            return;
                        }
                        Item.CompanyName = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(t_CompanyName.Text.Trim());
                        Item.Department = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(t_Department.Text.Trim());
                        Item.Introduce = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(t_Introduce.Text.Trim());

                        Item.StartDate = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(t_StartDate.Text.Trim());
                        Item.EndDate = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(t_EndDate.Text.Trim());

                        // Trade and type values are converted to integers, so a non-numeric value
                        // throws and ends in the save-failed alert. JobTree keeps its value as a
                        // string, but ItemList_RowDataBound later parses it as an integer.
                        Item.CompanyTrade = Convert.ToInt32(ddl_CompanyTrade.SelectItem.Value);
                        Item.CompanyTradeName = ddl_CompanyTrade.SelectItem.Text;
                        Item.CompanyType = Convert.ToInt32(ddl_CompanyType.SelectItem.Value);
                        Item.CompanyTypeName = ddl_CompanyType.SelectItem.Text;
                        Item.JobTree = ddl_JobTree.SelectItem.Value;
                        Item.JobTreeName = ddl_JobTree.SelectItem.Text;
                        CacheData(ListData);
                        SaveCacheData2DB();
                        // Leaving edit mode before BindCtrls makes the grid redraw from freshly
                        // loaded stored data.
                        ItemList.EditIndex = -1;
                        BindCtrls();
                        BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "已经保存");
                    }
                }
                catch (Exception ex)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "保存失败");
                }
            }
            else if (e.CommandName == "_Cancel")
            {
                // Cancel leaves edit mode and reloads from the store, which discards unsaved edits
                // and any unsaved new row.
                ItemList.EditIndex = -1;
                BindCtrls();
            }
        }

        /// <summary>
        /// The list is stored as an object in ViewState, so WorkHistoryListItem has to be
        /// serializable to survive the round trip to the browser.
        /// </summary>
        private void CacheData(List<WorkHistoryListItem> data)
        {
            ViewState["DataModel"] = data;
        }

        public List<WorkHistoryListItem> GetCacheData()
        {
            // A missing entry gives a fresh empty list, which is not stored until CacheData is
            // called with it.
            if (ViewState["DataModel"] == null)
            {
                return new List<WorkHistoryListItem>();
            }
            else
            {
                return (List<WorkHistoryListItem>)ViewState["DataModel"];
            }
        }

        /// <summary>
        /// 整理缓存中的Model，保存到数据库
        /// </summary>
        private void SaveCacheData2DB()
        {
            // The cached list is wrapped in a new WorkHistoryModel, turned into one string with
            // GetStringData, and handed to UpdateWorkHistory for UserPname.
            BrivaNor.Model.Person.Resume.Model.WorkHistoryModel WorkHistory = new BrivaNor.Model.Person.Resume.Model.WorkHistoryModel();
            WorkHistory.Items = GetCacheData();
            BrivaNor.BLL.Person.Profile.UpdateWorkHistory(UserPname, WorkHistory.GetStringData());
        }

        /// <summary>
        /// This binds directly instead of calling BindCtrls, which would reload from the store and
        /// lose the new row. The blank row is last, so with 3 stored rows EditIndex becomes 3.
        /// Nothing is saved until that row's _Save.
        /// </summary>
        protected void btn_add_Click(object sender, EventArgs e)
        {
            List<WorkHistoryListItem> ListData = GetCacheData();
            ListData.Add(new WorkHistoryListItem());
            CacheData(ListData);
            ItemList.DataSource = ListData;
            ItemList.EditIndex = ListData.Count() - 1;
            ItemList.DataBind();
            Panel_data.Visible = true;
            Panel_nodata.Visible = false;
        }

        protected void ItemList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                // Only rows that contain l_CompanyTrade get the dropdown setup. The three hidden
                // labels must hold integer text, since Convert.ToInt32 throws on empty or
                // non-numeric strings.
                if (e.Row.FindControl("l_CompanyTrade") != null)
                {
                    System.Web.UI.WebControls.Label l_CompanyTrade = (System.Web.UI.WebControls.Label)e.Row.FindControl("l_CompanyTrade");
                    BrivaNor.M.UC.Ctrls.DropDownList ddl_CompanyTrade = (BrivaNor.M.UC.Ctrls.DropDownList)e.Row.FindControl("ddl_CompanyTrade");
                    // Each dropdown is filled from its dictionary type first and then preselected
                    // only when the label's value is above 0, so a value of 0 skips the
                    // preselection.
                    ddl_CompanyTrade.IntItems(Model.Dictionary.Enums.DictionaryType.CompanyTrade);
                    if (Convert.ToInt32(l_CompanyTrade.Text) > 0)
                    {
                        // The selection is set by value only, with empty text.
                        ddl_CompanyTrade.SelectItem = new System.Web.UI.WebControls.ListItem("", l_CompanyTrade.Text);
                    }

                    System.Web.UI.WebControls.Label l_CompanyType = (System.Web.UI.WebControls.Label)e.Row.FindControl("l_CompanyType");
                    BrivaNor.M.UC.Ctrls.DropDownList ddl_CompanyType = (BrivaNor.M.UC.Ctrls.DropDownList)e.Row.FindControl("ddl_CompanyType");
                    ddl_CompanyType.IntItems(Model.Dictionary.Enums.DictionaryType.CompanyType);
                    if (Convert.ToInt32(l_CompanyType.Text) > 0)
                    {
                        ddl_CompanyType.SelectItem = new System.Web.UI.WebControls.ListItem("", l_CompanyType.Text);
                    }

                    System.Web.UI.WebControls.Label l_JobTree = (System.Web.UI.WebControls.Label)e.Row.FindControl("l_JobTree");
                    BrivaNor.M.UC.Ctrls.DropDownList ddl_JobTree = (BrivaNor.M.UC.Ctrls.DropDownList)e.Row.FindControl("ddl_JobTree");
                    ddl_JobTree.IntItems(Model.Dictionary.Enums.DictionaryType.JobTree);
                    if (Convert.ToInt32(l_JobTree.Text) > 0)
                    {
                        ddl_JobTree.SelectItem = new System.Web.UI.WebControls.ListItem("", l_JobTree.Text);
                    }
                }
            }
        }
    }
}
