namespace BrivaNor.UC.Ctrls
{
    public partial class PopDivSelecter
    {
        protected global::System.Web.UI.WebControls.TextBox hd_Value;

        protected global::System.Web.UI.WebControls.TextBox hd_Text;
    }
}
