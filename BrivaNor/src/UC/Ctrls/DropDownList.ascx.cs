/*
 * Keeps a selectable item list in a Repeater and holds the current choice in two text boxes, one
 * for the value and one for the text. The IntItems overloads turn a dictionary type, an enum or a
 * ready list into ListItems and pass them to the List overload, which may prepend a blank item and
 * then binds. The SelectItem setter fills in whichever half of the value/text pair is missing by
 * searching the Repeater's DataSource. DataSource is not kept across postbacks, so that lookup
 * only works when the list was bound in the same request. Settings are kept in ViewState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.Dictionary;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Model.Dictionary.Model;

namespace BrivaNor.UC.Ctrls
{
    public partial class DropDownList : System.Web.UI.UserControl
    {
        #region 自定义属性
        /// <summary>
        /// Kept in ViewState so the width survives postbacks, and it is 300 when it has never been
        /// set.
        /// </summary>
        public int Width
        {
            get
            {
                if (this.ViewState["Width"] == null)
                {
                    return 300;
                }
                else
                {
                    return Convert.ToInt32(this.ViewState["Width"]);
                }
            }
            set { this.ViewState["Width"] = value; }
        }
        public bool AddBlankItem
        {
            get
            {
                if (this.ViewState["AddBlankItem"] == null)
                {
                    return false;
                }
                else
                {
                    return Convert.ToBoolean(this.ViewState["AddBlankItem"]);
                }
            }
            set { this.ViewState["AddBlankItem"] = value; }
        }
        /// <summary>
        /// Holds the text of the optional blank item and falls back to the literal below when
        /// ViewState has no entry. DefaultText is the public way to read or set it.
        /// </summary>
        public string _DefaultText
        {
            get
            {
                if (this.ViewState["_DefaultText"] == null)
                {
                    return "-不限-";
                }
                else
                {
                    return this.ViewState["_DefaultText"].ToString();
                }
            }
            set { this.ViewState["_DefaultText"] = value; }
        }
        public ListItem SelectItem
        {
            get
            {
                ListItem liRet = new ListItem();
                liRet.Value = hd_Value.Text;
                liRet.Text = hd_Text.Text;
                return liRet;
            }
            set
            {
                hd_Value.Text = value.Value.Trim();
                hd_Text.Text = value.Text.Trim();
                // The other half is looked up only when exactly one half is empty. For example,
                // Value "3" with an empty Text finds the bound item whose trimmed Value is "3" and
                // copies its Text, with full-width spaces removed. When both halves are given,
                // both are kept as passed.
                if (string.IsNullOrEmpty(value.Text) && string.IsNullOrEmpty(value.Value) == false)
                {
                    try
                    {
                        // When the list was not bound in this request, DataSource is null and the
                        // query throws. The empty catch then leaves the text box holding the
                        // trimmed input from above.
                        var li = (from x in ddl_items.DataSource as List<ListItem> where x.Value.Trim() == value.Value.Trim() select x).FirstOrDefault();
                        if (li != null)
                        {
                            hd_Text.Text = li.Text.Replace("　", "").Trim();
                        }
                    }
                    catch (Exception)
                    {
 
                    }
                }
                else if (string.IsNullOrEmpty(value.Text) == false && string.IsNullOrEmpty(value.Value))
                {
                    try
                    {
                        var li = (from x in ddl_items.DataSource as List<ListItem> where x.Text.Trim() == value.Text.Trim() select x).FirstOrDefault();
                        if (li != null)
                        {
                            hd_Value.Text = li.Value.Replace("　", "").Trim(); ;
                        }
                    }
                    catch (Exception)
                    {

                    }  
                }
            }
        }
        public string DefaultText
        {
            get
            {
                return _DefaultText;
            }
            set
            {
                _DefaultText = value;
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
        /// True only when the selected value parses as an int greater than zero. For example, "5"
        /// gives true, while "0", "" and "abc" give false; "abc" reaches false through the
        /// swallowed FormatException.
        /// </summary>
        public bool CheckInput
        {
            get
            {
                string sValue = SelectedItemValue;
                if (string.IsNullOrEmpty(sValue) == false)
                {
                    try
                    {
                        if (Convert.ToInt32(sValue) > 0)
                        {
                            return true;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                return false;
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #region 初始化方法
        public bool IntItems(DictionaryType DicType)
        {
            // Each dictionary entry's Name becomes the item Text and its Value becomes the item
            // Value.
            List<ListItem> Items = DBDictionary.GetDicData(DicType).Select(x => new ListItem() { Text = x.Name, Value = x.Value }).ToList();
            return IntItems(Items);
        }

        public bool IntItems(Type EnumType)
        {
            List<ListItem> Items = EnumHelper.Enum2ListItem(EnumType, true);
            return IntItems(Items);
        }

        public bool IntItems(List<ListItem> Items)
        {
            try
            {
                if (AddBlankItem)
                {
                    // Union puts the blank item first and drops any later item equal to an earlier
                    // one, so duplicates inside Items also collapse. ListItem equality compares
                    // both Value and Text.
                    Items = new List<ListItem>() { new ListItem() { Text = DefaultText, Value = "" } }.Union(Items).ToList();
                }
                this.ddl_items.DataSource = Items;
                this.ddl_items.DataBind();
            }
            catch (Exception)
            {
                // Any failure while building or binding is reported as false rather than thrown.
                return false;
            }
            return true;
        }
        #endregion
    }
}
