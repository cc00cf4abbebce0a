namespace BrivaNor.wap
{
    public partial class LCompany
    {
        protected global::BrivaNor.wap.PageTop Top;

        protected global::System.Web.UI.WebControls.Panel jbzl;

        protected global::System.Web.UI.WebControls.Repeater qyzl;

        protected global::System.Web.UI.WebControls.Panel zpzw_Panel;

        protected global::System.Web.UI.WebControls.Repeater zplist;

        protected global::System.Web.UI.WebControls.Panel jtzw;

        protected global::System.Web.UI.WebControls.Repeater jtzplist;

        protected global::System.Web.UI.WebControls.Panel lxfs_Panel;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lxfs_text;

        protected global::System.Web.UI.WebControls.Repeater lxfs;

        protected global::BrivaNor.wap.footer footer;
    }
}
