namespace BrivaNor.UC.Account
{
    public partial class SideLogin
    {
        protected global::System.Web.UI.WebControls.Panel Panel_login;

        protected global::System.Web.UI.WebControls.TextBox t_login_p_uid_person;

        protected global::System.Web.UI.WebControls.TextBox t_login_p_psw_person;

        protected global::System.Web.UI.WebControls.CheckBox cb_person_remember;

        protected global::System.Web.UI.WebControls.ImageButton btn_person_signin;

        protected global::System.Web.UI.WebControls.TextBox t_login_p_uid_company;

        protected global::System.Web.UI.WebControls.TextBox t_login_p_psw_company;

        protected global::System.Web.UI.WebControls.CheckBox cb_company_remember;

        protected global::System.Web.UI.WebControls.ImageButton btn_company_signin;

        protected global::System.Web.UI.WebControls.Panel Panel_logined_person;

        protected global::System.Web.UI.WebControls.Label l_person_name;

        protected global::System.Web.UI.WebControls.Panel Panel_logined_company;

        protected global::System.Web.UI.WebControls.Label l_username_company;
    }
}
