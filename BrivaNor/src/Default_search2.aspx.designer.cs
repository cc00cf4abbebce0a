namespace BrivaNor
{
    public partial class Default_search2
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList3;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden workadd;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.WebControls.Label LbRecord;
        protected global::System.Web.UI.WebControls.Label CurrentPage;
        protected global::System.Web.UI.WebControls.Label TotalPage;
        protected global::System.Web.UI.WebControls.Label LbPageRecord;
        protected global::System.Web.UI.WebControls.HyperLink Linkhead;
        protected global::System.Web.UI.WebControls.HyperLink LinkPrev;
        protected global::System.Web.UI.WebControls.HyperLink LinkNext;
        protected global::System.Web.UI.WebControls.HyperLink LinkFoot;
        protected global::System.Web.UI.WebControls.Repeater tj_Company;
        protected global::System.Web.UI.WebControls.Repeater zwList;
        protected ascx_PageFooter PageFooter;
    }
}
