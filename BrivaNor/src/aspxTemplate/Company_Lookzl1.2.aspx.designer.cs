namespace BrivaNor.aspxTemplate
{
    public partial class Company_Lookzl1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected global::System.Web.UI.WebControls.Repeater Rp1;
        protected global::System.Web.UI.WebControls.DataList qyzz;
        protected global::System.Web.UI.WebControls.Repeater lxfs;
        protected global::System.Web.UI.WebControls.Repeater VIPCompany;
        protected global::System.Web.UI.WebControls.Repeater Rp4;
        protected ascx_PageFooter PageFooter;
    }
}
