namespace BrivaNor.HRTool
{
    public partial class Default
    {
        protected global::BrivaNor.UC.Common.TopBar TopBar1;
        protected global::BrivaNor.UC.Common.Nav Nav;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::System.Web.UI.WebControls.Repeater Repeater2;
        protected global::System.Web.UI.WebControls.Repeater Repeater3;
        protected global::System.Web.UI.WebControls.Repeater Repeater4;
        protected global::System.Web.UI.WebControls.Repeater Repeater5;
        protected global::System.Web.UI.WebControls.Repeater Repeater6;
        protected global::System.Web.UI.WebControls.Repeater Repeater7;
        protected global::System.Web.UI.WebControls.Repeater Repeater8;
        protected global::System.Web.UI.WebControls.Repeater Repeater9;
        protected global::System.Web.UI.WebControls.Repeater Repeater10;
    }
}
