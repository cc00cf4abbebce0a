namespace BrivaNor.Company.Register
{
    public partial class Register
    {
        protected global::BrivaNor.UC.Common.Nav Nav2;
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
        protected global::System.Web.UI.WebControls.TextBox t_Username;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox T_Email;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator_Email;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator_Email;
        protected global::System.Web.UI.WebControls.TextBox t_Pwd;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox t_Pwd2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.TextBox t_CompanyName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox t_qylxr;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.TextBox t_qylxmobile;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected global::System.Web.UI.WebControls.TextBox t_yyzz_msg;
        protected global::System.Web.UI.WebControls.TextBox ucode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.Label l_vcode;
        protected global::System.Web.UI.WebControls.ImageButton btn_register;
    }
}
