/*
 * Lets an admin edit the list of Weixin links in a grid. The list is loaded with Links.Get on
 * first view and held in ViewState through the data property. Each button first rebuilds the list
 * from the grid's text boxes, so unsaved edits in other rows survive. It then persists the list
 * with Links.Save and rebinds the grid from a fresh Links.Get.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;
using BrivaNor.Model.Weixin;
using BrivaNor.BLL.WeiXin;

namespace BrivaNor.Admin.Settings
{
    public partial class WeixinLinks : Class1
    {
        string c_sql;
        string c_sql2;
        string Pruview;

        /// <summary>
        /// The list is backed by ViewState, so Weixin_Link_Item must be serializable. When nothing
        /// is stored, a new empty list is returned but not stored.
        /// </summary>
        private List<Weixin_Link_Item> data
        {
            get
            {
                if (ViewState["dt_data"] == null)
                {
                    return new List<Weixin_Link_Item>();
                }
                else
                {
                    return (List<Weixin_Link_Item>)ViewState["dt_data"];
                }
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


        void BindCtrl()
        {
            data = Links.Get();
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

        /// <summary>
        /// Builds one item per grid row, in grid order, from the ID label and the code, URL and
        /// name boxes, trimming each value.
        /// </summary>
        List<Weixin_Link_Item> GetCurrentTable()
        {
            List<Weixin_Link_Item> list = new List<Weixin_Link_Item>();

            for (int i = 0; i < ItemList.Rows.Count; i++)
            {
                GridViewRow row = ItemList.Rows[i];
                list.Add(new Weixin_Link_Item()
                {
                    ID = ((Label)row.FindControl("l_ID")).Text.Trim(),
                    Code = ((TextBox)row.FindControl("TextBox_Code")).Text.Trim(),
                    Url = ((TextBox)row.FindControl("TextBox_URL")).Text.Trim(),
                    Name = ((TextBox)row.FindControl("TextBox_Name")).Text.Trim()
                });
            }
            return list;
        }

        /// <summary>
        /// Updates the ViewState copy and persists the same list, so both match until BindCtrl
        /// reloads.
        /// </summary>
        void SaveTable(List<Weixin_Link_Item> dt)
        {
            data = dt;
            Links.Save(dt);
        }


        protected void Button_Add_Click(object sender, EventArgs e)
        {
            var dt = GetCurrentTable();

            // A blank item is appended and saved at once, so an empty entry is stored before the
            // admin fills it in.
            dt.Add(new Weixin_Link_Item());
            SaveTable(dt);
            BindCtrl();

        }

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string Index = e.CommandArgument.ToString();
            string CommName = e.CommandName.ToString();
            switch (CommName)
            {
                case "_Delete":
                    List<Weixin_Link_Item> dt = GetCurrentTable();

                    // Matches on the ID text from CommandArgument and removes only the first item
                    // with that ID. An unmatched ID still saves the current edits.
                    Weixin_Link_Item model = dt.Where(x => x.ID == Index).FirstOrDefault();
                    if (model != null)
                        dt.Remove(model);

                    SaveTable(dt);
                    BindCtrl();
                    break;
                default:
                    break;
            }
        }
    }


}
