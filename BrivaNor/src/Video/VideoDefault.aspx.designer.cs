namespace BrivaNor.Video
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected ascx_PageTop PageTop;

        protected global::System.Web.UI.WebControls.DataList qyMovie;

        protected global::System.Web.UI.WebControls.Repeater qzxx;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;

        protected global::System.Web.UI.WebControls.Repeater Rpnews;

        protected global::System.Web.UI.WebControls.Repeater RP_status;

        protected ascx_PageFooter PageFooter;
    }
}
