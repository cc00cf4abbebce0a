namespace BrivaNor.M.News
{
    public partial class News
    {
        protected global::System.Web.UI.WebControls.Repeater news;
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.Repeater rp_news;
    }
}
