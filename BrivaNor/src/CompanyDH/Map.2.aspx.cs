/*
 * Sets the navigation highlights on every request. On the first request it also binds the trade
 * dictionary to a repeater and builds JobsLinksHtml, an HTML block of job-category links to
 * latest.aspx grouped under their top-level category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivaNor.Model.Dictionary.Model;
using BrivaNor.BLL.Dictionary;
using BrivaNor.Model;

namespace BrivaNor.CompanyDH
{
    public partial class Map : System.Web.UI.Page
    {
        public string JobsLinksHtml = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.FindPerson;
            SubNav1.CurrentNavItem = BrivaNor.CompanyDH.UC.NavItem.Search;

            if (!IsPostBack)
            {
                List<DicItem> trade_list = DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.行业类别);
                rp_trade_tree.DataSource = trade_list;
                rp_trade_tree.DataBind();

                List<DicItem> job_list = DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.职位类别);
                // Items with PID "0" are roots, and each root's children are the items whose PID
                // equals its Value, so only two levels appear; for example, an item with PID "12"
                // lands under the root whose Value is "12".
                foreach (DicItem root in job_list.Where(x => x.PID == "0").ToList())
                {
                    JobsLinksHtml += @"
<div class=""group"">
<h3><a target=""_blank"" href=""/companydh/latest.aspx?job=" + root.Value + @""">" + root.Name.ToString().Replace("　　", "") + @"</a></h3>
<div class=""items"">";
                    foreach (Model.Dictionary.Model.DicItem item in job_list.Where(x => x.PID == root.Value).ToList()){
                        JobsLinksHtml += @"<a target=""_blank"" href=""/companydh/latest.aspx?job=" + item.Value + @""">" + item.Name.ToString().Replace("　　", "") + @"</a>";
                    }
                    JobsLinksHtml += @"
</div>
<div class=""clear sp"">&nbsp;</div></div>";
                }

            }
        }
    }
}
