namespace BrivaNor.Company
{
    public partial class Default
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::System.Web.UI.WebControls.Label l_CompanyName;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl agentDiv;
        protected global::System.Web.UI.WebControls.Panel p_need_approve;
        protected global::System.Web.UI.WebControls.Image img_CompanyLogo;
        protected global::System.Web.UI.WebControls.Label l_LookCount;
        protected global::System.Web.UI.WebControls.Label l_InvitationNum;
        protected global::System.Web.UI.WebControls.Label l_ApplyJobNum;
        protected global::System.Web.UI.WebControls.Label l_FavoriteResumes;
        protected global::System.Web.UI.WebControls.Label l_PostNum;
        protected global::System.Web.UI.WebControls.Panel p_overtime;
        protected global::System.Web.UI.WebControls.Panel Panel_data_applyjob;
        protected global::System.Web.UI.WebControls.GridView ItemList_applyjob;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata_applyjob;
        protected global::System.Web.UI.WebControls.Panel Panel_data_Invitation;
        protected global::System.Web.UI.WebControls.GridView ItemList_Invitation;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata_Invitation;
        protected global::System.Web.UI.WebControls.Panel Panel_data_downloaded;
        protected global::System.Web.UI.WebControls.GridView ItemList_downloaded;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata_downloaded;
        protected global::System.Web.UI.WebControls.Panel Panel_dataPanel_nodata_notebook;
        protected global::System.Web.UI.WebControls.Repeater rp_Panel_nodata_notebook;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata_notebook;
        protected global::System.Web.UI.WebControls.Label l_RemainAmount;
        protected global::System.Web.UI.WebControls.GridView GridView_Team2;
        protected global::System.Web.UI.WebControls.Label l_account_status_BaoType;
    }
}
