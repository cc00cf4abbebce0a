/*
 * Editable grid of one person's education records. The whole list is read as one string from the
 * profile layer, parsed by EducationHistoryModel, bound to the grid and kept in view state. The
 * edit, save, delete, cancel and add commands work on that view-state copy. Save and delete write
 * the full list back as one string, and the grid is then reloaded from storage. The host page's
 * Load runs before this control's Load, so the username it sets on the first load is already in
 * place when BindCtrls reads it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.Person.Profile
{
    public partial class UC_EducationHistory : System.Web.UI.UserControl
    {

        #region property

        /// <summary>
        /// Username whose education history is read and saved. It is kept in view state so it
        /// survives postbacks, and it reads as an empty string until it is set.
        /// </summary>
        public string CompanyPName
        {
            get
            {
                if (this.ViewState["CompanyPName"] == null)
                {
                    return "";
                }
                else
                {
                    return this.ViewState["CompanyPName"].ToString();
                }
            }
            set
            {
                this.ViewState["CompanyPName"] = value;
            }
        }
        #endregion

        #region event
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindCtrls();
                
            }
        }
        void BindCtrls()
        {
            List<EducationHistoryListItem> items = new List<EducationHistoryListItem>();

            // The whole history comes back as one string; a null or empty result leaves the list
            // empty.
            var data = BrivaNor.BLL.Person.Profile.GetEducationHistory(CompanyPName);

      
            if (!string.IsNullOrEmpty(data))
            {
                EducationHistoryModel m = new EducationHistoryModel();
                m.FillDataByString(data);
                items = m.Items;
                // Only a non-empty result refreshes the view-state copy, so when nothing is stored
                // the existing copy is left unchanged.
                CacheData(items);
            }

            if (items.Count == 0)//没有数据啊
            {
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
            }
            else//有数据，开始绑定吧
            {
                this.Panel_data.Visible = true;
                this.Panel_nodata.Visible = false;
            }

            // The grid is bound in both branches, so an empty list also clears any rows left from
            // an earlier bind.
            ItemList.DataSource = items;
            ItemList.DataBind();
        }

        protected void ItemList_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            //编辑
            if (e.CommandName == "_Edit")
            {
                // The command button sits in a cell whose parent is the grid row, so two Parent
                // hops reach the row. Its index becomes the edit index, and the rebind then draws
                // that row with its edit template.
                this.ItemList.EditIndex = ((GridViewRow)((LinkButton)e.CommandSource).Parent.Parent).RowIndex;
                BindCtrls();
            }
            //删除
            else if (e.CommandName == "_Delete")
            {
                try
                {
                    // Records are matched by their ID string in the view-state copy. An ID that
                    // matches nothing changes nothing and shows no message.
                    var items = GetCacheData();

                    string id = e.CommandArgument.ToString();

                    var ent = items.Where(x => x.ID == id).FirstOrDefault();
                    if (ent != null)
                    {
                        items.Remove(ent);
                        CacheData(items);
                        // The cache is updated first because SaveCacheData2DB reads the list back
                        // from view state instead of taking it as an argument.
                        SaveCacheData2DB();
                        this.ItemList.EditIndex = -1;
                        BindCtrls();

                        Js.JsWindows("已经删除");
                    }

                }
                catch (Exception ex)
                {
                    // Any exception, from the lookup or from storage, ends here with a failure
                    // popup and no rebind.
                    Js.JsWindows("删除失败");
                }
            }
            //保存
            else if (e.CommandName == "_Save")
            {
                try
                {
                    string id = e.CommandArgument.ToString();
                    var items = GetCacheData();

                    var ent = items.Where(x => x.ID == id).FirstOrDefault();
                    if (ent != null)
                    {
                        // Same two Parent hops as the edit command; the edit-template controls are
                        // then found by their IDs within that row.
                        GridViewRow row = (GridViewRow)((LinkButton)e.CommandSource).Parent.Parent;
                        TextBox t_from = (TextBox)row.FindControl("t_from");
                        TextBox t_to = (TextBox)row.FindControl("t_to");
                        TextBox t_school_name = (TextBox)row.FindControl("t_school_name");
                        TextBox t_Profession = (TextBox)row.FindControl("t_Profession");

                        BrivaNor.UC.Ctrls.DropDownList ddl_edu = (BrivaNor.UC.Ctrls.DropDownList)row.FindControl("ddl_edu");
                     

                        // Each edited text is trimmed and passed through StrEncode.FormatStr
                        // before it is stored on the record.
                        ent.SchoolName = StrEncode.FormatStr(t_school_name.Text.Trim());
                        ent.StartDate = StrEncode.FormatStr(t_from.Text.Trim());
                        ent.EndDate = StrEncode.FormatStr(t_to.Text.Trim());

                        // A dropdown value that is not an integer makes Convert.ToInt32 throw. The
                        // save then falls into the catch, and nothing is written.
                        ent.EducationType = Convert.ToInt32(ddl_edu.SelectedItemValue);
                        ent.EducationTypeName = ddl_edu.SelectItem.Text;

                        ent.Profession = StrEncode.FormatStr(t_Profession.Text.Trim());

                        CacheData(items);
                        SaveCacheData2DB();
                        Js.JsWindows("已经保存");
                        // Leaving edit mode before the rebind makes the saved row appear as read
                        // back from storage.
                        this.ItemList.EditIndex = -1;
                        BindCtrls();
                    }

                    // Runs whether or not the ID matched, so the grid is redrawn from storage in
                    // either case.
                    BindCtrls();
                }
                catch (Exception ex)
                {
                    Js.JsWindows("保存失败");
                }
            }
            //关闭编辑
            else if (e.CommandName == "_Cancel")
            {
                this.ItemList.EditIndex = -1;
                BindCtrls();
            }
        }

        /// <summary>
        /// Stores the list object itself in view state, so its item type has to be serializable for
        /// the postback round trip.
        /// </summary>
        void CacheData(List<EducationHistoryListItem> data)
       {
            this.ViewState["DataModel"] = data;
        }
        /// <summary>
        /// Returns the view-state list, or a fresh empty list when nothing has been cached yet.
        /// Callers change the returned list and pass it back through CacheData.
        /// </summary>
        public List<EducationHistoryListItem> GetCacheData()
        {
            if (this.ViewState["DataModel"] == null)
            {
                return new List<EducationHistoryListItem>();
            }
            else
            {
                return (List<EducationHistoryListItem>)this.ViewState["DataModel"];
            }
        }
        /// <summary>
        /// 保存更新到数据库
        /// </summary>
        private void SaveCacheData2DB()
        {
            // Wraps the cached list in EducationHistoryModel to turn it into the single string
            // that UpdateEducationHistory stores for CompanyPName. That string replaces the whole
            // history.
            EducationHistoryModel m = new EducationHistoryModel();
            m.Items = GetCacheData();
            BrivaNor.BLL.Person.Profile.UpdateEducationHistory(CompanyPName, m.GetStringData());
        }
        protected void btn_add_Click(object sender, EventArgs e)
        {

            // The blank record is added only to the view-state copy and bound from there, not from
            // storage, so nothing is written until that row is saved.
            List<EducationHistoryListItem> items = GetCacheData();
            items.Add(new EducationHistoryListItem());
            CacheData(items);
            ItemList.DataSource = items;

            // The new record is last in the list. With three existing records, for example, it
            // sits at index 3 and opens in edit mode.
            ItemList.EditIndex = items.Count() - 1;

            ItemList.DataBind();

             
            // The data panel is shown even when the list was empty before, because the new row is
            // now in it.
            this.Panel_data.Visible = true;
            this.Panel_nodata.Visible = false;
        }
        #endregion

        protected void ItemList_DataBinding(object sender, EventArgs e)
        {

        }

        protected void ItemList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows whose template contains l_EducationType get the dropdown set up;
            // header and footer rows are skipped.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                if (e.Row.FindControl("l_EducationType") != null)
                {
                    Label l_EducationType = (Label)e.Row.FindControl("l_EducationType");
                    BrivaNor.UC.Ctrls.DropDownList ddl_edu = (BrivaNor.UC.Ctrls.DropDownList)e.Row.FindControl("ddl_edu");
                    // The dropdown is filled from the Education dictionary before any selection is
                    // made.
                    ddl_edu.IntItems(Model.Dictionary.Enums.DictionaryType.Education);

                    // The label holds the stored education type, and text that is not an integer
                    // throws here. A value above zero is passed on as the selected value. Zero or
                    // below gets an item with the text 本科 and an empty value.
                    if (Convert.ToInt32(l_EducationType.Text) > 0)
                    {
                        ddl_edu.SelectItem = new System.Web.UI.WebControls.ListItem() { Text = "", Value = l_EducationType.Text };
                    }
                    else
                    {
                        ddl_edu.SelectItem = new System.Web.UI.WebControls.ListItem() { Text = "本科", Value = "" };
                    }

                }
            }
        }
    }
}
