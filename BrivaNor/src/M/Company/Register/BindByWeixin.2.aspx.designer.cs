namespace BrivaNor.M.Company.Register
{
    public partial class BindByWeixin
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox t_Username;
        protected global::System.Web.UI.WebControls.TextBox t_Pwd;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Button btn_login;
    }
}
