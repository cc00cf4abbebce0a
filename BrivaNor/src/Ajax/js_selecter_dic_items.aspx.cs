/*
 * Builds an HTML fragment of dictionary items as checkbox or radio inputs and stores it in the
 * public html field for the page markup to emit. The t query value selects a DictionaryType for
 * DBDictionary.GetDicData. With m=1 the items form one flat list; any other value groups children
 * under their roots. With r=1 the inputs become radio buttons that share one name, so only one can
 * be picked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model.Dictionary.Model;
using BrivaNor.BLL.Dictionary;
using BrivaNor.Model.Dictionary.Enums;
namespace BrivaNor.Ajax
{
    public partial class js_selecter_dic_items : System.Web.UI.Page
    {
        public string html = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            html = "";
            // Only the exact string 1 turns a flag on; any other value, or none, counts as 0.
            int show_btn = string.IsNullOrEmpty(Request.QueryString["m"]) ? 0 : (Request.QueryString["m"].ToString() == "1" ? 1 : 0);
            int is_raido_model = string.IsNullOrEmpty(Request.QueryString["r"]) ? 0 : (Request.QueryString["r"].ToString() == "1" ? 1 : 0);
            // Convert.ToInt32 of a missing t returns 0, so in that case the DictionaryType with
            // value 0 is requested.
            List<DicItem> dicData = DBDictionary.GetDicData((DictionaryType)Convert.ToInt32(Request.QueryString["t"]));
            string type_str = is_raido_model == 1 ? "radio" : "checkbox";
            string name_str = is_raido_model == 1 ? "name=\"js_selecter_dic_items_group_radiobox\"" : "";
            if (show_btn == 1)
            {
                html = "<ul class=\"flat-list cf\">";

                foreach (DicItem item in dicData)
                {
                    // Full-width spaces are removed from each name before it goes into the title,
                    // the text attribute and the label.
                    html += "<li><label title=\"" + item.Name.Replace("　", "") + "\"><input class=\"cb\" type=\"" + type_str + "\" value=\"" + item.Value + "\" text=\"" + item.Name.Replace("　", "") + "\" " + name_str + "/>&nbsp;" + item.Name.Replace("　", "") + "</label></li>";
                }

                html += "</ul>";
            }
            else
            {

                // Roots are items whose PID is "0". Each child list takes the items whose PID
                // equals that root's Value, so only two levels appear and deeper items are left
                // out.
                foreach (DicItem root in dicData.Where(x => x.PID == "0").ToList())
                {
                    html += "<ul class=\"groups-list cf dic_group_" + root.Value + "\">";
                    html += "<h4><input class=\"cb\" level=\"1\" pid=\"" + root.PID + "\" type=\"" + type_str + "\" value=\"" + root.Value + "\" text=\"" + root.Name.Replace("　", "") + "\" " + name_str + "/><i>&nbsp;</i> " + root.Name.Replace("　", "") + "</h4>";

                    List<DicItem> dt = dicData.Where(x => x.PID == root.Value).ToList();
                    html += "<ul>";
                    foreach (DicItem dr in dt)
                    {
                        html += "<li><label title=\"" + dr.Name.Replace("　", "") + "\"><input level=\"2\" class=\"cb\" pid=\"" + dr.PID + "\" type=\"" + type_str + "\" value=\"" + dr.Value + "\" text=\"" + dr.Name.Replace("　", "") + "\" " + name_str + "/>&nbsp;" + dr.Name.Replace("　", "") + "</label></li>";
                    }
                    html += "</ul><div class=\"selecter_sp\">&nbsp;</div>";

                    html += "</ul>";
                }
            }
        }
    }
}
