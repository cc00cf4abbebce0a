/*
 * Builds a category map page. On the first request it binds the trade tree dictionary to
 * rp_trade_tree. It then walks the job tree dictionary two levels deep. Each root is written as a
 * heading link and its children as plain links into JobsLinksHtml, all pointing at latest.aspx
 * with the item Value in the job query string.
 */
using System;
using System.Web.UI.WebControls;

using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.Model.Dictionary.Model;
using BrivaNor.Model.Person.Resume.Model;

using BrivaNor.BLL.Dictionary;
using BrivaNor.BLL.Person;

using System.Linq;
using System.Web.UI;

using LitJson;
using System.Collections.Generic;
using BrivaNor.BLL.CommonFunction.Str;
using System.Data;
using BrivaNor.Code;
using BrivaNor.BLL;
using BrivaNor.BLL.Company;
using System.Data.SqlClient;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model;


namespace BrivaNor.CompanyDH
{
    public class Map : System.Web.UI.Page
    {

        public string JobsLinksHtml = "";

        protected BrivaNor.UC.Common.Nav Nav1;
        protected UC.SubNav SubNav1;
        protected System.Web.UI.WebControls.Repeater rp_trade_tree;

        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.FindPerson;
            SubNav1.CurrentNavItem = UC.NavItem.Search;

            if (!IsPostBack)
            {
                rp_trade_tree.DataSource = DBDictionary.GetDicData(DictionaryType.TradeTree);
                rp_trade_tree.DataBind();



                List<DicItem> dList = DBDictionary.GetDicData(DictionaryType.JobTree);
                // Roots are items whose PID is "0". A child belongs to a root when its PID equals
                // that root's Value; for example, a root with Value "12" collects every item with
                // PID "12". Deeper levels are not written. Each root rescans the whole list.
                List<DicItem> rootList = dList.Where(x => x.PID == "0").ToList();
                foreach (DicItem root in rootList)
                {
                    // Replace removes every run of two full-width spaces from the displayed name
                    // before it goes into the link text.
                    JobsLinksHtml += @"
<div class=""group"">
<h3><a target=""_blank"" href=""/companydh/latest.aspx?job=" + root.Value + @""">" + root.Name.ToString().Replace("　　", "") + @"</a></h3>
<div class=""items"">";
                    foreach (var son in dList.Where(x => x.PID == root.Value).ToList())
                    {
                        JobsLinksHtml += "<a target=\"_blank\" href=\"/companydh/latest.aspx?job=" + son.Value + "\">" + son.Name.ToString().Replace("　　", "") + "</a>";
                    }
                    JobsLinksHtml += @"
</div>
<div class=""clear sp"">&nbsp;</div></div>";
                }

            }
        }

        
    }
}
