namespace BrivaNor.Admin
{
    public partial class Admin_School_Basemeans
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel Manage;
        protected global::System.Web.UI.WebControls.TextBox searchText;
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.WebControls.Button del_button;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
    }
}
