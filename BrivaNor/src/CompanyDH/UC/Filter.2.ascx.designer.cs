namespace BrivaNor.CompanyDH.UC
{
    public partial class Filter
    {
        protected global::System.Web.UI.WebControls.Repeater rp_Filter_PublishDate;
        protected global::System.Web.UI.WebControls.Repeater rp_Filter_Exp;
        protected global::System.Web.UI.WebControls.Repeater rp_Filter_Age;
        protected global::System.Web.UI.WebControls.Repeater rp_Filter_Edu;
        protected global::System.Web.UI.WebControls.Repeater rp_Filter_JobType;
    }
}
