namespace BrivaNor.Admin
{
    public partial class About
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea FreeTextBox1;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
