namespace BrivaNor.Hunter
{
    public partial class PersonRequest
    {
        protected global::BrivaNor.UC.Common.TopBar TopBar1;
        protected global::BrivaNor.UC.Common.Nav Nav;
        protected global::BrivaNor.Hunter.UC.SubNav SubNav;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Name;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RadioButtonList RB_Sex;
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_MarriageStatus;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Birthday;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Hometown;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox TextBox_NowCity;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_Edu;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Specialty;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.TextBox TextBox_NowPost;
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_Exp;
        protected global::System.Web.UI.WebControls.TextBox TextBox_DesireCity;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_Salary;
        protected global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_DesirePost;
        protected global::System.Web.UI.WebControls.TextBox TextBox_DesirePostDescription;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Tel;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Mobile;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Email;
        protected global::System.Web.UI.WebControls.TextBox TextBox_GootAt;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Resume;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
        protected global::System.Web.UI.WebControls.ImageButton btn_submit;
        protected global::System.Web.UI.WebControls.Panel Panel_message;
        protected global::System.Web.UI.WebControls.Label Label_message;
    }
}
