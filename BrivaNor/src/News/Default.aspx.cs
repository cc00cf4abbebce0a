/*
 * Builds the news home page, and only on the first request, not on postbacks. It loads up to six
 * ads of type 5 for a slider. It splits the ten most popular articles into a headline, items two
 * to five and items six to ten. It binds every news category except the one whose value is "1".
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using BrivaNor.BLL.Company;


namespace BrivaNor.News
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.News;
            if (!IsPostBack)
            {
                #region AD

                // The same ad list feeds both the slide repeater and the number repeater, so each
                // slide lines up with its index button.
                var data = BLL.AD.FastAD.GetAds4Show(new Model.AD.FastAdSearchKey() {
                    AdTypeID = 5,
                    ShowNum = 6
                });
                rp_slider.DataSource = data;
                rp_slider.DataBind();

                rp_slider_nums.DataSource = data;
                rp_slider_nums.DataBind();

                #endregion

                #region top news

                var lists = BLL.News.News.PopList(10);
                if (lists.Any())
                {
                    // The headline link is set only when the list has items; otherwise it keeps
                    // its markup defaults.
                    link_top1.NavigateUrl = string.Format("/news/news.aspx?id={0}.html", lists.First().ID);
                    link_top1.Text = lists.First().Title;
                }

                // Skip(1).Take(4) gives items two to five; a shorter list just yields fewer or no
                // rows.
                rp_news_top_2_5.DataSource = lists.Skip(1).Take(4);
                rp_news_top_2_5.DataBind();

                // Skip(5).Take(5) gives items six to ten of the ten requested.
                rp_news_top_6_9.DataSource = lists.Skip(5).Take(5);
                rp_news_top_6_9.DataBind();

                #endregion

                #region news

                rp_news.DataSource = BLL.News.News.GetNewsClasses().Where(x => x.Value != "1").ToList();
                rp_news.DataBind();
                #endregion
            }
        }
    }
}
