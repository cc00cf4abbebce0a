namespace BrivaNor.wap
{
    public partial class news
    {
        protected global::BrivaNor.wap.PageTop Top;

        protected global::System.Web.UI.WebControls.Repeater newsRP;

        protected global::BrivaNor.wap.footer footer;
    }
}
