namespace BrivaNor.News
{
    public partial class Search
    {
        protected global::BrivaNor.UC.Common.Nav Nav1;
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.Repeater rp_news;
        protected global::BrivaNor.BLL.Ctrls.Pager Pager1;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
        protected global::BrivaNor.News.UC.TopNews TopNews1;
        protected global::BrivaNor.News.UC.TopNews TopNews2;
    }
}
