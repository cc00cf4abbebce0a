namespace BrivaNor.lietou_Person
{
    public partial class tuijian_Soldaria
    {
        protected global::System.Web.UI.WebControls.Repeater tuijianList;
    }
}
