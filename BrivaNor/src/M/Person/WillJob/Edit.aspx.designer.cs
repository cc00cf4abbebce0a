namespace BrivaNor.M.Person.WillJob
{
    public partial class Edit
    {
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_Jobtype;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_SalaryTypeID;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_TradeID;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_JobID;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_CompanyTypeID;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_WorkCityID;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_NeedRoom;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_CanGoWorkStatus;
        protected global::System.Web.UI.WebControls.Label l_IsStop;
        protected global::System.Web.UI.WebControls.Label l_Status;
        protected global::System.Web.UI.WebControls.Label l_DefaultResume;
        protected global::System.Web.UI.WebControls.Label l_AddTime;
        protected global::System.Web.UI.WebControls.Label l_LatestUpdate;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Button btn_add;
        protected global::System.Web.UI.WebControls.Button btn_cancel_stop;
        protected global::System.Web.UI.WebControls.Button btn_stop;
        protected global::System.Web.UI.WebControls.Button btn_apply_recommand;
        protected global::System.Web.UI.WebControls.Button btn_cancel_apply_recommand;
        protected global::System.Web.UI.WebControls.Button btn_cancel_recommand;
        protected global::System.Web.UI.WebControls.Button btn_set_default_resume;
    }
}
