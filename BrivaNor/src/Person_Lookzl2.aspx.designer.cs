namespace BrivaNor
{
    public partial class Person_Lookzl2
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater RB1;
        protected global::System.Web.UI.WebControls.Repeater qzyx;
        protected global::System.Web.UI.WebControls.Repeater lxfsRP;
        protected ascx_PageFooter Footer;
    }
}
