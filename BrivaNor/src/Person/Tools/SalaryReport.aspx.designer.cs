namespace BrivaNor.Person.Tools
{
    public partial class SalaryReport
    {
        protected global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_JobTree;

        protected global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_City;

        protected global::System.Web.UI.WebControls.ImageButton btn_save;

        protected global::System.Web.UI.WebControls.Panel Panel_Report;
    }
}
