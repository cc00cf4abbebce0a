namespace BrivaNor.PersonDH
{
    public partial class heightZW
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::BrivaNor.ascx.PersonTop PageTop;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList3;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden workadd;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.Repeater Companyzp;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected global::System.Web.UI.WebControls.Repeater pic_Company;
        protected global::System.Web.UI.WebControls.Repeater tj_Company;
        protected ascx_PageFooter PageFoot;
    }
}
