namespace BrivaNor.News
{
    public partial class Default
    {
        protected global::BrivaNor.UC.Common.Nav Nav1;
        protected global::System.Web.UI.WebControls.Repeater rp_slider_nums;
        protected global::System.Web.UI.WebControls.Repeater rp_slider;
        protected global::System.Web.UI.WebControls.HyperLink link_top1;
        protected global::System.Web.UI.WebControls.Repeater rp_news_top_2_5;
        protected global::System.Web.UI.WebControls.Repeater rp_news_top_6_9;
        protected global::BrivaNor.News.UC.TopNews TopNews1;
        protected global::BrivaNor.UC.AD.FastAD FastAD1;
        protected global::System.Web.UI.WebControls.Repeater rp_news;
        protected global::BrivaNor.UC.AD.FastAD FastAD2;
    }
}
