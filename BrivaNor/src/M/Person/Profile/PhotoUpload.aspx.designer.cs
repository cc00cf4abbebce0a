namespace BrivaNor.M.Person.Profile
{
    public partial class Photo
    {
        protected global::System.Web.UI.WebControls.Image img_face;
        protected global::System.Web.UI.WebControls.FileUpload file_Picture;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Button btn_save;
    }
}
