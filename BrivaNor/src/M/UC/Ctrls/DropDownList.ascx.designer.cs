namespace BrivaNor.M.UC.Ctrls
{
    public partial class DropDownList
    {
        protected global::System.Web.UI.WebControls.Label l_require;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator require_message;
        protected global::System.Web.UI.WebControls.Label t_Ctrl;
        protected global::System.Web.UI.WebControls.Label l_out_html;
        protected global::System.Web.UI.WebControls.TextBox hd_Value;
        protected global::System.Web.UI.WebControls.TextBox hd_Text;
    }
}
