namespace BrivaNor.Admin
{
    public partial class Admin_School_Message
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel Manage;
        protected global::System.Web.UI.WebControls.TextBox searchText;
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.WebControls.Button del_button;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected global::System.Web.UI.WebControls.Panel EditMessage;
        protected global::System.Web.UI.WebControls.TextBox message_title;
        protected global::System.Web.UI.WebControls.DropDownList TitleColor;
        protected global::System.Web.UI.WebControls.TextBox message_Content;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
