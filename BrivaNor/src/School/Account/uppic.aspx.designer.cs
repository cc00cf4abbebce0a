namespace BrivaNor.School.Account
{
    public partial class UpPic
    {
        protected global::BrivaNor.UC.Common.Nav Nav2;
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
        protected global::BrivaNor.School.Account.LeftMenu LeftMenu1;
        protected global::System.Web.UI.WebControls.Image img_logo;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.LinkButton btn_submit;
    }
}
