namespace BrivaNor.lietou_Person
{
    public partial class editbasic
    {
        protected global::BrivaNor.lietou_Person.ascx.renzhen_dh renzhen_dh;
    }
}
