namespace BrivaNor.School.Account
{
    public partial class Password
    {
        protected global::BrivaNor.UC.Common.Nav Nav2;
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
        protected global::BrivaNor.School.Account.LeftMenu LeftMenu1;
        protected global::System.Web.UI.WebControls.Label l_username;
        protected global::System.Web.UI.WebControls.TextBox t_oldPwd;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.TextBox t_newPwd;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.TextBox t_newPwd2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.LinkButton btn_submit;
    }
}
