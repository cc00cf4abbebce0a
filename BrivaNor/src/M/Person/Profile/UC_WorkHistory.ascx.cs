/*
 * Lets a user view and edit their work history as rows of a GridView, with one row in edit mode at
 * a time. BindCtrls reads the stored history string for UserPname, parses it into
 * WorkHistoryListItem objects and keeps that list in ViewState. The row commands, the add button
 * and SaveCacheData2DB all work on that cached list, and both delete and save write the whole list
 * back as one string. Because BindCtrls reloads from storage, a row added with btn_add and not yet
 * written is dropped by _Edit or _Cancel. The hosting page must set UserPname before this
 * control's first load.
 */
using System;
using System.Data;

using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Model.Dictionary.Enums;
using System.Collections.Generic;
using System.Linq;

namespace BrivaNor.M.Person.Profile
{
    public partial class UC_WorkHistory : System.Web.UI.UserControl
    {
        #region 属性

        /// <summary>
        /// Held in ViewState so it survives postbacks after being set once; a missing or empty
        /// entry reads as "".
        /// </summary>
        public string UserPname
        {
            get { return (ViewState["UserPname"] == null || string.IsNullOrEmpty(ViewState["UserPname"].ToString())) ? "" : ViewState["UserPname"].ToString(); }
            set { ViewState["UserPname"] = value; }
        }

        #endregion

        #region 加载数据
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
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
            // An empty or missing stored string leaves the list empty instead of being parsed.
            List<WorkHistoryListItem> modelList = new List<WorkHistoryListItem>();
            string dataString = BLL.Person.Profile.GetWorkHistory(UserPname);
            if (!string.IsNullOrEmpty(dataString))
            {
                WorkHistoryModel Model = new WorkHistoryModel();
                Model.FillDataByString(dataString);
                modelList = Model.Items;
            }
            // The parsed list is cached before binding so that row commands on the next postback
            // can find items by ID without reloading.
            CacheData(modelList);
            //补充简历的第几步
            if (modelList.Count == 0)
            {
                btn_next_step.Visible = false;
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;

                string errorInfo = "";
                string urlRedirect = "";
                // Asks whether the mobile profile steps are complete. When they are not, the
                // button links to the returned path, prefixed with "~" so it resolves against the
                // application root.
                bool isFinish = BLL.Person.Profile.CheckPersonDetailsStep4Mobile(UserPname, ref errorInfo, ref urlRedirect);
                if (!isFinish)
                {
                    btn_next_step.NavigateUrl = "~" + urlRedirect;
                    btn_next_step.Visible = true;
                }
                else
                {
                    btn_next_step.Visible = false;
                }
            }

            // The grid is bound in both branches, so an empty list clears any rows left from an
            // earlier bind.
            ItemList.DataSource = modelList;
            ItemList.DataBind();
        }

        /// <summary>
        /// 对内容的操作处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ItemList_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Edit")
            {
                // The command button's parent is its cell and the cell's parent is the
                // GridViewRow, so this cast needs the button placed directly in a cell. BindCtrls
                // then redraws that row in edit mode from freshly loaded data.
                ItemList.EditIndex = ((System.Web.UI.WebControls.GridViewRow)((System.Web.UI.WebControls.Button)e.CommandSource).Parent.Parent).RowIndex;
                BindCtrls();
            }
            else if (e.CommandName == "_Delete")
            {
                try
                {
                    List<WorkHistoryListItem> modelList = GetCacheData();
                    string id = e.CommandArgument.ToString();
                    // Items are matched by the ID string carried in CommandArgument.
                    // FirstOrDefault gives null when none matches, and then nothing is removed or
                    // saved.
                    WorkHistoryListItem Model = modelList.Where(x => x.ID == id).FirstOrDefault();
                    if (Model != null)
                    {
                        modelList.Remove(Model);
                        CacheData(modelList);

                        // The trimmed list is cached and then written back in full before
                        // EditIndex is reset and the grid reloads from storage.
                        SaveCacheData2DB();
                        ItemList.EditIndex = -1;
                        BindCtrls();
                    }
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "已经删除");
                }
                catch (Exception)
                {
                }
            }
            else if (e.CommandName == "_Save")
            {
                try
                {
                    string id = e.CommandArgument.ToString();
                    List<WorkHistoryListItem> modelList = GetCacheData();
                    WorkHistoryListItem dataModel = modelList.Where(x => x.ID == id).FirstOrDefault();
                    if (dataModel != null)
                    {
                        // Same button-cell-row walk as _Edit, so the editors are found in the row
                        // whose Save button was pressed.
                        System.Web.UI.WebControls.GridViewRow gvRow = (System.Web.UI.WebControls.GridViewRow)((System.Web.UI.WebControls.Button)e.CommandSource).Parent.Parent;
                        System.Web.UI.WebControls.TextBox t_from = (System.Web.UI.WebControls.TextBox)gvRow.FindControl("t_from");
                        System.Web.UI.WebControls.TextBox t_to = (System.Web.UI.WebControls.TextBox)gvRow.FindControl("t_to");
                        System.Web.UI.WebControls.TextBox t_CompanyName = (System.Web.UI.WebControls.TextBox)gvRow.FindControl("t_CompanyName");
                        System.Web.UI.WebControls.TextBox t_Department = (System.Web.UI.WebControls.TextBox)gvRow.FindControl("t_Department");
                        System.Web.UI.WebControls.TextBox t_Introduce = (System.Web.UI.WebControls.TextBox)gvRow.FindControl("t_Introduce");
                        UC.Ctrls.DropDownList ddl_CompanyTrade = (UC.Ctrls.DropDownList)gvRow.FindControl("ddl_CompanyTrade");
                        UC.Ctrls.DropDownList ddl_CompanyType = (UC.Ctrls.DropDownList)gvRow.FindControl("ddl_CompanyType");
                         UC.Ctrls.DropDownList ddl_JobTree = (UC.Ctrls.DropDownList)gvRow.FindControl("ddl_JobTree");
                        // The three dropdowns are checked in the order trade, type, job. The first
                        // one with an empty value raises its alert, and nothing is changed.
                        if (ddl_CompanyTrade.SelectItem.Value == "")
                        {
                            BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择公司所属行业");
                        }
                        else if (ddl_CompanyType.SelectItem.Value == "")
                        {
                            BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择公司性质");
                        }
                        else if (ddl_JobTree.SelectItem.Value == "")
                        {
                            BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择担任职位");
                        }
                        else
                        {
                            // Text fields are trimmed and passed through FormatStr before being
                            // stored on the cached item.
                            dataModel.CompanyName = BLL.CommonFunction.Str.StrEncode.FormatStr(t_CompanyName.Text.Trim());
                            dataModel.Department = BLL.CommonFunction.Str.StrEncode.FormatStr(t_Department.Text.Trim());
                            dataModel.Introduce = BLL.CommonFunction.Str.StrEncode.FormatStr(t_Introduce.Text.Trim());

                            dataModel.StartDate = BLL.CommonFunction.Str.StrEncode.FormatStr(t_from.Text.Trim());
                            dataModel.EndDate = BLL.CommonFunction.Str.StrEncode.FormatStr(t_to.Text.Trim());

                            // Each dropdown keeps both its numeric value and its display text. A
                            // value that is not an integer throws and ends in the save-failed
                            // alert.
                            dataModel.CompanyTrade = Convert.ToInt32(ddl_CompanyTrade.SelectItem.Value);
                            dataModel.CompanyTradeName = ddl_CompanyTrade.SelectItem.Text;

                            dataModel.CompanyType = Convert.ToInt32(ddl_CompanyType.SelectItem.Value);
                            dataModel.CompanyTypeName = ddl_CompanyType.SelectItem.Text;

                            dataModel.JobTree = Convert.ToInt32(ddl_JobTree.SelectItem.Value);
                            dataModel.JobTreeName = ddl_JobTree.SelectItem.Text;

                            // Because dataModel is an element of modelList, its edits are already
                            // in the list. Re-caching and saving writes the whole list, then the
                            // grid leaves edit mode and reloads.
                            CacheData(modelList);

                            SaveCacheData2DB();
                            ItemList.EditIndex = -1;
                            BindCtrls();
                            BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "已经保存");
                        }
                    }
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "保存失败");
                }
            }
            else if (e.CommandName == "_Cancel")
            {
                ItemList.EditIndex = -1;
                BindCtrls();
            }
        }

        /// <summary>
        /// 缓存数据
        /// </summary>
        /// <param name="data"></param>
        private void CacheData(List<WorkHistoryListItem> data)
        {
            // ViewState stores the list between postbacks, so WorkHistoryListItem has to be
            // serializable.
            ViewState["DataModel"] = data;
        }


        /// <summary>
        /// 获取缓存中的数据
        /// </summary>
        public List<WorkHistoryListItem> GetCacheData()
        {
            // With nothing cached, a new empty list is returned; it is not stored until CacheData
            // is called.
            if (ViewState["DataModel"] == null)
                return new List<WorkHistoryListItem>();
            else
                return (List<WorkHistoryListItem>)ViewState["DataModel"];
        }

        /// <summary>
        /// 将缓存数据保存到数据库
        /// </summary>
        private void SaveCacheData2DB()
        {
            // The whole cached list is turned into one string by GetStringData and passed to
            // UpdateWorkHistory for this user.
            WorkHistoryModel dataModel = new WorkHistoryModel();
            dataModel.Items = GetCacheData();
            BLL.Person.Profile.UpdateWorkHistory(UserPname, dataModel.GetStringData());
        }

        #endregion

        #region 添加记录

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_add_Click(object sender, EventArgs e)
        {
            // Appends a blank item and binds the cached list directly instead of calling
            // BindCtrls, which would reload from storage and drop it. EditIndex points at the new
            // last row: two items become three, and row 2 opens for editing.
            List<WorkHistoryListItem> modelList = GetCacheData();
            modelList.Add(new WorkHistoryListItem());

            CacheData(modelList);
            ItemList.DataSource = modelList;
            ItemList.EditIndex = modelList.Count() - 1;
            ItemList.DataBind();
            Panel_data.Visible = true;
            Panel_nodata.Visible = false;
        }
        #endregion

        protected void ItemList_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                // Only data rows whose template contains l_CompanyTrade get dropdowns, and such
                // rows are expected to hold all three label and dropdown pairs.
                if (e.Row.FindControl("l_CompanyTrade") != null)
                {

                    var l_CompanyTrade = (System.Web.UI.WebControls.Label)e.Row.FindControl("l_CompanyTrade");
                    var ddl_CompanyTrade = (UC.Ctrls.DropDownList)e.Row.FindControl("ddl_CompanyTrade");
                    // Each dropdown is filled from its dictionary type, then preselected from the
                    // matching label.
                    ddl_CompanyTrade.IntItems(DictionaryType.CompanyTrade);
                    // The label text must be an integer, or Convert.ToInt32 throws. Only values
                    // above 0 are preselected, so 0 leaves the selection as IntItems set it.
                    if (Convert.ToInt32(l_CompanyTrade.Text) > 0)
                    {
                        ddl_CompanyTrade.SelectItem = new System.Web.UI.WebControls.ListItem { Text = "", Value = (l_CompanyTrade.Text) };
                    }

                    var l_CompanyType = (System.Web.UI.WebControls.Label)e.Row.FindControl("l_CompanyType");
                    var ddl_CompanyType = (UC.Ctrls.DropDownList)e.Row.FindControl("ddl_CompanyType");
                    ddl_CompanyType.IntItems(DictionaryType.CompanyType);
                    if (Convert.ToInt32(l_CompanyType.Text) > 0)
                    {
                        ddl_CompanyType.SelectItem = new System.Web.UI.WebControls.ListItem { Text = "", Value = (l_CompanyType.Text) };
                    }

                    var l_JobTree = (System.Web.UI.WebControls.Label)e.Row.FindControl("l_JobTree");
                    var ddl_JobTree = (UC.Ctrls.DropDownList)e.Row.FindControl("ddl_JobTree");
                    ddl_JobTree.IntItems(DictionaryType.Job);
                    if (Convert.ToInt32(l_JobTree.Text) > 0)
                    {
                        ddl_JobTree.SelectItem = new System.Web.UI.WebControls.ListItem { Text = "", Value = (l_JobTree.Text) };
                    }
                }
            }
        }
    }
}
