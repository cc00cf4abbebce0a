namespace BrivaNor.wap
{
    public partial class login
    {
        protected global::BrivaNor.wap.PageTop Top;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit btn_Submit;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::BrivaNor.wap.footer footer;
    }
}
