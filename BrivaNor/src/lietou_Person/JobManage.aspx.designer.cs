namespace BrivaNor.lietou_Person
{
    public partial class JobManage
    {
        protected global::System.Web.UI.WebControls.Repeater RP1;
    }
}
