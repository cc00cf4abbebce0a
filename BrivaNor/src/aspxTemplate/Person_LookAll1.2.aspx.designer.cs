namespace BrivaNor.aspxTemplate
{
    public partial class Person_LookAll1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater jbzl;
        protected global::System.Web.UI.WebControls.Repeater qzyx;
        protected global::System.Web.UI.WebControls.Label boollxfs;
        protected global::System.Web.UI.WebControls.Repeater lxfsRP;
    }
}
