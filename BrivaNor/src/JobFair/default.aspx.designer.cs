namespace BrivaNor.JobFair
{
    public partial class Default
    {
        protected global::BrivaNor.UC.Common.Nav Nav1;
        protected global::BrivaNor.JobFair.UC.SubNav SubNav2;
        protected global::BrivaNor.UC.Account.SideLogin SideLogin1;
        protected global::BrivaNor.News.UC.TopNews TopNews1;
        protected global::System.Web.UI.WebControls.HyperLink link_news;
        protected global::System.Web.UI.WebControls.Repeater rp_ads;
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.Repeater rp_jobfairs;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
        protected global::BrivaNor.BLL.Ctrls.Pager Pager1;
    }
}
