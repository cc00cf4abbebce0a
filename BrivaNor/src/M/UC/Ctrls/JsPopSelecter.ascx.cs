/*
 * Renders the trigger for a script-driven popup picker. After the host sets ItemName, Title,
 * IconName and TargetCtrlName, an IntItems overload stores the options and writes l_out_html. That
 * output is ItemName, an icon element and the options as JSON in a ctrl-data textarea.
 * TargetCtrlName and Title go out as the label's target and title attributes. No selection is kept
 * on the server side.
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
    public class JsPopSelecter : System.Web.UI.UserControl
    {
        protected Label l_out_html;

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 选择后弹出的窗口的标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 捆绑的按钮控件的class
        /// </summary>
        public string IconName { get; set; }

        /// <summary>
        /// 控件所关联的数据控件的名称
        /// </summary>
        public string TargetCtrlName { get; set; }


        /// <summary>
        /// Options for the popup. Every IntItems overload sets this before rendering.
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
            // unchanged.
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
            Items = EnumHelper.Enum2DicItem(EnumType, true);
            BindData();
        }
        /// <summary>
        /// 使用List初始化
        /// </summary>
        /// <param name="items"></param>
        public void IntItems(List<DicItem> items)
        {
            // The caller's list is serialized as it is, with no blank item added.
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

            // BindData runs only from the IntItems overloads, so Items has always just been set
            // when it is serialized here.
            var jsonitems = Newtonsoft.Json.JsonConvert.SerializeObject(Items);

            l_out_html.Attributes.Add("target", TargetCtrlName);
            l_out_html.Attributes.Add("title", Title);
            // Text is replaced rather than appended, so repeated IntItems calls leave a single
            // data textarea. IconName becomes the class of the <i> element.
            l_out_html.Text = ItemName + "<i class=\"" + IconName + "\"></i><textarea class=\"ctrl-data\">" + jsonitems + "</textarea>";
        }
    }
}
