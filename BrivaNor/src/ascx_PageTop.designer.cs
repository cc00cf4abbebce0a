namespace BrivaNor
{
    public partial class ascx_PageTop
    {
        protected global::System.Web.UI.WebControls.Repeater banner_ad;
        protected global::System.Web.UI.WebControls.Repeater From_RP;
        protected global::System.Web.UI.WebControls.Repeater HotSearch;
        protected global::System.Web.UI.WebControls.Button P_Button;
        protected global::System.Web.UI.WebControls.Button C_Button;
    }
}
