/*
 * Renders the trigger for a client-side pop-up picker. An IntItems overload fills Items from a
 * dictionary type, an enum or a list, and BindData writes ItemName, an icon element with class
 * IconName and the items as JSON into l_out_html. The label also carries TargetCtrlName and Title
 * as target and title attributes. No selection is stored here, so the output depends only on the
 * properties set before IntItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Dictionary.Model;

namespace BrivaNor.M.UC.Ctrls
{
    public partial class JsPopSelecter : System.Web.UI.UserControl
    {
        public string ItemName { get; set; }
        public string Title { get; set; }
        public string IconName { get; set; }
        public string TargetCtrlName { get; set; }
        private List<DicItem> Items { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {

            }
        }

        /// <summary>
        /// 初始化数据到数据字典
        /// </summary>
        /// <param name="DicType"></param>
        public void IntItems(DictionaryType DicType)
        {
            // Full-width spaces are removed from dictionary names, and each entry's PID is kept.
            var data = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(DicType);
            Items = (from x in data select new DicItem() { Name = x.Name.Replace("　", ""), Value = x.Value, PID = x.PID }).ToList();
            BindData();
        }

        /// <summary>
        /// 初始化数据到数据字典
        /// </summary>
        /// <param name="EnumType"></param>
        public void IntItems(Type EnumType)
        {
            // Enum entries come from EnumHelper.Enum2DicItem, and BindData renders them at once.
            Items = BrivaNor.BLL.CommonFunction.Data.EnumHelper.Enum2DicItem(EnumType, true);
            BindData();
        }


        /// <summary>
        /// 初始化数据到数据字典
        /// </summary>
        /// <param name="items"></param>
        public void IntItems(List<DicItem> items)
        {
            Items = items;
            BindData();
        }

        /// <summary>
        /// 初始化数据到数据字典
        /// </summary>
        /// <param name="items"></param>
        public void IntItems(List<ListItem> items)
        {
            // Entries from a ListItem list all get PID "0".
            Items = (from x in items select new DicItem() { Name = x.Text.Replace("　", ""), Value = x.Value, PID = "0" }).ToList();
            BindData();
        }

        /// <summary>
        /// 按照最后的数据处理
        /// </summary>
        private void BindData()
        {
            // A null Items serializes as the JSON text null.
            string itemsJson = Newtonsoft.Json.JsonConvert.SerializeObject(Items);
            l_out_html.Attributes.Add("target", TargetCtrlName);
            l_out_html.Attributes.Add("title",Title);
            // The assignment replaces any earlier text, so a second IntItems call leaves only the
            // newest data.
            l_out_html.Text = ItemName + "<i class=\"" + IconName + "\"></i>" + "<textarea class=\"ctrl-data\">" + itemsJson + "</textarea>";
        }
    }
}
