/*
 * Keeps a candidate's education entries in a GridView, with the working list held in ViewState
 * under DataModel between postbacks. BindCtrls reloads the list from the stored string through
 * EducationHistoryModel, caches it and binds it. Row commands edit, cancel, save or delete entries
 * by ID in the cached list, and every save or delete writes the whole list back with
 * SaveCacheData2DB before rebinding. Because BindCtrls always reloads from storage, a row added
 * with btn_add but not yet saved disappears from the grid on the next cancel or edit.
 */
namespace BrivaNor.M.Person.Profile
{
    using BrivaNor.BLL.CommonFunction.Str;
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.BLL.Person;
    using BrivaNor.M.UC.Ctrls;
    using BrivaNor.Model.Dictionary.Enums;
    using BrivaNor.Model.Person.Resume.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DropDownList = BrivaNor.M.UC.Ctrls.DropDownList;

    public class UC_EducationHistory : UserControl
    {
        protected Panel Panel_data;
        protected GridView ItemList;
        protected Panel Panel_nodata;
        protected Button btn_add;
        protected HyperLink btn_next_step;

        /// <summary>
        /// Appends an empty entry to the cached list and binds with EditIndex on the last row, so
        /// the new entry opens in edit mode at once. Nothing is written to storage until that row
        /// is saved.
        /// </summary>
        protected void btn_add_Click(object sender, EventArgs e)
        {
            List<EducationHistoryListItem> items = this.GetCacheData();
            items.Add(new EducationHistoryListItem());
            this.CacheData(items);
            this.ItemList.DataSource = items;
            this.ItemList.EditIndex = items.Count() - 1;
            this.ItemList.DataBind();
            this.Panel_data.Visible = true;
            this.Panel_nodata.Visible = false;
        }

        /// <summary>
        /// ViewState keeps the list across postbacks, so EducationHistoryListItem must be
        /// serializable for the page state to be saved.
        /// </summary>
        private void CacheData(List<EducationHistoryListItem> data)
        {
            this.ViewState["DataModel"] = data;
        }

        private void BindCtrls()
        {
            string maxItems = Profile.GetEducationHistory(this.UserPname);
            List<EducationHistoryListItem> data = new List<EducationHistoryListItem>();
            // An empty stored string leaves data empty and caches the empty list, so the
            // no-data panel is shown.
            if (!string.IsNullOrEmpty(maxItems))
            {
                EducationHistoryModel model = new EducationHistoryModel();
                model.FillDataByString(maxItems);
                data = model.Items;
            }
            this.CacheData(data);
            if (data.Count == 0)
            {
                this.btn_next_step.Visible = false;
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
                
            }
            else
            {
                this.Panel_data.Visible = true;
                this.Panel_nodata.Visible = false;
                string msg = "";
                string redirectUrl = "";
                // The next-step link is shown only while CheckPersonDetailsStep4Mobile reports an
                // unfinished step. The path it returns is prefixed with ~ so the link resolves
                // against the application root.
                if (Profile.CheckPersonDetailsStep4Mobile(this.UserPname, ref msg, ref redirectUrl))
                {
                    this.btn_next_step.Visible = false;
                }
                else
                {
                    this.btn_next_step.NavigateUrl = "~" + redirectUrl;
                    this.btn_next_step.Visible = true;
                }
            }
            this.ItemList.DataSource = data;
            this.ItemList.DataBind();
        }

        /// <summary>
        /// Returns the list instance held in ViewState, so changes made to it or to its items are
        /// what CacheData stores back. With nothing cached, a new empty list is returned.
        /// </summary>
        public List<EducationHistoryListItem> GetCacheData()
        {
            if (this.ViewState["DataModel"] == null)
            {
                return new List<EducationHistoryListItem>();
            }
            return (List<EducationHistoryListItem>)this.ViewState["DataModel"];
        }

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Edit")
            {
                // The button sits directly in a grid cell, so its Parent is the cell and
                // Parent.Parent is the GridViewRow whose RowIndex becomes the edit row.
                this.ItemList.EditIndex = ((GridViewRow)((Button)e.CommandSource).Parent.Parent).RowIndex;
                this.BindCtrls();
            }
            else if (e.CommandName == "_Delete")
            {
                try
                {
                    List<EducationHistoryListItem> cacheData = this.GetCacheData();
                    // CommandArgument carries the entry's ID. An ID not found in the cached list
                    // does nothing, and any exception is caught without a message.
                    string id = e.CommandArgument.ToString();
                    EducationHistoryListItem item = (from x in cacheData
                                                     where x.ID == id
                                                     select x).FirstOrDefault<EducationHistoryListItem>();
                    if (item != null)
                    {
                        cacheData.Remove(item);
                        this.CacheData(cacheData);
                        this.SaveCacheData2DB();
                        this.ItemList.EditIndex = -1;
                        this.BindCtrls();
                        Js.JsWindows4Mobile(this, "已经删除");
                    }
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
                    List<EducationHistoryListItem> items = this.GetCacheData();
                    EducationHistoryListItem item2 = (from x in items
                                                      where x.ID == id
                                                      select x).FirstOrDefault<EducationHistoryListItem>();
                    if (item2 != null)
                    {
                        // Values are read from the edited row's template controls by ID and
                        // written into the cached item in place. The whole list is then cached and
                        // persisted.
                        GridViewRow row = (GridViewRow)((Button)e.CommandSource).Parent.Parent;
                        TextBox box = (TextBox)row.FindControl("t_from");
                        TextBox box2 = (TextBox)row.FindControl("t_to");
                        TextBox box3 = (TextBox)row.FindControl("t_school_name");
                        TextBox box4 = (TextBox)row.FindControl("t_Profession");
                        DropDownList list = (DropDownList)row.FindControl("ddl_edu");

                        item2.SchoolName = StrEncode.FormatStr(box3.Text.Trim());
                        item2.StartDate = StrEncode.FormatStr(box.Text.Trim());
                        item2.EndDate = StrEncode.FormatStr(box2.Text.Trim());
                        // A selected education value that is not an integer throws here; the catch
                        // below reports it, and nothing is written to storage.
                        item2.EducationType = Convert.ToInt32(list.SelectedItemValue);
                        item2.EducationTypeName = list.SelectItem.Text;
                        item2.Profession = StrEncode.FormatStr(box4.Text.Trim());
                        this.CacheData(items);
                        this.SaveCacheData2DB();
                        Js.JsWindows4Mobile(this, "已经保存");
                        this.ItemList.EditIndex = -1;
                        this.BindCtrls();
                    }
                    this.BindCtrls();
                }
                catch (Exception)
                {
                    Js.JsWindows4Mobile(this, "保存失败");
                }
            }
            else if (e.CommandName == "_Cancel")
            {
                this.ItemList.EditIndex = -1;
                this.BindCtrls();
            }
        }

        /// <summary>
        /// Serializes the whole cached list into one string and stores it through
        /// UpdateEducationHistory.
        /// </summary>
        private void SaveCacheData2DB()
        {
            EducationHistoryModel model = new EducationHistoryModel();
            model.Items = this.GetCacheData();
            Profile.UpdateEducationHistory(this.UserPname, model.GetStringData());
        }

        /// <summary>
        /// Only rows whose template contains l_EducationType get a filled ddl_edu, and the label's
        /// text holds the entry's stored type number. A positive number selects that type; zero or
        /// less selects a default item with an empty value.
        /// </summary>
        protected void ItemList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) && (e.Row.FindControl("l_EducationType") != null))
            {
                Label label = (Label)e.Row.FindControl("l_EducationType");
                DropDownList list = (DropDownList)e.Row.FindControl("ddl_edu");
                list.IntItems(DictionaryType.Ddlist_Education);
                if (Convert.ToInt32(label.Text) > 0)
                {
                    ListItem detail = new ListItem
                    {
                        Text = "",
                        Value = label.Text
                    };
                    list.SelectItem = detail;
                }
                else
                {
                    ListItem detail2 = new ListItem
                    {
                        Text = "本科",
                        Value = ""
                    };
                    list.SelectItem = detail2;
                }
            }
        }

        /// <summary>
        /// Binds only on the first request; later binding is driven by btn_add and the row
        /// commands.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.Page.IsPostBack)
            {
                this.BindCtrls();
            }
        }

        /// <summary>
        /// Returns an empty string when the host has not set it.
        /// </summary>
        public string UserPname
        {
            get
            {
                if (this.ViewState["UserPname"] == null)
                {
                    return "";
                }
                return this.ViewState["UserPname"].ToString();
            }
            set
            {
                this.ViewState["UserPname"] = value;
            }
        }
    }
}
