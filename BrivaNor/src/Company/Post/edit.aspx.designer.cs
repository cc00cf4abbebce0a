namespace BrivaNor.Company.Post
{
    public partial class Edit
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Recruitment.Menu Menu1;
        protected global::System.Web.UI.WebControls.DropDownList DDL_Bumen;
        protected global::System.Web.UI.WebControls.TextBox t_PostName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_JobTree;
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_JobType;
        protected global::System.Web.UI.WebControls.TextBox t_PersonNum;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.RadioButtonList rb_Sex;
        protected global::System.Web.UI.WebControls.TextBox t_AgeMin;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox t_AgeMax;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_Edu;
        protected global::System.Web.UI.WebControls.TextBox t_Professional;
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_Exp;
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_Language;
        protected global::System.Web.UI.WebControls.RadioButtonList rb_LanguageLevel;
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_PoliticalLandscape;
        protected global::System.Web.UI.WebControls.TextBox t_Huji;
        protected global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_WorkCity;
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_SalaryType;
        protected global::System.Web.UI.WebControls.TextBox t_Other;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.WebControls.TextBox t_Person;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected global::System.Web.UI.WebControls.TextBox t_Mobile;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
        protected global::System.Web.UI.WebControls.TextBox t_Email;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
        protected global::System.Web.UI.WebControls.TextBox t_Address;
        protected global::System.Web.UI.WebControls.Label l_lookcount;
        protected global::System.Web.UI.WebControls.Label l_addtime;
        protected global::System.Web.UI.WebControls.Label l_overtime;
        protected global::System.Web.UI.WebControls.Label l_uptime;
        protected global::System.Web.UI.WebControls.ImageButton btn_save;
        protected global::System.Web.UI.WebControls.ImageButton btn_publish;
    }
}
