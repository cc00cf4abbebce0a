namespace BrivaNor.Company.Profile
{
    public partial class Logo
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;

        protected global::BrivaNor.Company.Profile.Menu Menu1;

        protected global::System.Web.UI.WebControls.Image img_face;

        protected global::System.Web.UI.WebControls.FileUpload file_Picture;

        protected global::System.Web.UI.WebControls.ImageButton btn_save;
    }
}
