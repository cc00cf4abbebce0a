namespace BrivaNor.M.Company.Post
{
    public partial class Edit
    {
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_Bumen;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox t_PostName;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_JobTree;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_JobType;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::BrivaNor.BLL.Ctrls.TextBox_Html5_Number t_PersonNum;
        protected global::System.Web.UI.WebControls.RadioButtonList rb_Sex;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::BrivaNor.BLL.Ctrls.TextBox_Html5_Number t_AgeMin;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected global::BrivaNor.BLL.Ctrls.TextBox_Html5_Number t_AgeMax;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_Edu;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox t_Professional;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_Exp;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_Language;
        protected global::System.Web.UI.WebControls.RadioButtonList rb_LanguageLevel;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_PoliticalLandscape;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox t_Huji;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_WorkCity;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_SalaryType;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.TextBox t_Other;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.WebControls.TextBox t_Person;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator11;
        protected global::System.Web.UI.WebControls.TextBox t_Mobile;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator12;
        protected global::System.Web.UI.WebControls.TextBox t_Email;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
        protected global::System.Web.UI.WebControls.TextBox t_Address;
        protected global::System.Web.UI.WebControls.Label l_s_Urgent;
        protected global::System.Web.UI.WebControls.Label l_s_Height;
        protected global::System.Web.UI.WebControls.Label l_s_Hot;
        protected global::System.Web.UI.WebControls.Label l_lookcount;
        protected global::System.Web.UI.WebControls.Label l_addtime;
        protected global::System.Web.UI.WebControls.Label l_overtime;
        protected global::System.Web.UI.WebControls.Label l_uptime;
        protected global::System.Web.UI.WebControls.Button btn_add;
        protected global::System.Web.UI.WebControls.Button btn_publish;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    }
}
