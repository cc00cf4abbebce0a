namespace BrivaNor.Admin.Person
{
    public partial class EditResume
    {
        protected global::BrivaNor.Person.WillJob.UC_Edit UC_Edit1;
    }
}
