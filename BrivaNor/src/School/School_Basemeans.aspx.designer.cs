namespace BrivaNor.School
{
    public partial class School_Basemeans
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected global::System.Web.UI.WebControls.Repeater C_student;
        protected global::System.Web.UI.WebControls.Repeater newList;
        protected global::System.Web.UI.WebControls.Repeater school;
        protected ascx_PageFooter PageFooter;
    }
}
