namespace BrivaNor.M.UC.Ctrls
{
    public partial class DropDownList4Search
    {
        protected global::System.Web.UI.WebControls.Label l_out_html;
        protected global::System.Web.UI.WebControls.TextBox hd_Value;
        protected global::System.Web.UI.WebControls.TextBox hd_Text;
    }
}
