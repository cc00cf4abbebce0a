namespace BrivaNor.lietou_Person
{
    public partial class ztMyList
    {
        protected global::BrivaNor.lietou_Person.ascx.zt_LeftDH zt_LeftDH;

        protected global::System.Web.UI.WebControls.Repeater ztList;
    }
}
