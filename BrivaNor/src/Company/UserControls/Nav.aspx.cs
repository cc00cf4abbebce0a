/*
 * Builds the company-area navigation menu as an HTML string of list items and marks the entry
 * matching CurrentNavItem with class "on". The hosting page sets CurrentNavItem, which is kept in
 * ViewState so it survives postbacks. Page_Load then rebuilds menu from a fixed list of eight
 * links for the markup to render.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.Company.UserControls
{
    public class Nav : System.Web.UI.UserControl
    {
        public NavItem CurrentNavItem
        {
            get
            {
                // With nothing stored yet, the menu highlights HomePage.
                if (this.ViewState["CurrentNavItem"] == null)
                    return NavItem.HomePage;//根据默认, 为HomePage
                else
                    return (NavItem)Convert.ToInt32(this.ViewState["CurrentNavItem"]);
            }
            set
            {
                this.ViewState["CurrentNavItem"] = value;
            }
        }
        /// <summary>
        /// 记录链接地址的列表
        /// </summary>
        public string menu = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            List<NavItemLinks> list = new List<NavItemLinks>();
            list.Add(new NavItemLinks() { Item = NavItem.HomePage, PageName = "企业管理中心", PageUrl = "/company/" });
            list.Add(new NavItemLinks() { Item = NavItem.Account, PageName = "我的账号", PageUrl = "/company/account/password.aspx" });
            list.Add(new NavItemLinks() { Item = NavItem.Profile, PageName = "企业资料", PageUrl = "/company/profile/" });
            list.Add(new NavItemLinks() { Item = NavItem.Posts, PageName = "职位管理", PageUrl = "/company/post/" });
            list.Add(new NavItemLinks() { Item = NavItem.Companydh , PageName = "人才搜索", PageUrl = "/companydh/latest.aspx \"target=blank\"" });
            list.Add(new NavItemLinks() { Item = NavItem.Recruitment, PageName = "招聘管理", PageUrl = "/company/recruitment/" });
            list.Add(new NavItemLinks() { Item = NavItem.Money, PageName="财务管理", PageUrl="/company/money/"});
            list.Add(new NavItemLinks() { Item = NavItem.Signout, PageName = "安全退出", PageUrl = "/company/signout.aspx" });

            // Clearing first keeps the string to a single set of items even if Page_Load runs
            // again on the same instance.
            menu = "";

            for (int i = 0; i < list.Count; i++)
            {
                // For example, with CurrentNavItem set to Posts, only the fourth item, the
                // /company/post/ link, gets class "on", and every other entry is a plain list
                // item.
                if (list[i].Item == this.CurrentNavItem)
                    menu += "<li class=\"on\"><a href=\"" + list[i].PageUrl + "\">" + list[i].PageName + "</a></li>";
                else
                    menu += "<li><a href=\"" + list[i].PageUrl + "\">" + list[i].PageName + "</a></li>";
            }
        }
    }

    /// <summary>
    /// Pairs a navigation enum value with the label and URL used to render one menu entry.
    /// </summary>
    public class NavItemLinks
    {
        /// <summary>
        /// 导航菜单项目
        /// </summary>
        public NavItem Item { get; set; }
        /// <summary>
        /// 页面名称
        /// </summary>
        public string PageName { get; set; }
        /// <summary>
        /// 页面网址
        /// </summary>
        public string PageUrl { get; set; }
    }
}
