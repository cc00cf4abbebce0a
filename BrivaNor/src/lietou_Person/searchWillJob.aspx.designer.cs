namespace BrivaNor.lietou_Person
{
    public partial class searchWillJob
    {
        protected global::System.Web.UI.WebControls.DropDownList xueli;

        protected global::System.Web.UI.WebControls.DropDownList workyear;
    }
}
