namespace BrivaNor.School
{
    public partial class UpPic
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected left_DH Left_dh;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected ascx_PageFooter PageFooter;
    }
}
