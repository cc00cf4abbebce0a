/*
 * Shows, adds, edits and deletes a user's education history on a mobile page, using a GridView
 * with inline editing. BindCtrls reads the stored string for UserPname through the business layer,
 * parses it into a list of items, and keeps that list in ViewState as the working copy. The row
 * commands and the add button change that copy. Delete and save write the whole list back through
 * SaveCacheData2DB and then rebind. UserPname has to be set before the first Page_Load, because
 * the first binding happens there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using BrivaNor.Model.Person.Resume.Model;

namespace BrivaNor.M.Person.Profile
{
    public class UC_EducationHistory : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Panel Panel_data;
        protected System.Web.UI.WebControls.GridView ItemList;
        protected System.Web.UI.WebControls.Panel Panel_nodata;
        protected System.Web.UI.WebControls.Button btn_add;
        protected System.Web.UI.WebControls.HyperLink btn_next_step;

        /// <summary>
        /// 用户的个人编号或者说用户名
        /// </summary>
        public string UserPname
        {
            get
            {
                // When the value was never set, an empty string is returned instead of null, so
                // lookups by user name always receive a string.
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

        protected void Page_Load(object sender, System.EventArgs e)
        {

            // Data is loaded only on the first request. On a postback the grid rebuilds from
            // ViewState, and each command handler rebinds on its own.
            if (!Page.IsPostBack)
            {
                BindCtrls();

            }
        }
        /// <summary>
        /// Each call reloads from storage and replaces the ViewState copy, so any change that only
        /// exists in the cache is dropped.
        /// </summary>
        void BindCtrls()
        {
            ///初始化为空
            List<EducationHistoryListItem> dl = new List<EducationHistoryListItem>();
            //读取数据
            string strXml = BLL.Person.Profile.GetEducationHistory(this.UserPname);
            //不为空则说明已经加载了详细信息
            if (!string.IsNullOrEmpty(strXml))
            {
                EducationHistoryModel dm = new EducationHistoryModel();
                dm.FillDataByString(strXml);
                // The cache is refreshed on every bind, so with empty data it becomes an empty list.
                dl = dm.Items;
            }
            //缓存数据
            CacheData(dl);
            //如果为空则隐藏信息
            if (dl.Count == 0)
            {
                // With no rows the next-step link is hidden without asking whether the step is
                // complete.
                btn_next_step.Visible = false;
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
 
                    //检查第四步是否完成
                    string backUrl = "";
                    string title = "";
                    // The check fills backUrl and title by reference. When the step is reported
                    // incomplete, title is used as the link path, with "~" in front so it resolves
                    // from the application root: a title of "/m/a.aspx" becomes "~/m/a.aspx".
                    if (!BLL.Person.Profile.CheckPersonDetailsStep4Mobile(this.UserPname, ref backUrl, ref title))
                    {
                        btn_next_step.NavigateUrl = "~" + title;
                        btn_next_step.Visible = true;
                    }
                    else
                    {
                        btn_next_step.Visible = false;
                    }
                

            }
            //绑定数据
            this.ItemList.DataSource = dl;
            // ItemList.EditIndex, set by the caller before this bind, decides which row uses the
            // edit template; -1 means none does.
            this.ItemList.DataBind();

        }
        /// <summary>
        /// 处理用户的删除和编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ItemList_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            //如果点编辑
            if (e.CommandName == "_Edit")
            {

                // The row is reached as the button's parent's parent, so the button has to sit
                // directly in a cell of the row.
                ItemList.EditIndex = ((System.Web.UI.WebControls.GridViewRow)((System.Web.UI.WebControls.Button)e.CommandSource).Parent.Parent).RowIndex;

                BindCtrls();

            }

            else if (e.CommandName == "_Delete")
            {
                try
                {
                    // The item is found by ID in the cached list, not by row position.
                    List<EducationHistoryListItem> cacheData = GetCacheData();
                    string id = e.CommandArgument.ToString();
                    EducationHistoryListItem EducationHistoryItem = cacheData.Where(x => x.ID == id).FirstOrDefault();
                    // When no item has that ID, nothing changes and no message is shown.
                    if (EducationHistoryItem != null)
                    {
                        cacheData.Remove(EducationHistoryItem);
                        CacheData(cacheData);
                        // The whole remaining list is serialized and stored, replacing the user's
                        // previous history.
                        SaveCacheData2DB();
                        // The edit index is reset before rebinding so that no row stays in edit
                        // mode.
                        ItemList.EditIndex = -1;
                        BindCtrls();
                        BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "已经删除");
                    }
                }
                catch (Exception)
                {

                }
            }
            //如果点保存
            else if (e.CommandName == "_Save")
            {
                try
                {
                    string id = e.CommandArgument.ToString();
                    List<EducationHistoryListItem> cacheData = GetCacheData();
                    EducationHistoryListItem EducationHistoryItem = cacheData.Where(x => x.ID == id).FirstOrDefault();
                    if (EducationHistoryItem != null)
                    {
                        // The row, the text boxes and the dropdown are found the same way as in
                        // the edit branch, by control ID inside that row.
                        System.Web.UI.WebControls.GridViewRow gr = (System.Web.UI.WebControls.GridViewRow)((System.Web.UI.WebControls.Button)e.CommandSource).Parent.Parent;

                        System.Web.UI.WebControls.TextBox t_from = (System.Web.UI.WebControls.TextBox)gr.FindControl("t_from");
                        System.Web.UI.WebControls.TextBox t_to = (System.Web.UI.WebControls.TextBox)gr.FindControl("t_to");
                        System.Web.UI.WebControls.TextBox t_school_name = (System.Web.UI.WebControls.TextBox)gr.FindControl("t_school_name");
                        System.Web.UI.WebControls.TextBox t_Profession = (System.Web.UI.WebControls.TextBox)gr.FindControl("t_Profession");

                        BrivaNor.M.UC.Ctrls.DropDownList ddl_edu = (BrivaNor.M.UC.Ctrls.DropDownList)gr.FindControl("ddl_edu");

                        // Each text value is trimmed and passed through FormatStr before it is
                        // stored on the item.
                        EducationHistoryItem.SchoolName = BLL.CommonFunction.Str.StrEncode.FormatStr(t_school_name.Text.Trim());
                        EducationHistoryItem.StartDate = BLL.CommonFunction.Str.StrEncode.FormatStr(t_from.Text.Trim());
                        EducationHistoryItem.EndDate = BLL.CommonFunction.Str.StrEncode.FormatStr(t_to.Text.Trim());
                        // The selected value goes through Convert.ToInt32. An empty value throws
                        // FormatException, which ends in the failure message below.
                        EducationHistoryItem.EducationType = Convert.ToInt32(ddl_edu.SelectedItemValue);
                        EducationHistoryItem.EducationTypeName=ddl_edu.SelectItem.Text;
                        EducationHistoryItem.Profession = BLL.CommonFunction.Str.StrEncode.FormatStr(t_Profession.Text.Trim());

                        // The changed list is stored in ViewState again before it is persisted, so
                        // the cache and storage hold the same data.
                        CacheData(cacheData);
                        SaveCacheData2DB();
                        BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "已经保存");
                        ItemList.EditIndex = -1;
                        BindCtrls();

                    }

                    BindCtrls();
                }
                catch (Exception)
                {
                    // Any exception thrown during lookup, conversion or persisting is reduced to
                    // this one failure message.
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "保存失败");
                }
            }
            else if (e.CommandName == "_Cancel")
            {
                ItemList.EditIndex = -1;
                // Because BindCtrls reloads from storage, cancelling also removes a blank row that
                // was added but never saved.
                BindCtrls();
            }
        }
        /// <summary>
        /// 缓存数据
        /// </summary>
        /// <param name="data"></param>
        void CacheData(List<EducationHistoryListItem> data)
        {
            // The list travels with the page in ViewState, so its items have to be serializable.
            ViewState["DataModel"] = data;

        }
        /// <summary>
        /// 获取缓存里面的数据
        /// </summary>
        /// <returns></returns>
        public List<EducationHistoryListItem> GetCacheData()
        {
            if (ViewState["DataModel"] == null)
            {
                // The fresh empty list is not stored; it only reaches ViewState when CacheData is
                // called.
                return new List<EducationHistoryListItem>();
            }
            else
            {
                return (List<EducationHistoryListItem>)ViewState["DataModel"];
            }
        }

        void SaveCacheData2DB()
        {
            // Storage is replaced with the entire cached list, serialized by GetStringData, not
            // just the changed item.
            EducationHistoryModel model = new EducationHistoryModel();
            model.Items = GetCacheData();
            BLL.Person.Profile.UpdateEducationHistory(this.UserPname, model.GetStringData());

        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_add_Click(object sender, System.EventArgs e)
        {
            List<EducationHistoryListItem> dl = GetCacheData();
            // The blank item is added only to the cache and is not persisted until it is saved.
            // BindCtrls is not called here because it would reload from storage and drop the new
            // item.
            dl.Add(new EducationHistoryListItem());
            CacheData(dl);
            ItemList.DataSource = dl;
            // The new row is the last one, so it opens in edit mode: with two existing items the
            // count becomes 3 and EditIndex becomes 2.
            ItemList.EditIndex = dl.Count() - 1;
            ItemList.DataBind();
            // The panels are switched here directly; the next-step link keeps whatever state it
            // had.
            Panel_data.Visible = true;
            Panel_nodata.Visible = false;

        }
        protected void ItemList_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                // Only rows whose template contains the l_EducationType label get their dropdown
                // filled and preselected.
                if (e.Row.FindControl("l_EducationType") != null)
                {
                    System.Web.UI.WebControls.Label l_d = (System.Web.UI.WebControls.Label)e.Row.FindControl("l_EducationType");

                    BrivaNor.M.UC.Ctrls.DropDownList DDL_EducationType = (BrivaNor.M.UC.Ctrls.DropDownList)e.Row.FindControl("ddl_edu");

                    // The dropdown items are loaded from the education-type dictionary before a
                    // selection is made.
                    DDL_EducationType.IntItems(Model.Dictionary.Enums.DictionaryType.educationtypeid);
                    // The label text is converted to an integer, and a positive number counts as a
                    // stored type. Zero or a negative number falls back to the default selection.
                    if (Convert.ToInt32(l_d.Text) > 0)
                    {
                        // The selection is made by value alone, with empty text.
                        DDL_EducationType.SelectItem = new ListItem() { Text = "", Value = l_d.Text};
                    }
                    else
                    {
                        // The default selection shows "本科" and has an empty value.
                        DDL_EducationType.SelectItem = new ListItem() { Text = "本科", Value = "" };
                    }

                }
            }
        }


    }
}
