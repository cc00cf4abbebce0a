namespace BrivaNor.M.Company.Account
{
    public partial class Password
    {
        protected global::System.Web.UI.WebControls.Panel p_step1;
        protected global::System.Web.UI.WebControls.Label l_username;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox t_old_passsword;
        protected global::System.Web.UI.WebControls.TextBox t_new_passsword;
        protected global::System.Web.UI.WebControls.TextBox t_new_passsword2;
        protected global::System.Web.UI.UpdateProgress UpdateProgress2;
        protected global::System.Web.UI.WebControls.Button btn_change_password;
    }
}
