/*
 * Fills list controls and builds checkbox HTML from dictionary data, fetched by type through
 * GetDicData, which delegates to the data layer. Each Fill method clears the control, optionally
 * adds a blank item with value "-1", adds one item per DicItem, and then selects by value, or by
 * text when no value is given. Selection failures are swallowed, so a bad value leaves the control
 * with its default selection. Text matching for drop-down lists first strips ideographic spaces
 * (U+3000) through GetDDLItemName. The file also builds the cache key for a dictionary type and
 * removes that entry from the HTTP cache.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Enums = BrivaNor.Model.Dictionary.Enums;
using BrivaNor.DAL.Dictionary;
using BrivaNor.Model.Dictionary.Model;
using System.Web;

namespace BrivaNor.BLL.Dictionary
{
    /// <summary>
    /// 全局数据库调用函数集合
    /// </summary>
    public class DBDictionary
    {
        /// <summary>
        /// 填充DropDownList
        /// </summary>
        /// <param name="Ctrl">要填充的控件</param>
        /// <param name="DicType">单数据来源</param>
        public static void FillDDLTreeData(DropDownList Ctrl, Enums.DictionaryType DicType)
        {
            // Fills with no blank item and no selection.
            FillDDLTreeData(Ctrl, DicType, null, null, null);
        }
        /// <summary>
        /// 填充DropDownList，并选中指定值
        /// </summary>
        /// <param name="Ctrl"></param>
        /// <param name="DicType"></param>
        /// <param name="BlankItemText">带入显示【请选择】</param>
        /// <param name="SelectedValue"></param>
        public static void FillDDLTreeData(DropDownList Ctrl, Enums.DictionaryType DicType, string BlankItemText, string SelectedValue)
        {
            FillDDLTreeData(Ctrl, DicType, BlankItemText, SelectedValue, null);
        }
        /// <summary>
        /// 填充DropDownList，并选中指定值
        /// </summary>
        /// <param name="Ctrl"></param>
        /// <param name="DicType"></param>
        /// <param name="BlankItemText">带入显示【请选择】</param>
        /// <param name="SelectedValue">要选中的value</param>
        /// <param name="SelectText">当selectedvalue为空时，会尝试要选中的text</param>
        public static void FillDDLTreeData(DropDownList Ctrl, Enums.DictionaryType DicType, string BlankItemText, string SelectedValue, string SelectText)
        {
            // Clearing first lets the method be called again on postback without duplicating
            // items.
            Ctrl.Items.Clear();
            if (!string.IsNullOrEmpty(BlankItemText))
            {
                Ctrl.Items.Add(new ListItem { Value = "-1", Text = BlankItemText });
            }
            foreach (var item in GetDicData(DicType))
            {
                Ctrl.Items.Add(new ListItem { Value = item.Value, Text = item.Name });
            }
            // A value takes precedence over text. If the value is not among the items, the
            // ListControl setter throws, and the exception is ignored.
            if (!string.IsNullOrEmpty(SelectedValue))
            {
                try
                {
                    Ctrl.SelectedValue = SelectedValue;
                }
                catch (Exception) {  }
            }
            else if (!string.IsNullOrEmpty(SelectText))
            {
                try
                {
                    foreach (ListItem item in Ctrl.Items)
                    {
                        if (GetDDLItemName(item.Text) == SelectText)
                        {
                            item.Selected = true;
                        }
                    }
                }
                catch (Exception) {  }
            }
        }
        /// <summary>
        /// 填充ChekBoxList
        /// </summary>
        /// <param name="Ctrl"></param>
        /// <param name="DicType"></param>
        /// <param name="BlankItemText"></param>
        /// <param name="SelectedValue"></param>
        /// <param name="SelectText"></param>
        public static void FillCheckBoxListData(CheckBoxList Ctrl, Enums.DictionaryType DicType, string BlankItemText, string SelectedValues, string SelectText)
        {
            Ctrl.Items.Clear();
            if (!string.IsNullOrEmpty(BlankItemText))
            {
                Ctrl.Items.Add(new ListItem { Value = "-1", Text = BlankItemText });
            }
            foreach (var item in GetDicData(DicType))
            {
                Ctrl.Items.Add(new ListItem { Value = item.Value, Text = item.Name });
            }
            if (!string.IsNullOrEmpty(SelectedValues))
            {
                try
                {
                    // The SelectedValue setter selects the single item whose value equals the
                    // whole string, so a list of values such as "1,2" selects nothing unless an
                    // item has exactly that value.
                    Ctrl.SelectedValue = SelectedValues;
                }
                catch (Exception) {  }
            }
            else if (!string.IsNullOrEmpty(SelectText))
            {
                try
                {
                    foreach (ListItem item in Ctrl.Items)
                    {
                        // Unlike the drop-down version, the text here is compared exactly, without
                        // stripping U+3000.
                        if (item.Text == SelectText)
                        {
                            item.Selected = true;
                        }
                    }
                }
                catch (Exception) {  }
            }
        }
        /// <summary>
        /// 填充RadioButtonList
        /// </summary>
        /// <param name="Ctrl"></param>
        /// <param name="DicType"></param>
        /// <param name="SelectedValue"></param>
        /// <param name="SelectText"></param>
        public static void FillRadioButtonListData(RadioButtonList Ctrl, Enums.DictionaryType DicType, string SelectedValues, string SelectText)
        {
            Ctrl.Items.Clear();
            foreach (var item in GetDicData(DicType))
            {
                Ctrl.Items.Add(new ListItem { Value = item.Value, Text = item.Name });
            }
            if (!string.IsNullOrEmpty(SelectedValues))
            {
                try
                {
                    Ctrl.SelectedValue = SelectedValues;
                }
                catch (Exception) {  }
            }
            else if (!string.IsNullOrEmpty(SelectText))
            {
                try
                {
                    foreach (ListItem item in Ctrl.Items)
                    {
                        if (item.Text == SelectText)
                        {
                            item.Selected = true;
                        }
                    }
                }
                catch (Exception) {  }
            }
            // Guarantees a selection whenever the list has items, so the first option is checked
            // by default.
            if (Ctrl.SelectedIndex == -1 && Ctrl.Items.Count > 0)
            {
                Ctrl.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 返回RadioButtonList的code
        /// </summary>
        /// <param name="CheckBoxID"></param>
        /// <param name="DicType"></param>
        /// <param name="SelectedValues"></param>
        /// <param name="SelectText"></param>
        /// <returns></returns>
        public static string GetCheckBoxListHtml(string CheckBoxID, string CheckBoxClass, Enums.DictionaryType DicType, string SelectedValues, string SelectText)
        {
            // Every checkbox shares the name CheckBoxID, so checked values post as one field. Each
            // id is CheckBoxID_value, for example "job_3", and the matching label targets it. A
            // box is checked only when its value equals SelectedValues exactly.
            string strResult = "";
            List<DicItem> DicData = GetDicData(DicType);
            List<ListItem> listshow = new List<ListItem>();
            foreach (var item in DicData)
            {
                listshow.Add(new ListItem
                {
                    Value = item.Value,
                    Text = item.Name,
                    Selected = item.Value == SelectedValues ? true : false
                });
            }
            foreach (var o in listshow)
            {
                strResult += "<input id=\"" + CheckBoxID + "_" + o.Value + "\" name=\"" + CheckBoxID + "\" class=\"" + CheckBoxClass + "\" type=\"checkbox\" value=" + o.Value + " " + (o.Selected ? "checked" : "") + "><label for=\"" + CheckBoxID + "_" + o.Value + "\">" + o.Text + "</label>";
            }
            return strResult;
        }

        /// <summary>
        /// 取得获取下拉列表数据源
        /// </summary>
        /// <param name="DicType"></param>
        /// <returns></returns>
        public static List<DicItem> GetDicData(Enums.DictionaryType DicType)
        {
            return DAL.Dictionary.DBDictionary.GetDicData(DicType);
        }

        /// <summary>
        /// 获取缓存名称
        /// </summary>
        /// <param name="DicType"></param>
        /// <returns></returns>
        public static string GetCacheName(Enums.DictionaryType DicType)
        {
            // The key is the prefix "goblal_dic_" plus the enum member name. Whatever stores the
            // dictionary in the cache must use the same key for ClearDicDataCahe to find it.
            return "goblal_dic_" + DicType.ToString();
        }

        /// <summary>
        /// 清除数据库缓存
        /// </summary>
        /// <param name="DicType"></param>
        /// <returns></returns>
        public static void ClearDicDataCahe(Enums.DictionaryType DicType)
        {
            // Requires a current HTTP request; outside one, context is null.
            HttpContext context = HttpContext.Current;
            string CacheName = DBDictionary.GetCacheName(DicType);
            if (context.Cache[CacheName] != null)
            {
                context.Cache.Remove(CacheName);//清除字典缓存
            }
        }

        /// <summary>
        /// 设置 searchByHeadNameAndGRID 中dropdownlist的选中值
        /// </summary>
        /// <param name="Ctrl"></param>
        /// <param name="SelectedValue"></param>
        /// <param name="SelectText"></param>
        public static void SetDDLSelectItem(DropDownList Ctrl, string SelectedValue, string SelectText)
        {
            // Acts only when no value is given but text is. SelectedIndex is reset to -1 first so
            // that an earlier selection does not remain alongside the match.
            if (string.IsNullOrEmpty(SelectedValue) && !string.IsNullOrEmpty(SelectText))
            {
                try
                {
                    Ctrl.SelectedIndex = -1;
                    foreach (ListItem item in Ctrl.Items)
                    {
                        if (GetDDLItemName(item.Text) == SelectText)
                        {
                            item.Selected = true;
                        }
                    }
                }
                catch (Exception) {  }
            }
        }

        /// <summary>
        /// 去掉下拉菜单选项中的空白
        /// </summary>
        /// <returns></returns>
        public static string GetDDLItemName(string Text)
        {
            // Removes every U+3000 in the text, not only leading ones.
            return Text.Replace("\u3000", "");
        }
        public static string GetDDLItemName(DropDownList Ctrl)
        {
            try
            {
                // When nothing is selected, SelectedItem is null, and the resulting exception is
                // turned into "".
                return Ctrl.SelectedItem.Text.Replace("\u3000", "");
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
