namespace BrivaNor
{
    public partial class Admin_Admin_Article
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel top_GG;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea editor_GG;
        protected global::System.Web.UI.WebControls.Button top_GG_Button;
        protected global::System.Web.UI.WebControls.Panel Add;
        protected global::System.Web.UI.WebControls.DropDownList Add_DDL;
        protected global::System.Web.UI.WebControls.DropDownList ArticleFrom;
        protected global::System.Web.UI.WebControls.DropDownList TitleColor;
        protected global::System.Web.UI.WebControls.TextBox Add_Title;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox Add_User;
        protected global::System.Web.UI.WebControls.TextBox Add_laiyuan;
        protected global::System.Web.UI.WebControls.TextBox Add_Time;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea Article_Text;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Panel Manage_Article;
        protected global::System.Web.UI.WebControls.DropDownList DDL_Look;
        protected global::System.Web.UI.WebControls.Button Look_NewsType;
        protected global::System.Web.UI.WebControls.TextBox SearchText;
        protected global::System.Web.UI.WebControls.Button Search_Button;
        protected global::System.Web.UI.WebControls.Repeater Manage_News;
        protected global::System.Web.UI.WebControls.Button CRHTML_Button;
        protected global::System.Web.UI.WebControls.Button DelNews_Button;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
    }
}
