namespace BrivaNor.Company.Register
{
    public partial class UploadZhiZhao
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
