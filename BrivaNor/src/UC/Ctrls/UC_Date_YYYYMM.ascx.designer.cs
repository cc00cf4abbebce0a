namespace BrivaNor.UC.Ctrls
{
    public partial class UC_Date_YYYYMM
    {
        protected global::System.Web.UI.WebControls.DropDownList ddl_year;

        protected global::System.Web.UI.WebControls.DropDownList ddl_month;
    }
}
