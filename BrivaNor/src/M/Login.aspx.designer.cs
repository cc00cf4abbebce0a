namespace BrivaNor.M
{
    public partial class Login
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.RadioButtonList rb_user_type;
        protected global::System.Web.UI.WebControls.TextBox t_Username;
        protected global::System.Web.UI.WebControls.TextBox t_Pwd;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Button btn_login;
        protected global::System.Web.UI.WebControls.HiddenField rurl;
    }
}
