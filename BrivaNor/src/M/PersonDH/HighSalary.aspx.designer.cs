namespace BrivaNor.M.PersonDH
{
    public partial class HighSalary
    {
        protected global::BrivaNor.M.PersonDH.UC.Job_List Job_List;
    }
}
