namespace BrivaNor.Admin
{
    public partial class Template
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.Button LookCode_Button;
        protected global::System.Web.UI.WebControls.Button BackUp_Button;
        protected global::System.Web.UI.WebControls.TextBox Template_Text;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Restore_Button;
        protected global::System.Web.UI.WebControls.Literal Literal1;
    }
}
