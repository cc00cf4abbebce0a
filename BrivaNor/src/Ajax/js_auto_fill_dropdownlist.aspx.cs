/*
 * Serves autocomplete suggestions. It reads the key query value, asks AjaxAutoFileDLL.GetDDLItems
 * for up to 10 matches, and writes each match as an anchor whose click passes a stripped copy of
 * the item to set_top_search_key. Nothing is written when the key is missing, blank or matches
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Web;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Ctrls;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Ajax
{
    public partial class js_auto_fill_dropdownlist : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.ClearContent();
            if (!string.IsNullOrEmpty(Request.QueryString["key"]))
            {
                string key = Request.QueryString["key"].Trim();
                List<string> result = AjaxAutoFileDLL.GetDDLItems(Server.UrlDecode(key), 10);//取得搜索结果
                if (result.Count > 0)
                {
                    foreach (string item in result)
                    {
                        // Markup, angle brackets and both quote characters are removed because
                        // this text is placed inside the single-quoted argument of the onclick
                        // attribute.
                        string item_str = item.RemoveHtml().Replace("<", "").Replace(">", "").Replace("\"", "").Replace("'", "");
                        // The visible text is HTML-encoded, then each occurrence of the encoded
                        // key is wrapped in bold tags. Matching is case-sensitive, so the key ab
                        // does not bold AB.
                        Response.Write("<a href=\"###\" onclick=\"set_top_search_key('"+ item_str +"')\">" + HttpUtility.HtmlEncode(item).Replace(HttpUtility.HtmlEncode(key), "<b>" + HttpUtility.HtmlEncode(key) + "</b>") + "</a>");
                    }
                }
            }
        }
    }
}
