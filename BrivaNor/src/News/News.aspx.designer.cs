namespace BrivaNor.News
{
    public partial class News
    {
        protected global::BrivaNor.UC.Common.Nav Nav1;
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
        protected global::System.Web.UI.WebControls.Repeater news;
        protected global::BrivaNor.News.UC.TopNews TopNews1;
        protected global::BrivaNor.News.UC.TopNews TopNews2;
    }
}
