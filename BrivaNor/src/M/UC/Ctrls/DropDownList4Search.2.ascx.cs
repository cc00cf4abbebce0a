/*
 * Search-form version of the mobile select control. The IntItems overloads fill Items and call
 * BindData, and hd_Value and hd_Text hold the choice behind SelectItem. There is no required
 * validator and no separate text control here. BindData writes a label with ItemName, a span with
 * the shown text, maxselect and title, and the JSON data textarea into l_out_html. Setting
 * SelectItem only updates the hidden boxes, so the shown text changes only when BindData runs
 * again.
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
    public partial class DropDownList4Search : System.Web.UI.UserControl
    {
        public bool AddBlankItem { get; set; }

        public string DefaultText { get; set; }
        public string ItemName { get; set; }
        public string Title { get; set; }
        public int MaxSelectedItemsNum { get; set; }

        /// <summary>
        /// Each read returns a new ListItem built from the hidden boxes.
        /// </summary>
        public ListItem SelectItem
        {
            get
            {
                ListItem model = new ListItem();
                model.Value = hd_Value.Text;
                model.Text = hd_Text.Text;
                return model;
            }
            set
            {
                // Value and Text of the incoming item must be non-null because both are trimmed.
                hd_Value.Text = value.Value.Trim();
                hd_Text.Text = value.Text.Trim();

                // A value without text is matched against Items to recover the name, and a text
                // without value recovers the value. For example, Value "3" finds {Name "Red",
                // Value "3"} and sets hd_Text to "Red". A null Items throws inside the try and
                // leaves the missing half empty.
                if (string.IsNullOrEmpty(value.Text) && !string.IsNullOrEmpty(value.Value))
                {
                    #region 根据值 取 文字
                    //不对文字赋值   首先根据Value反馈赋值到Text
                    try
                    {
                        var model = (from x in Items where x.Value.Trim() == value.Value.Trim() select x).FirstOrDefault();
                        if (model != null)
                        {
                            hd_Text.Text = model.Name.Replace("　", "").Trim();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    #endregion
                }
                else if (!string.IsNullOrEmpty(value.Text) && string.IsNullOrEmpty(value.Value))
                {
                    #region 根据文字取值
                    //不对值赋值   首先根据文字反馈赋值到Value
                    try
                    {
                        // Names are compared after trimming. If two entries share a name, the
                        // first one's value wins.
                        var model = (from x in Items where x.Name.Trim() == value.Text.Trim() select x).FirstOrDefault();
                        if (model != null)
                        {
                            hd_Value.Text = model.Value.Replace("　", "").Trim();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    #endregion
                }
            }
        }
        public string SelectedItemValue
        {
            get
            {
                return SelectItem.Value;
            }
        }
        /// <summary>
        /// Accepts only a value that parses to an int greater than zero. Empty, zero, negative,
        /// non-numeric or overflowing values all give false.
        /// </summary>
        public bool CheckInput
        {
            get
            {
                string v = SelectedItemValue.ToString();
                if (!string.IsNullOrEmpty(v))
                {
                    try
                    {
                        int p_id = Convert.ToInt32(v);
                        if (p_id > 0)
                            return true;
                        else
                            return false;
                    }
                    catch (Exception)
                    {

                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Set only by IntItems. As a plain property it does not survive a postback.
        /// </summary>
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
            // Each overload replaces Items and renders immediately, so AddBlankItem, DefaultText,
            // ItemName, Title and MaxSelectedItemsNum must be set first.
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
            // Every entry from a ListItem list gets PID "0".
            Items = (from x in items select new DicItem() { Name = x.Text.Replace("　", ""), Value = x.Value, PID = "0" }).ToList();
            BindData();
        }

        /// <summary>
        /// 按照最后的数据处理
        /// </summary>
        private void BindData()
        {
            // The blank entry with value "" is placed at the front of Items, so it appears first
            // in the client data.
            if (AddBlankItem)
            {
                List<DicItem> list = new List<DicItem>();
                list.Add(new DicItem() { Name = DefaultText, Value = "", PID = "0" });
                list.AddRange(Items);
                Items = list;
            }


            string showText = "";
            // With no chosen text the span shows DefaultText as given; a chosen text is
            // HTML-encoded first.
            string v = SelectItem.Text;
            if (v.Trim() == "")
            {
                showText = DefaultText;
            }
            else
            {
                showText = HttpUtility.HtmlEncode(v);
            }
            string itemsJson = Newtonsoft.Json.JsonConvert.SerializeObject(Items);

            // The assignment replaces earlier output, and the textarea is then appended, so each
            // BindData leaves one span and one textarea. A MaxSelectedItemsNum of 0 renders as
            // maxselect="1".
            l_out_html.Text = "<label>" + ItemName + "</label>"
                + "<span class=\"value ctrl-ddl-selected\" maxselect=\"" + (MaxSelectedItemsNum <= 0 ? 1 : MaxSelectedItemsNum) + "\" title=\"" + Title + "\">" + showText + "</span>";
            l_out_html.Text += "<textarea class=\"ctrl-data\">" + itemsJson + "</textarea>";
        }
    }
}
