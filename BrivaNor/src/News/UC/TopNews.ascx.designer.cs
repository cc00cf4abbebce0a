namespace BrivaNor.News.UC
{
    public partial class TopNews
    {
        protected global::System.Web.UI.WebControls.Repeater rp_news;
    }
}
