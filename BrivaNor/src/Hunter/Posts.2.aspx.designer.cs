namespace BrivaNor.Hunter
{
    public partial class Posts
    {
        protected global::BrivaNor.UC.Common.TopBar TopBar1;
        protected global::BrivaNor.UC.Common.Nav Nav;
        protected global::BrivaNor.Hunter.UC.SubNav SubNav;
        protected global::System.Web.UI.WebControls.Repeater rp_Filter_Salary;
        protected global::System.Web.UI.WebControls.Repeater rp_Filter_JobTree;
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.Repeater Repeater_post;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
        protected global::BrivaNor.BLL.Ctrls.Pager Pager1;
    }
}
