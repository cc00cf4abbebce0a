namespace BrivaNor.M.Company.Profile
{
    public partial class Logo
    {
        protected global::System.Web.UI.WebControls.Image img_face;
        protected global::System.Web.UI.WebControls.FileUpload file_Picture;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Button btn_save;
    }
}
