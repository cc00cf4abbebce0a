namespace BrivaNor
{
    public partial class Company_Login_Out
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
