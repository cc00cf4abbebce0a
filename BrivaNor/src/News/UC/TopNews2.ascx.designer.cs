namespace BrivaNor.News.UC
{
    public partial class TopNews2
    {
        protected global::System.Web.UI.WebControls.HyperLink link_top1;
        protected global::System.Web.UI.WebControls.Label l_desp;
        protected global::System.Web.UI.WebControls.Repeater rp_news;
    }
}
