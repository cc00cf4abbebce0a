namespace BrivaNor
{
    public partial class LookVote
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected ascx_PageFooter PageFooter;
    }
}
