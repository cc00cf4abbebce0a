namespace BrivaNor.lietou_Person
{
    public partial class jianli_resumelist
    {
        protected global::BrivaNor.lietou_Person.ascx.jianli_child_dh jianli_child_dh;
        protected global::System.Web.UI.WebControls.Repeater resumeList;
    }
}
