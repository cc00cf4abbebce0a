namespace BrivaNor.Hunter
{
    public partial class UploadResume
    {
        protected global::BrivaNor.UC.Common.TopBar TopBar1;
        protected global::BrivaNor.UC.Common.Nav Nav;
        protected global::BrivaNor.Hunter.UC.SubNav SubNav;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Name;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox TextBox_NowPost;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Tel;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Mobile;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Email;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.ImageButton btn_submit;
        protected global::System.Web.UI.WebControls.Panel Panel_message;
        protected global::System.Web.UI.WebControls.Label Label_message;
    }
}
