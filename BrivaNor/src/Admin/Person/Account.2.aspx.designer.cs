namespace BrivaNor.Admin.Person
{
    public partial class Account
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel Manage;
        protected global::System.Web.UI.WebControls.TextBox searchText;
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.WebControls.Button del_button;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected global::System.Web.UI.WebControls.Panel EditPwd;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.TextBox TextBox2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
