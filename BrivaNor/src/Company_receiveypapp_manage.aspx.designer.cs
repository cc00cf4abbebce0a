namespace BrivaNor
{
    public partial class Company_receiveypapp_manage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected global::BrivaNor.Company.LeftDH LeftPage;
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected ascx_PageFooter PageFooter;
    }
}
