namespace BrivaNor.Person.WillJob
{
    public partial class Add
    {
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_Jobtype;

        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_SalaryTypeID;

        protected global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_TradeID;

        protected global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_JobID;

        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_CompanyTypeID;

        protected global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_WorkCityID;

        protected global::System.Web.UI.WebControls.RadioButtonList rb_NeedRoom;

        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_CanGoWorkStatus;
    }
}
