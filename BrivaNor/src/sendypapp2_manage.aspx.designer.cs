namespace BrivaNor
{
    public partial class Person_sendypapp2_manage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected global::BrivaNor.Person.LeftDH LeftPage;
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.WebControls.Label LbRecord;
        protected global::System.Web.UI.WebControls.Label CurrentPage;
        protected global::System.Web.UI.WebControls.Label TotalPage;
        protected global::System.Web.UI.WebControls.Label LbPageRecord;
        protected global::System.Web.UI.WebControls.HyperLink Linkhead;
        protected global::System.Web.UI.WebControls.HyperLink LinkPrev;
        protected global::System.Web.UI.WebControls.HyperLink LinkNext;
        protected global::System.Web.UI.WebControls.HyperLink LinkFoot;
        protected ascx_PageFooter PageFooter;
    }
}
