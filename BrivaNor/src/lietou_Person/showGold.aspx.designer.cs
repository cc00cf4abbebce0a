namespace BrivaNor.lietou_Person
{
    public partial class showGold
    {
        protected global::BrivaNor.lietou_Person.ascx.renzhen_dh renzhen_dh;

        protected global::System.Web.UI.WebControls.Repeater goldlist;
    }
}
