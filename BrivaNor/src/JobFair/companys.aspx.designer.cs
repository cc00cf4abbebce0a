namespace BrivaNor.JobFair
{
    public partial class Companys
    {
        protected global::BrivaNor.UC.Common.Nav Nav1;
        protected global::BrivaNor.JobFair.UC.SubNav SubNav2;
        protected global::System.Web.UI.WebControls.Image TopImage;
        protected global::System.Web.UI.WebControls.HyperLink link_download;
        protected global::System.Web.UI.WebControls.HyperLink link_map;
        protected global::System.Web.UI.WebControls.HyperLink link_company;
        protected global::System.Web.UI.WebControls.Label l_Title;
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.Repeater rp_companys;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
        protected global::BrivaNor.BLL.Ctrls.Pager Pager1;
        protected global::System.Web.UI.WebControls.Repeater rp_jobfairs;
        protected global::BrivaNor.News.UC.TopNews TopNews1;
    }
}
