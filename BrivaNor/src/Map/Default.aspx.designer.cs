namespace BrivaNor.Map
{
    public partial class Default
    {
        protected global::BrivaNor.UC.Common.TopBar TopBar1;
        protected global::BrivaNor.UC.Common.Nav Nav1;
        protected global::BrivaNor.UC.Ctrls.DropDownList KeyType;
        protected global::System.Web.UI.WebControls.Repeater rp_Filter_Salary;
        protected global::System.Web.UI.WebControls.Repeater rp_Filter_Exp;
        protected global::System.Web.UI.WebControls.Repeater rp_Filter_Edu;
        protected global::System.Web.UI.WebControls.Repeater rp_Filter_JobType;
    }
}
