namespace BrivaNor.M.Company.Post
{
    public partial class UC_PostList
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Panel Panel_data;

        protected global::System.Web.UI.WebControls.GridView ItemList;

        protected global::BrivaNor.BLL.Ctrls.MobilePager Pager1;

        protected global::System.Web.UI.WebControls.Panel Panel_nodata;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
