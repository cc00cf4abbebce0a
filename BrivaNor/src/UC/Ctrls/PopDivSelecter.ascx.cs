/*
 * Holds the settings and the current selection for a pop-up selector whose items come from a
 * dictionary type. Each setting sits in ViewState under its own key with a default for when it is
 * unset, so it survives postbacks. Several public properties only pass through to private
 * ViewState-backed ones. The chosen value and text live in two text boxes. The SelectItem setter
 * completes a half-given pair by querying GetDicData for DictionaryType, and CheckInput accepts
 * only a positive integer value.
 */
using System;
using System.Linq;
using BrivaNor.Model.Dictionary.Enums;
using System.Web.UI;
using BrivaNor.Model.Dictionary.Model;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Dictionary;

namespace BrivaNor.UC.Ctrls
{
    public partial class PopDivSelecter : System.Web.UI.UserControl
    {
        #region 自定义属性
        /// <summary>
        /// The pop-up is 600 wide and, below, 400 high when these have not been set.
        /// </summary>
        private int _PopDivWidth
        {
            get
            {
                if (this.ViewState["_PopDivWidth"] == null)
                {
                    return 600;
                }
                else
                {
                    return Convert.ToInt32(this.ViewState["_PopDivWidth"]);
                }
            }
            set { this.ViewState["_PopDivWidth"] = value; }
        }
        private int _PopDivHeight
        {
            get
            {
                if (this.ViewState["_PopDivHeight"] == null)
                {
                    return 400;
                }
                else
                {
                    return Convert.ToInt32(this.ViewState["_PopDivHeight"]);
                }
            }
            set { this.ViewState["_PopDivHeight"] = value; }
        }

        private string _DefaultText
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
        /// <summary>
        /// Defaults to 1 when unset, and PopDivWidth, PopDivHeight and MaxSelectedItemsNum read and
        /// write these private properties.
        /// </summary>
        private int _MaxSelectedItemsNum
        {
            get
            {
                if (this.ViewState["_MaxSelectedItemsNum"] == null)
                {
                    return 1;
                }
                else
                {
                    return Convert.ToInt32(this.ViewState["_MaxSelectedItemsNum"]);
                }
            }
            set { this.ViewState["_MaxSelectedItemsNum"] = value; }
        }
        private bool _ScrollContent
        {
            get
            {
                if (this.ViewState["_ScrollContent"] == null)
                {
                    return false;
                }
                else
                {
                    return Convert.ToBoolean(this.ViewState["_ScrollContent"]);
                }
            }
            set { this.ViewState["_ScrollContent"] = value; }
        }
        /// <summary>
        /// The stored value is unboxed straight back to the enum, and it is Flat when unset.
        /// </summary>
        private PopDivSelecterViewType _ViewType
        {
            get
            {
                if (this.ViewState["_ViewType"] == null)
                {
                    return PopDivSelecterViewType.Flat;
                }
                else
                {
                    return (PopDivSelecterViewType)this.ViewState["_ViewType"];
                }
            }
            set { this.ViewState["_ViewType"] = value; }
        }
        public string BlankItemText
        {
            get
            {
                if (this.ViewState["BlankItemText"] == null)
                {
                    return "";
                }
                else
                {
                    return this.ViewState["BlankItemText"].ToString();
                }
            }
            set { this.ViewState["BlankItemText"] = value; }
        }
        public string TipMessage
        {
            get
            {
                if (this.ViewState["TipMessage"] == null)
                {
                    return "";
                }
                else
                {
                    return this.ViewState["TipMessage"].ToString();
                }
            }
            set { this.ViewState["TipMessage"] = value; }
        }
        public string PopDivTitle
        {
            get
            {
                if (this.ViewState["PopDivTitle"] == null)
                {
                    return "";
                }
                else
                {
                    return this.ViewState["PopDivTitle"].ToString();
                }
            }
            set { this.ViewState["PopDivTitle"] = value; }
        }
        /// <summary>
        /// This setting has no default. Reading it before it has been set unboxes null and throws,
        /// so SelectItem's lookups need it assigned first.
        /// </summary>
        public DictionaryType DictionaryType
        {
            get
            {
                return (DictionaryType)this.ViewState["DictionaryType"];
            }
            set
            {
                this.ViewState["DictionaryType"] = value;
            }
        }
        /// <summary>
        /// Stored under the ViewState key "_Width", and it is 300 when unset.
        /// </summary>
        public int Width
        {
            get
            {
                if (this.ViewState["_Width"] == null)
                {
                    return 300;
                }
                else
                {
                    return Convert.ToInt32(this.ViewState["_Width"]);
                }
            }
            set { this.ViewState["_Width"] = value; }
        }
        public PopDivSelecterViewType ViewType
        {
            get
            {
                return _ViewType;
            }
            set
            {
                _ViewType = value;
            }
        }
        /// <summary>
        /// Once a text has been selected, the getter returns that text instead of the configured
        /// default. The setter changes only the default.
        /// </summary>
        public string DefaultText
        {
            get
            {
                if (string.IsNullOrEmpty(hd_Text.Text) == false)
                {
                    return hd_Text.Text;
                }
                return _DefaultText;
            }
            set
            {
                _DefaultText = value;
            }
        }
        public bool ScrollContent
        {
            get
            {
                return _ScrollContent;
            }
            set
            {
                _ScrollContent = value;
            }
        }
        public int MaxSelectedItemsNum
        {
            get
            {
                return _MaxSelectedItemsNum;
            }
            set
            {
                _MaxSelectedItemsNum = value;
            }
        }
        public int PopDivWidth
        {
            get
            {
                return _PopDivWidth;
            }
            set
            {
                _PopDivWidth = value;
            }
        }
        public int PopDivHeight
        {
            get
            {
                return _PopDivHeight;
            }
            set
            {
                _PopDivHeight = value;
            }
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
                // When only Value is given, the Name of the matching dictionary entry becomes the
                // text. When only Text is given, the entry whose trimmed Name matches supplies the
                // value. For example, Value "12" with an empty Text shows the Name of the entry
                // whose Value is "12". No catch surrounds these lookups, so their exceptions reach
                // the caller.
                if (string.IsNullOrEmpty(value.Text) && string.IsNullOrEmpty(value.Value) == false)
                {
                    // Calls GetDicData for the current DictionaryType on every set and takes the
                    // first entry whose trimmed Value matches.
                    DicItem di = (from x in DBDictionary.GetDicData(DictionaryType) where x.Value.Trim() == value.Value.Trim() select x).FirstOrDefault();
                    if (di != null)
                    {
                        hd_Text.Text = di.Name.Replace("　", "").Trim();
                    }
                }
                else if (string.IsNullOrEmpty(value.Text) == false && string.IsNullOrEmpty(value.Value))
                {
                    DicItem di = (from x in DBDictionary.GetDicData(DictionaryType) where x.Name.Trim() == value.Text.Trim() select x).FirstOrDefault();
                    if (di != null)
                    {
                        hd_Value.Text = di.Value.Replace("　", "").Trim();
                    }
                }
            }
        }
        /// <summary>
        /// Same rule as DropDownList: true only for an int greater than zero, so an empty or
        /// non-numeric value gives false.
        /// </summary>
        public bool CheckInput
        {
            get
            {
                string sValue = SelectItem.Value;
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
    }
}
