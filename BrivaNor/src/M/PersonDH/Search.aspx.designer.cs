namespace BrivaNor.M.PersonDH
{
    public partial class Search
    {
        protected global::BrivaNor.M.UC.Ctrls.DropDownList4Search DDL_JobTree;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList4Search DDL_City;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList4Search DDL_JobType;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList4Search DDL_PublishDate;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList4Search DDL_TradeTree;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList4Search DDL_Salary;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList4Search DDL_Edu;
    }
}
