namespace BrivaNor.M.Company
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Image img_CompanyLogo;
        protected global::System.Web.UI.WebControls.Label l_CompanyName;
        protected global::System.Web.UI.WebControls.Panel p_need_approve;
        protected global::System.Web.UI.WebControls.Panel p_overtime;
        protected global::System.Web.UI.WebControls.Label l_LookCount;
        protected global::System.Web.UI.WebControls.Label l_InvitationNum;
        protected global::System.Web.UI.WebControls.Label l_ApplyJobNum;
        protected global::System.Web.UI.WebControls.Label l_FavoriteResumes;
        protected global::System.Web.UI.WebControls.Label l_PostNum;
    }
}
