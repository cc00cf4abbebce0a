namespace BrivaNor.lietou_Person
{
    public partial class Layer_tuijian
    {
        protected global::System.Web.UI.WebControls.DropDownList tj_ddl;
    }
}
