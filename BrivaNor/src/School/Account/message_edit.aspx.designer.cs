namespace BrivaNor.School.Account
{
    public partial class AddMessage
    {
        protected global::BrivaNor.UC.Common.Nav Nav2;
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
        protected global::BrivaNor.School.Account.LeftMenu LeftMenu1;
        protected global::System.Web.UI.WebControls.TextBox t_title;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox t_content;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.LinkButton btn_submit;
    }
}
