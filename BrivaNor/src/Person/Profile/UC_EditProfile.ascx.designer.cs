namespace BrivaNor.Person.Profile
{
    public partial class UC_EditProfile
    {
        protected global::System.Web.UI.WebControls.TextBox t_RealName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator14;
        protected global::System.Web.UI.WebControls.RadioButtonList DDL_Sex;
        public global::BrivaNor.UC.Ctrls.DropDownList DDL_PersonNowStatus;
        protected global::System.Web.UI.WebControls.TextBox t_ShenGao;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator2;
        protected global::System.Web.UI.WebControls.TextBox t_Birthday;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox t_HuJi;
        protected global::System.Web.UI.WebControls.TextBox t_XianJuDi;
        public global::System.Web.UI.WebControls.TextBox t_IdCode;
        public global::System.Web.UI.WebControls.RegularExpressionValidator reg_IdCode;
        protected global::System.Web.UI.WebControls.FileUpload idCode_UpLoad_1;
        protected global::System.Web.UI.WebControls.FileUpload idCode_UpLoad_2;
        protected global::System.Web.UI.WebControls.TextBox t_Race;
        public global::BrivaNor.UC.Ctrls.DropDownList DDL_PoliticalLandscapeID;
        protected global::System.Web.UI.WebControls.TextBox t_Professional;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        public global::BrivaNor.UC.Ctrls.DropDownList DDL_EducationTypeID;
        protected global::System.Web.UI.WebControls.FileUpload edu_UpLoad;
        public global::BrivaNor.UC.Ctrls.DropDownList DDL_Langid;
        protected global::System.Web.UI.WebControls.RadioButtonList DDL_Langlevel;
        protected global::System.Web.UI.WebControls.TextBox t_School;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        public global::BrivaNor.UC.Ctrls.DropDownList DDL_WorkYears;
        protected global::System.Web.UI.WebControls.TextBox t_Nengli;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.WebControls.TextBox t_Personintro;
        protected global::System.Web.UI.WebControls.TextBox t_Mobile;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox yc_lxdh;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox t_Oicq;
        protected global::System.Web.UI.WebControls.TextBox pEmail;
        protected global::System.Web.UI.WebControls.ImageButton btn_save;
    }
}
