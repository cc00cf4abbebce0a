namespace WxPayAPI.pay
{
    public partial class ResultPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
