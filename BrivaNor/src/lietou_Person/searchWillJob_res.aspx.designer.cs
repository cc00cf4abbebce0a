namespace BrivaNor.lietou_Person
{
    public partial class searchWillJob_res
    {
        protected global::System.Web.UI.WebControls.Repeater willjobList;
    }
}
