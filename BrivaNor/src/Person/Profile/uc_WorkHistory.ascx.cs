/*
 * Lets the user view and edit a list of work history entries in a GridView, keeping the list in
 * ViewState between postbacks. BindCtrls reads one string from the profile layer for the
 * CompanyPName key, parses it into WorkHistoryListItem objects and caches them. The edit, save,
 * delete and cancel row commands then work on that cached list. Save and delete serialize the
 * whole list back into one string and write it through UpdateWorkHistory. CompanyPName has to be
 * set before this control's first Page_Load. A row added with btn_add_Click is kept only in the
 * cache until it is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Model.Dictionary.Enums;
using System.Data;

namespace BrivaNor.Person.Profile
{
    public partial class UC_WorkHistory : System.Web.UI.UserControl
    {
        protected GridView ItemList;
        protected Panel Panel_data;
        protected Panel Panel_nodata;
        protected LinkButton LinkButton1;

        /// <summary>
        /// Returns empty when nothing was stored. It is kept in ViewState so the key survives
        /// postbacks on which the page does not set it again.
        /// </summary>
        public string CompanyPName {
            get {
                if (ViewState["CompanyPName"] == null) {
                    return "";
                } else {
                    return ViewState["CompanyPName"].ToString();
                }
            }
            set {
                ViewState["CompanyPName"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack) {
                this.BindCtrls();
            }
        }

        /// <summary>
        /// Always reloads from the store, not from the cache. Any unsaved row added by
        /// btn_add_Click is therefore dropped from the grid whenever this runs.
        /// </summary>
        private void BindCtrls()
        {
            List<WorkHistoryListItem> list = new List<WorkHistoryListItem>();

            string wh = BrivaNor.BLL.Person.Profile.GetWorkHistory(this.CompanyPName);

            if (!string.IsNullOrEmpty(wh)) {
                WorkHistoryModel whm = new WorkHistoryModel();
                whm.FillDataByString(wh);
                list = whm.Items;

                // The cache is replaced only when stored data exists. With an empty string the
                // earlier ViewState list is left as it was, while the grid binds to an empty list.
                CacheData(list);
            }

            // Exactly one of the two panels is shown: the no-data panel for an empty list, the
            // data panel otherwise.
            if (list.Count == 0) {
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
            } else {
                this.Panel_data.Visible = true;
                this.Panel_nodata.Visible = false;
            }

            this.ItemList.DataSource = list;
            this.ItemList.DataBind();
        }

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName) {
                case "_Edit":
                    // Parent.Parent of the clicked LinkButton is taken as its GridViewRow (button,
                    // then cell, then row), and that row's index becomes the edit row.
                    this.ItemList.EditIndex = ((GridViewRow)((LinkButton)e.CommandSource).Parent.Parent).RowIndex;
                    this.BindCtrls();
                    break;

                case "_Delete":
                    try {
                        List<WorkHistoryListItem> list = this.GetCacheData();

                        string id = e.CommandArgument.ToString();

                        // Items are matched by their string ID, so with duplicate IDs only the
                        // first match is removed.
                        WorkHistoryListItem wli = list.Where(x => x.ID == id).FirstOrDefault();

                        if (wli != null) {
                            list.Remove(wli);
                            this.CacheData(list);

                            // The whole remaining list is written back as one string, not just the
                            // deleted item.
                            this.SaveCacheData2DB();

                            // Edit mode is cleared before rebinding so the old EditIndex does not
                            // apply to a row that has shifted after the removal.
                            this.ItemList.EditIndex = -1;
                            this.BindCtrls();

                            BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("已经删除");
                        }
                    } catch (Exception) {
                        // Any exception in lookup, store or rebind ends here. The ViewState list
                        // may already have lost the item even though the store was not updated.
                        BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("删除失败");
                    }

                    break;

                case "_Save":
                    try {
                        string id = e.CommandArgument.ToString();

                        List<WorkHistoryListItem> list = this.GetCacheData();

                        WorkHistoryListItem wli = list.Where(x => x.ID == id).FirstOrDefault();

                        // An ID that is not in the cache does nothing and shows no message.
                        if (wli != null) {
                            GridViewRow row = (GridViewRow)((LinkButton)e.CommandSource).Parent.Parent;
                            TextBox t_from = ((TextBox)row.FindControl("t_from"));
                            TextBox t_to = ((TextBox)row.FindControl("t_to"));
                            TextBox t_CompanyName = ((TextBox)row.FindControl("t_CompanyName"));
                            TextBox t_Department = ((TextBox)row.FindControl("t_Department"));
                            TextBox t_Introduce = ((TextBox)row.FindControl("t_Introduce"));
                            BrivaNor.UC.Ctrls.PopDivSelecter ddl_CompanyTrade = ((BrivaNor.UC.Ctrls.PopDivSelecter)row.FindControl("ddl_CompanyTrade"));
                            BrivaNor.UC.Ctrls.PopDivSelecter ddl_CompanyType = ((BrivaNor.UC.Ctrls.PopDivSelecter)row.FindControl("ddl_CompanyType"));
                            BrivaNor.UC.Ctrls.PopDivSelecter ddl_JobTree = ((BrivaNor.UC.Ctrls.PopDivSelecter)row.FindControl("ddl_JobTree"));

                            // Each of the three selectors needs a value. The first empty one shows
                            // its prompt and returns before any field of the item changes, so a
                            // rejected save leaves the cached item as it was.
                            if (ddl_CompanyTrade.SelectItem.Value == "") {
                                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择公司所属行业"); return;
                            } else if (ddl_CompanyType.SelectItem.Value == "") {
                                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择公司性质"); return;
                            } else if (ddl_JobTree.SelectItem.Value == "") {
                                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择担任职位"); return;
                            }

                            // Text fields are trimmed and passed through FormatStr. The dates are
                            // kept as strings and are not parsed.
                            wli.CompanyName = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(t_CompanyName.Text.Trim());
                            wli.Department = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(t_Department.Text.Trim());
                            wli.Introduce = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(t_Introduce.Text.Trim());
                            wli.StartDate = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(t_from.Text.Trim());
                            wli.EndDate = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(t_to.Text.Trim());

                            // Convert.ToInt32 throws on a non-numeric selector value, which lands
                            // in the catch with the save failure message. By then the text fields
                            // above are already set on the item.
                            wli.CompanyTrade = Convert.ToInt32(ddl_CompanyTrade.SelectItem.Value);
                            wli.CompanyTradeName = ddl_CompanyTrade.SelectItem.Text;
                            wli.CompanyType = Convert.ToInt32(ddl_CompanyType.SelectItem.Value);
                            wli.CompanyTypeName = ddl_CompanyType.SelectItem.Text;
                            wli.JobTree = Convert.ToInt32(ddl_JobTree.SelectItem.Value);
                            wli.JobTreeName = ddl_JobTree.SelectItem.Text;

                            // The item was changed in place inside list, so storing list caches
                            // the edit before the whole list is written out.
                            this.CacheData(list);

                            this.SaveCacheData2DB();

                            this.ItemList.EditIndex = -1;
                            this.BindCtrls();

                            BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("已经保存");
                        }
                    } catch (Exception) {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("保存失败");
                    }
                    break;

                // Only leaves edit mode and rebinds from the store, so an added but unsaved row
                // disappears from the grid.
                case "_Cancel":
                    this.ItemList.EditIndex = -1;
                    this.BindCtrls();
                    break;
            }
        }


        #region 数据缓存处理

        /// <summary>
        /// The whole list is stored in ViewState, so it goes out with the page and comes back on
        /// every postback.
        /// </summary>
        private void CacheData(List<WorkHistoryListItem> data)
        {
            ViewState["DataModel"] = data;
        }

        /// <summary>
        /// When a list is cached, this returns that same object for the current request, so callers
        /// that modify it change what ViewState holds. When nothing is cached it returns a new
        /// empty list, which is kept only if CacheData is called.
        /// </summary>
        public List<WorkHistoryListItem> GetCacheData()
        {
            if (ViewState["DataModel"] == null) {
                return new List<WorkHistoryListItem>();
            } else {
                return (List<WorkHistoryListItem>)ViewState["DataModel"];
            }
        }

        /// <summary>
        /// Serializes the whole cached list through WorkHistoryModel.GetStringData and overwrites
        /// the stored string for CompanyPName. An empty cache writes an empty list.
        /// </summary>
        private void SaveCacheData2DB()
        {
            WorkHistoryModel whm = new WorkHistoryModel();
            whm.Items = this.GetCacheData();
            BrivaNor.BLL.Person.Profile.UpdateWorkHistory(this.CompanyPName, whm.GetStringData());
        }

        #endregion

        /// <summary>
        /// Appends a blank item, caches the list and binds the grid straight from it rather than
        /// through BindCtrls, so the unsaved row is visible. It reaches the store only through
        /// _Save.
        /// </summary>
        protected void btn_add_Click(object sender, EventArgs e)
        {
            List<WorkHistoryListItem> list = this.GetCacheData();

            list.Add(new WorkHistoryListItem());

            CacheData(list);

            this.ItemList.DataSource = list;
            // The new item is last: with three existing items it sits at index 3, so EditIndex is
            // 3 and that row renders in edit mode.
            this.ItemList.EditIndex = list.Count() - 1;
            this.ItemList.DataBind();

            this.Panel_data.Visible = true;
            this.Panel_nodata.Visible = false;
        }

        protected void ItemList_DataBinding(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Configures the three dictionary selectors of each bound row and preselects the codes
        /// stored in its hidden labels.
        /// </summary>
        protected void ItemList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows whose template contains l_CompanyTrade are set up. The other labels
            // and selectors are then expected to be in the same template.
            if ((e.Row.RowType == DataControlRowType.DataRow) && (e.Row.FindControl("l_CompanyTrade") != null)) {
                //绑定行业树
                Label l_CompanyTrade = (Label)(e.Row.FindControl("l_CompanyTrade"));
                BrivaNor.UC.Ctrls.PopDivSelecter ddl_CompanyTrade = ((BrivaNor.UC.Ctrls.PopDivSelecter)(e.Row.FindControl("ddl_CompanyTrade")));
                ddl_CompanyTrade.DictionaryType = DictionaryType.公司行业;
                ddl_CompanyTrade.BlankItemText = "-请选择-";
                ddl_CompanyTrade.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Flat;
                ddl_CompanyTrade.MaxSelectedItemsNum = 1;
                // A code of zero or less leaves the selector on its blank item. A non-numeric
                // label text makes Convert.ToInt32 throw. Only the Value is given for the
                // preselected item, and its Text is left empty.
                if (Convert.ToInt32(l_CompanyTrade.Text) > 0) {
                    ddl_CompanyTrade.SelectItem = new ListItem() { Text = "", Value = l_CompanyTrade.Text };
                }

                //绑定公司性质
                Label l_CompanyType = (Label)(e.Row.FindControl("l_CompanyType"));
                BrivaNor.UC.Ctrls.PopDivSelecter ddl_CompanyType = ((BrivaNor.UC.Ctrls.PopDivSelecter)(e.Row.FindControl("ddl_CompanyType")));
                ddl_CompanyType.DictionaryType = DictionaryType.公司性质;
                ddl_CompanyType.BlankItemText = "-请选择-";
                ddl_CompanyType.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Flat;
                ddl_CompanyType.MaxSelectedItemsNum = 1;
                if (Convert.ToInt32(l_CompanyType.Text) > 0) {
                    ddl_CompanyType.SelectItem = new ListItem() { Text = "", Value = l_CompanyType.Text };
                }

                //绑定职位类别
                Label l_JobTree = (Label)(e.Row.FindControl("l_JobTree"));
                BrivaNor.UC.Ctrls.PopDivSelecter ddl_JobTree = ((BrivaNor.UC.Ctrls.PopDivSelecter)(e.Row.FindControl("ddl_JobTree")));
                ddl_JobTree.DictionaryType = DictionaryType.求职职位;
                ddl_JobTree.BlankItemText = "-请选择-";
                // Unlike the flat trade and type selectors, the job selector uses the grouped
                // view.
                ddl_JobTree.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
                ddl_JobTree.MaxSelectedItemsNum = 1;
                if (Convert.ToInt32(l_JobTree.Text) > 0) {
                    ddl_JobTree.SelectItem = new ListItem() { Text = "", Value = l_JobTree.Text };
                }
            }
        }

    }
}
