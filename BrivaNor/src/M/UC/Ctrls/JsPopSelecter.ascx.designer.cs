namespace BrivaNor.M.UC.Ctrls
{
    public partial class JsPopSelecter
    {
        protected global::System.Web.UI.WebControls.Label l_out_html;
    }
}
