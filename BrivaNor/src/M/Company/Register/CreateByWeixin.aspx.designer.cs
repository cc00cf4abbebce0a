namespace BrivaNor.M.Company.Register
{
    public partial class CreateByWeixin
    {
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox t_Username;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox t_Pwd;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.TextBox t_Pwd2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
        protected global::System.Web.UI.WebControls.TextBox t_CompanyName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox t_qylxr;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
        protected global::System.Web.UI.WebControls.TextBox t_qylxmobile;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.TextBox t_yyzz_msg;
        protected global::System.Web.UI.WebControls.Button btn_register;
    }
}
