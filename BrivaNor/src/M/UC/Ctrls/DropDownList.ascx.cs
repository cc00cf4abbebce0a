/*
 * Server side of a mobile selector control. The host page sets the display properties and then
 * calls one of the IntItems overloads, which stores the options as DicItem entries and renders
 * them at once. Rendering puts the options as JSON in a ctrl-data textarea and puts the shown text
 * on t_Ctrl, with maxselect, title and placeholder attributes. The chosen value and text live in
 * the hd_Value and hd_Text textboxes. SelectItem fills in whichever half is missing from the
 * options, and CheckInput accepts only a positive integer value.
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
    public class DropDownList : System.Web.UI.UserControl
    {
        protected Label l_require;
        protected RequiredFieldValidator require_message;
        protected Label t_Ctrl;
        protected Label l_out_html;
        protected TextBox hd_Value;
        protected TextBox hd_Text;

        /// <summary>
        /// 是否添加空白项
        /// </summary>
        public bool AddBlankItem { get; set; }
        /// <summary>
        /// 是否必填
        /// </summary>
        public bool Requried { get; set; }
        /// <summary>
        /// 必填信息
        /// </summary>
        public string RequriedMessage { get; set; }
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
                // A new ListItem is built from the two textboxes on each read, so it reflects
                // whatever they currently hold, posted values included.
                return new ListItem { Value = hd_Value.Text, Text = hd_Text.Text };
            }
            set
            {
                // Both halves are stored trimmed before any lookup. When both or neither are
                // given, no lookup happens.
                hd_Value.Text = value.Value.Trim();
                hd_Text.Text = value.Text.Trim();

                // With only a value given, the text comes from the first option whose trimmed
                // Value matches, with full-width spaces removed. For example, value "3" against an
                // option {Name "A", Value "3"} sets the text to "A". If IntItems has not run,
                // Items is null, Where throws, and the catch leaves the text empty.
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
                    // With only a text given, the value comes from the first option whose trimmed
                    // Name matches. No match, or no options yet, leaves the value empty.
                    try
                    {
                        var x = Items.Where(item => item.Name.Trim() == value.Text.Trim()).FirstOrDefault();
                        if (x != null)
                        {
                            hd_Value.Text = x.Value.Replace("　", "").Trim();
                        }
                    }
                    catch (Exception ex) { }
                }
                // This updates the visible label, so a selection set after IntItems is shown. An
                // empty text leaves whatever BindData wrote.
                if (hd_Text.Text != "")
                {
                    t_Ctrl.Text = hd_Text.Text;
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
                // This is true only for a value that converts to an Int32 above zero. "12" passes.
                // "", "0", "-4", "abc" and the out-of-range "99999999999" all give false, the last
                // two through the caught conversion exception.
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
        /// Holds the current options. It is null until an IntItems overload runs, and it is
        /// replaced by a new list when a blank item is prepended.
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
            // unchanged. Like every overload, this renders immediately, so the display and
            // required settings must already be set.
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
            // so the caller's list itself is not changed.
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
            // In required mode the marker and validator are shown. Without RequriedMessage, the
            // error text is the fixed prefix followed by ItemName.
            if (Requried)
            {
                l_require.Visible = true;
                require_message.Visible = true;
                if (!string.IsNullOrEmpty(RequriedMessage))
                {
                    require_message.ErrorMessage = RequriedMessage;
                }
                else
                {
                    require_message.ErrorMessage = "请填写" + ItemName;
                }
            }
            else
            {
                l_require.Visible = false;
                require_message.Visible = false;
            }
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
            // A selection already stored, for example through SelectItem before IntItems, is shown
            // HTML-encoded. Otherwise DefaultText is shown as given.
            if (thisText.Trim() == "")
            {
                sText = DefaultText;
            }
            else
            { sText = HttpUtility.HtmlEncode(thisText); }

            var jsonitems = Newtonsoft.Json.JsonConvert.SerializeObject(Items);

            // maxselect is at least 1: a MaxSelectedItemsNum of 0 or less gives "1", and 3 gives
            // "3". Title must be non-null here, because ToString is called on it.
            t_Ctrl.Attributes.Add("maxselect", (MaxSelectedItemsNum > 0 ? MaxSelectedItemsNum : 1).ToString());
            t_Ctrl.Attributes.Add("title", Title.ToString());
            t_Ctrl.Attributes.Add("placeholder", Title.ToString());

            t_Ctrl.Text = sText;

            // The += appends, so each further IntItems call adds another data textarea after the
            // earlier ones.
            l_out_html.Text += "<textarea class=\"ctrl-data\">" + jsonitems + "</textarea>";
        }
    }
}
