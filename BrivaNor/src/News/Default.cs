/*
 * Builds the news front page on the first request only. A slider list from the ad service feeds
 * two repeaters. A ten-item popular list is split into one headline link and two repeaters. The
 * news classes, filtered, drive a lower repeater. Postbacks skip all binding and rely on view
 * state, while the navigation highlight is set on every request.
 */
using BrivaNor.BLL.News;
using BrivaNor.Model.AD;
using BrivaNor.Model.Dictionary.Model;
using BrivaNor.Model.News;
using BrivaNor.Model.News.Model;
using BrivaNor.UC.Common;
using System.Collections.Generic;
using System.Linq;

namespace BrivaNor.News
{
    public class Default : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav1;
        protected System.Web.UI.WebControls.Repeater rp_slider_nums;
        protected System.Web.UI.WebControls.Repeater rp_slider;
        protected System.Web.UI.WebControls.HyperLink link_top1;
        protected System.Web.UI.WebControls.Repeater rp_news_top_2_5;
        protected System.Web.UI.WebControls.Repeater rp_news_top_6_9;
        protected BrivaNor.News.UC.TopNews TopNews1;
        protected BrivaNor.UC.AD.FastAD FastAD1;
        protected System.Web.UI.WebControls.Repeater rp_news;
        protected BrivaNor.UC.AD.FastAD FastAD2;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Set outside the IsPostBack check so the News tab stays highlighted on postbacks too.
            Nav1.CurrentNavItem = NavItem.News;

            if (!IsPostBack)
            {
                //幻灯片数字和图片
                List<BrivaNor.Model.AD.FastAdItem4Show> slider = BrivaNor.BLL.AD.FastAD.GetAds4Show(
                    new FastAdSearchKey { AdTypeID = 5, ShowNum = 6 }
                    );

                // The same slider list feeds both repeaters, one for the images and one for the
                // number buttons, so their counts and order always match.
                rp_slider.DataSource = slider;
                rp_slider.DataBind();
                rp_slider_nums.DataSource = slider;
                rp_slider_nums.DataBind();

                //顶部新闻
                List<MinList> topnews = BrivaNor.BLL.News.News.PopList(10);
                // First() throws on an empty sequence, so the headline link is filled only when
                // the list has items and otherwise keeps its markup defaults.
                if (topnews.Any())
                {
                    link_top1.NavigateUrl = "/news/news.aspx?id=" + topnews.First().ID.ToString();
                    link_top1.Text = topnews.First().Title;
                }
                // With 10 items, item 0 goes to the headline, items 1–4 go to this repeater and
                // items 5–9 to the next one. With fewer items, Skip and Take just yield fewer or
                // none, without throwing.
                rp_news_top_2_5.DataSource = topnews.Skip(1).Take(4);
                rp_news_top_2_5.DataBind();
                rp_news_top_6_9.DataSource = topnews.Skip(5).Take(5);
                rp_news_top_6_9.DataBind();
               
                //下部新闻
                rp_news.DataSource = BrivaNor.BLL.News.News.GetNewsClasses().Where(x => x.Value != "1").ToList();
                // Binds the news classes except the one whose Value is "1"; ToList runs the filter
                // once before binding.
                rp_news.DataBind();
              
            }
        }


    }
}
