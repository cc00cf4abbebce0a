namespace BrivaNor.Person.WillJob
{
    public partial class Edit
    {
        protected global::BrivaNor.Person.WillJob.UC_Edit UC_Edit1;
    }
}
