namespace BrivaNor.lietou_Person
{
    public partial class addJob
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm addJobForm;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.DropDownList companyguimo;
        protected global::System.Web.UI.WebControls.DropDownList jobxl;
        protected global::System.Web.UI.WebControls.CheckBoxList Language;
    }
}
