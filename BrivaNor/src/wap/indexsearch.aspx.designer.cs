namespace BrivaNor.wap
{
    public partial class indexsearch
    {
        protected global::BrivaNor.wap.PageTop Top;

        protected global::System.Web.UI.WebControls.Repeater Repeater1;

        protected global::System.Web.UI.WebControls.Repeater Repeater2;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;

        protected global::BrivaNor.wap.footer footer;
    }
}
