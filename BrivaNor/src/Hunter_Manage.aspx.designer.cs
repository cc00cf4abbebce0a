namespace BrivaNor
{
    public partial class Admin_Hunter_Manage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.RadioButtonList RB1;
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
    }
}
