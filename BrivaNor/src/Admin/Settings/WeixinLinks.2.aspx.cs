/*
 * Edits a list of link items (ID, code, URL, name) in an editable GridView. The list is loaded
 * through the links BLL on first request and kept in ViewState. Each button first rebuilds the
 * whole list from the grid's current text boxes. It then changes that list, saves it back through
 * the BLL and rebinds from a fresh load. As a result, unsaved edits in other rows are also saved
 * by Add and Delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Code;
using BrivaNor.Model.Weixin;

namespace BrivaNor.Admin.Settings
{
    public partial class WeixinLinks : AdminPage
    {
        private string c_sql;
        private string c_sql2;
        private string Pruview;

        /// <summary>
        /// Never returns null: when ViewState holds nothing, an empty list comes back. Anything
        /// stored here must be serializable for ViewState.
        /// </summary>
        private List<Weixin_Link_Item> data
        {
            get
            {
                if (ViewState["dt_data"] == null)
                {
                    return new List<Weixin_Link_Item>();
                }
                return (List<Weixin_Link_Item>)ViewState["dt_data"];
            }
            set { ViewState["dt_data"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            if (!IsPostBack)
            {
                BindCtrl();
            }
        }
        private void BindCtrl()
        {
            data = BrivaNor.BLL.WeiXin.Links.Get();
            ItemList.DataSource = data;
            ItemList.DataBind();
        }


        protected void Button_Save_Click(object sender, EventArgs e)
        {
            var dt = GetCurrentTable();
            SaveTable(dt);
            JsWindows("已经保存！");
            BindCtrl();
        }
        private List<Weixin_Link_Item> GetCurrentTable()
        {
            var items = new List<Weixin_Link_Item>();
            // Reads the posted values back out of each row's template controls. The grid must
            // therefore contain controls with exactly these IDs and types, or the casts fail.
            for (int i = 0; i < ItemList.Rows.Count; i++)
            {
                var row = ItemList.Rows[i];
                items.Add(new Weixin_Link_Item
                {
                    ID = ((Label)row.FindControl("l_ID")).Text.Trim(),
                    Code = ((TextBox)(row.FindControl("TextBox_Code"))).Text.Trim(),
                    Url = ((TextBox)(row.FindControl("TextBox_URL"))).Text.Trim(),
                    Name = ((TextBox)(row.FindControl("TextBox_Name"))).Text.Trim()
                });
            }
            return items;
        }
        private void SaveTable(List<Weixin_Link_Item> dt)
        {
            data = dt;
            BrivaNor.BLL.WeiXin.Links.Save(dt);
        }

        protected void Button_Add_Click(object sender, EventArgs e)
        {
            var dt = GetCurrentTable();
            // Appends an empty item and saves at once, so a blank row appears after the rebind.
            dt.Add(new Weixin_Link_Item { });
            SaveTable(dt);
            BindCtrl();
        }
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string Index = e.CommandArgument.ToString();
            string CommandName = e.CommandName.ToString();

            if (CommandName == "_Delete")
            {
                var dt = GetCurrentTable();
                // Matches on the ID label text, and only the first item with that ID is removed.
                // When nothing matches, the list is still saved unchanged.
                var row = dt.Where(x => x.ID == Index).FirstOrDefault();
                if (row != null)
                {
                    dt.Remove(row);
                }
                SaveTable(dt);
                BindCtrl();
            }
        }
    }
}
