namespace BrivaNor.Person.WillJob
{
    public partial class UC_Edit
    {
        protected global::System.Web.UI.WebControls.Label l_ID;

        public global::BrivaNor.UC.Ctrls.DropDownList DDL_Jobtype;

        public global::BrivaNor.UC.Ctrls.DropDownList DDL_SalaryTypeID;

        public global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_TradeID;

        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_CompanyTypeID;

        public global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_WorkCityID;

        protected global::System.Web.UI.WebControls.RadioButtonList rb_NeedRoom;

        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_CanGoWorkStatus;

        protected global::System.Web.UI.WebControls.Label l_IsStop;

        protected global::System.Web.UI.WebControls.Button btn_cancel_stop;

        protected global::System.Web.UI.WebControls.Button btn_stop;

        protected global::System.Web.UI.WebControls.Label l_Status;

        protected global::System.Web.UI.WebControls.Button btn_apply_recommand;

        protected global::System.Web.UI.WebControls.Button btn_cancel_apply_recommand;

        protected global::System.Web.UI.WebControls.Button btn_cancel_recommand;

        protected global::System.Web.UI.WebControls.Label l_DefaultResume;

        protected global::System.Web.UI.WebControls.Button btn_set_default_resume;

        protected global::System.Web.UI.WebControls.Label l_AddTime;

        protected global::System.Web.UI.WebControls.Label l_LatestUpdate;

        protected global::System.Web.UI.WebControls.ImageButton btn_save;
    }
}
