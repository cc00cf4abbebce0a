namespace BrivaNor
{
    public partial class newsallid
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected global::System.Web.UI.WebControls.TreeView TreeView1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.Button SearchArticle_Button;
        protected global::System.Web.UI.WebControls.Repeater lefttop;
        protected global::System.Web.UI.WebControls.Repeater lefttop2;
        protected global::System.Web.UI.WebControls.Repeater NewsallID_RP;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected ascx_PageFooter PageFooter;
    }
}
