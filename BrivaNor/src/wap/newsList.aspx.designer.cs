namespace BrivaNor.wap
{
    public partial class newsList
    {
        protected global::BrivaNor.wap.PageTop Top;

        protected global::System.Web.UI.WebControls.DataList newsDH;

        protected global::System.Web.UI.WebControls.Repeater newsListRP;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;

        protected global::BrivaNor.wap.footer footer;
    }
}
