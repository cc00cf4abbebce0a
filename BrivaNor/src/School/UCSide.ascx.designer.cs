namespace BrivaNor.School
{
    public partial class UCSide
    {
        protected global::System.Web.UI.WebControls.Panel Panel_login;

        protected global::System.Web.UI.WebControls.TextBox t_login_p_uid_school;

        protected global::System.Web.UI.WebControls.TextBox t_login_p_psw_school;

        protected global::System.Web.UI.WebControls.CheckBox cb_school_remember;

        protected global::System.Web.UI.WebControls.ImageButton btn_school_signin;

        protected global::System.Web.UI.WebControls.Panel Panel_logined_school;

        protected global::System.Web.UI.WebControls.Label l_school_name;

        protected global::System.Web.UI.WebControls.Repeater NewSchool;

        protected global::System.Web.UI.WebControls.Repeater school_message;
    }
}
