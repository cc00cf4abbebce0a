namespace BrivaNor.Company.Profile
{
    public partial class VCR
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;

        protected Menu Menu1;

        protected global::System.Web.UI.WebControls.Panel p_no_video;

        protected global::System.Web.UI.WebControls.Panel p_video;

        protected global::System.Web.UI.WebControls.Label l_video;

        protected global::System.Web.UI.WebControls.TextBox t_VideoUrl;

        protected global::System.Web.UI.WebControls.Label l_video_status;

        protected global::System.Web.UI.WebControls.ImageButton btn_save;
    }
}
