namespace BrivaNor.Company.Hunter
{
    public partial class UC_PostEdit
    {
        protected global::System.Web.UI.WebControls.Label l_ID;
        protected global::System.Web.UI.WebControls.Label l_IsPast;
        public global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_JobTree;
        protected global::System.Web.UI.WebControls.TextBox T_Postname;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        public global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_WorkCity;
        protected global::System.Web.UI.WebControls.TextBox JobMan;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        public global::BrivaNor.UC.Ctrls.DropDownList DDL_WorkExperience;
        public global::BrivaNor.UC.Ctrls.DropDownList DDL_Salary;
        public global::BrivaNor.UC.Ctrls.DropDownList DDL_Education;
        public global::BrivaNor.UC.Ctrls.DropDownList DDL_JobType;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Requirements;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Contacts;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected global::System.Web.UI.WebControls.ImageButton btn_save;
    }
}
