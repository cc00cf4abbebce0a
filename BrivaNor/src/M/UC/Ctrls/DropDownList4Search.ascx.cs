/*
 * Search-form variant of the selector control. The host sets the properties and calls an IntItems
 * overload, which renders immediately into l_out_html. The output is a label with ItemName, a
 * ctrl-ddl-selected span holding the shown text with maxselect and title attributes, and the
 * options as JSON in a ctrl-data textarea. The chosen value and text live in the hd_Value and
 * hd_Text textboxes. There is no required-field handling, and setting SelectItem does not change
 * the span that was already written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Newtonsoft.Json;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Model.Dictionary.Model;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.Dictionary;
using System.Web.UI.WebControls;

namespace BrivaNor.M.UC.Ctrls
{
    public class DropDownList4Search : System.Web.UI.UserControl
    {
        protected Label l_out_html;
        protected TextBox hd_Value;
        protected TextBox hd_Text;

        /// <summary>
        /// 是否添加空白项
        /// </summary>
        public bool AddBlankItem { get; set; }
        /// <summary>
        /// 空白项文本
        /// </summary>
        public string DefaultText { get; set; }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 按钮上要显示的文本
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 最多一起可以选择项数量。
        /// </summary>
        public int MaxSelectedItemsNum { get; set; }
        /// <summary>
        /// 选择项
        /// </summary>
        public ListItem SelectItem
        {
            get
            {
                // A new ListItem is built from the two textboxes on each read, so posted values
                // show up here.
                return new ListItem { Value = hd_Value.Text, Text = hd_Text.Text };
            }
            set
            {
                // Both halves are stored trimmed. When both or neither are given, no lookup
                // happens, and the rendered span is never touched.
                hd_Value.Text = value.Value.Trim();
                hd_Text.Text = value.Text.Trim();

                // With only a value given, the text comes from the first option whose trimmed
                // Value matches, with full-width spaces removed. For example, value "3" with an
                // option {Name "A", Value "3"} sets the text to "A". If Items is still null, the
                // exception is caught and the text stays empty.
                if (string.IsNullOrEmpty(value.Text) && !string.IsNullOrEmpty(value.Value))
                {
                    try
                    {
                        var x = Items.Where(item => item.Value.Trim() == value.Value.Trim()).FirstOrDefault();
                        if (x != null)
                        {
                            hd_Text.Text = x.Name.Replace("　", "").Trim();
                        }
                    }
                    catch (Exception ex) { }
                }
                else if (!string.IsNullOrEmpty(value.Text) && string.IsNullOrEmpty(value.Value))
                {
                    try
                    {
                        // With only a text given, the value comes from the first option whose
                        // trimmed Name matches. No match or no options leaves it empty.
                        var x = Items.Where(item => item.Name.Trim() == value.Text.Trim()).FirstOrDefault();
                        if (x != null)
                        {
                            hd_Value.Text = x.Value.Replace("　", "").Trim();
                        }
                    }
                    catch (Exception ex) { }
                }
            }
        }

        /// <summary>
        /// 所选择项的数值
        /// </summary>
        public string SelectedItemValue
        {
            get { return SelectItem.Value; }
        }
        public bool CheckInput
        {
            get
            {
                // This is true only for a value that converts to an Int32 above zero. For example,
                // "5" passes, while "", "0", "-1", "x" and an out-of-range number give false.
                var itemvalue = SelectedItemValue;
                if (!string.IsNullOrEmpty(itemvalue))
                {
                    try
                    {
                        if (Convert.ToInt32(itemvalue) > 0)
                        {
                            return true;
                        }
                    }
                    catch (Exception ex) { }
                }
                return false;
            }

        }

        /// <summary>
        /// Options held by the control. It is null until an IntItems overload runs.
        /// </summary>
        List<DicItem> Items { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 使用数据库中的字典数据初始化控件
        /// </summary>
        /// <param name="DicType"></param>
        public void IntItems(DictionaryType DicType)
        {
            // Dictionary names lose their full-width spaces, while Value and PID are copied
            // unchanged. Rendering follows at once.
            var indusitems = DBDictionary.GetDicData(DicType);
            Items = (from x in indusitems
                     select new DicItem()
                     {
                         Name = x.Name.Replace("　", ""),
                         Value = x.Value,
                         PID = x.PID
                     }).ToList();
            BindData();
        }

        /// <summary>
        /// 使用枚举初始化
        /// </summary>
        /// <param name="EnumType"></param>
        public void IntItems(Type EnumType)
        {
            // Options come from EnumHelper for the given enum type and are rendered right away.
            Items = EnumHelper.Enum2DicItem(EnumType, true);
            BindData();
        }
        /// <summary>
        /// 使用List初始化
        /// </summary>
        /// <param name="items"></param>
        public void IntItems(List<DicItem> items)
        {
            // The caller's list is stored as it is. A blank item is added by building a new list,
            // so the caller's list is not changed.
            Items = items;
            BindData();
        }

        /// <summary>
        /// 使用ListItem初始化
        /// </summary>
        /// <param name="items"></param>
        public void IntItems(List<ListItem> items)
        {
            // ListItem text becomes Name without full-width spaces, and every entry gets PID "0".
            Items = (from x in items
                     select new DicItem()
                     {
                         Name = x.Text.Replace("　", ""),
                         Value = x.Value,
                         PID = "0"
                     }).ToList();
            BindData();
        }

        /// <summary>
        /// 绘制控件内容
        /// </summary>
        private void BindData()
        {
            if (AddBlankItem)
            {
                // The blank entry goes first with an empty Value, which CheckInput reports as no
                // valid selection.
                List<DicItem> items1 = new List<DicItem>();
                items1.Add(new DicItem { Name = DefaultText, Value = "", PID = "0" });
                items1.AddRange(Items);
                Items = items1;
            }

            string sText = "";
            var thisText = SelectItem.Text;
            // The shown text is the stored selection, HTML-encoded, or DefaultText when nothing is
            // stored. Set SelectItem before IntItems for a preset choice to appear.
            if (thisText.Trim() == "")
            {
                sText = DefaultText;
            }
            else
            { sText = HttpUtility.HtmlEncode(thisText); }

            var jsonitems = Newtonsoft.Json.JsonConvert.SerializeObject(Items);

            // The = replaces any earlier output. maxselect is MaxSelectedItemsNum when it is above
            // zero and 1 otherwise, so 0 gives 1 and 4 gives 4.
            l_out_html.Text = @"<label>" + ItemName + @"</label><span class=""value ctrl-ddl-selected"" maxselect=""" + (MaxSelectedItemsNum > 0 ? MaxSelectedItemsNum : 1) + @""" title=""" + Title + @""">" + sText + @"</span>";
            // The data textarea follows the span, so each call leaves exactly one textarea.
            l_out_html.Text += @"<textarea class=""ctrl-data"">" + jsonitems + @"</textarea>";
        }
    }
}
