namespace BrivaNor.M.Person.WillJob
{
    public partial class Add
    {
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_Jobtype;

        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_SalaryTypeID;

        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_TradeID;

        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_JobID;

        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_CompanyTypeID;

        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_WorkCityID;

        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_NeedRoom;

        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_CanGoWorkStatus;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.WebControls.Button btn_add;
    }
}
