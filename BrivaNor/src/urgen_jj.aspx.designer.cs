namespace BrivaNor
{
    public partial class urgen_jj
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList3;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.Repeater Companyzp;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected global::System.Web.UI.WebControls.Repeater Rpnews;
        protected global::System.Web.UI.WebControls.Repeater hot_zw;
        protected ascx_PageFooter PageFooter;
    }
}
