namespace BrivaNor
{
    public partial class Companyzp
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.DropDownList DropDownList3;
        protected System.Web.UI.HtmlControls.HtmlInputHidden workadd;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Repeater RP1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected System.Web.UI.WebControls.Repeater Rpnews;
        protected System.Web.UI.WebControls.Repeater RnRCJL;
        protected ascx_PageFooter PageFooter;
    }
}
