/*
 * Builds the HTML list items of the company area's navigation bar into the public menu string on
 * every load. The entry whose NavItem equals CurrentNavItem gets class "on". CurrentNavItem is
 * kept in ViewState, so it survives postbacks. A host page sets it in its own Page_Load, which
 * ASP.NET runs before this control's Page_Load, so the highlight is already known when menu is
 * built.
 */
using System;
using System.Web;
using System.Collections.Generic;
using BrivaNor.BLL.CommonModel;
using BrivaNor.BLL.CommonFunction;

namespace BrivaNor.Company.UserControls
{
    public class Nav : System.Web.UI.UserControl
    {
        public NavItem CurrentNavItem
        {
            get
            {
                // If no host page has set a value, HomePage is highlighted.
                if (ViewState["CurrentNavItem"] == null)
                {
                    return NavItem.HomePage;
                }
                // The enum is stored boxed in ViewState and converted back through its integer
                // value.
                return (NavItem)Convert.ToInt32(ViewState["CurrentNavItem"]);
            }
            set
            {
                ViewState["CurrentNavItem"] = value;
            }
        }


        public string menu = "";
        protected void Page_Load(object sender, EventArgs e)
        {

            #region 导航菜单

            #region 设置导航菜单
            // The order of the Add calls below is the order the links appear in the bar.
            List<NavItemLinks> menulinks = new List<NavItemLinks>();
            menulinks.Add(          new NavItemLinks
            {
                Item=NavItem.HomePage,
                PageName="中心首页",
                PageUrl="/company/"
            });

            menulinks.Add(new NavItemLinks
            {
                Item = NavItem.Account,
                PageName = "我的账号",
                PageUrl = "/company/account/password.aspx"
            });
            menulinks.Add(new NavItemLinks
            {
                Item = NavItem.Profile,
                PageName = "企业资料",
                PageUrl = "/company/profile/"
            });

            menulinks.Add(new NavItemLinks
            {
                Item = NavItem.Posts,
                PageName = "职位管理",
                PageUrl = "/company/post/"
            });

            //新的数据挖掘
            menulinks.Add(new NavItemLinks
            {
                Item = NavItem.Companydh,
                PageName = "人才搜索",
                PageUrl = "/companydh/"
            });


            menulinks.Add(new NavItemLinks
            {
                Item = NavItem.Recruitment,
                PageName = "招聘管理",
                PageUrl = "/company/recruitment/"
            });

            menulinks.Add(new NavItemLinks
            {
                Item = NavItem.Hunter,
                PageName = "猎头管理",
                PageUrl = "/company/hunter/"
            });


            menulinks.Add(new NavItemLinks
            {
                Item = NavItem.Money,
                PageName = "财务管理",
                PageUrl = "/company/money/"
            });

            menulinks.Add(new NavItemLinks
            {
                Item = NavItem.Signout,
                PageName = "安全退出",
                PageUrl = "/company/signout.aspx"
            });
            #endregion

            #region 生成代码
            // menu is reset first so that the links are not appended twice within one instance.
            menu = "";
            foreach (NavItemLinks link in menulinks)
            {
                // At most one entry matches, because each NavItem value is used once in the list
                // above.
                if (link.Item == this.CurrentNavItem)
                {
                    menu += "<li class=\"on\"><a href=\"" + link.PageUrl + "\">" + link.PageName + "</a></li>";
                }
                else
                {
                    menu += "<li><a href=\"" + link.PageUrl + "\">" + link.PageName + "</a></li>";
                }
            }
            #endregion

            #endregion
        }
    }
    /// <summary>
    /// Pairs a navigation item with the label and URL used to render its link.
    /// </summary>
    public class NavItemLinks
    {
        public NavItem Item
        {
            get;
            set;
        }
        public string PageName
        {
            get;
            set;
        }
        public string PageUrl
        {
            get;
            set;
        }
    }


}
