namespace BrivaNor.UC.Ctrls
{
    public partial class DropDownList
    {
        protected global::System.Web.UI.WebControls.Repeater ddl_items;

        protected global::System.Web.UI.WebControls.TextBox hd_Value;

        protected global::System.Web.UI.WebControls.TextBox hd_Text;
    }
}
