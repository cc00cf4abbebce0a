namespace BrivaNor.Admin.Video
{
    public partial class VideoPreview
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label l_video;
    }
}
