namespace BrivaNor.CompanyDH
{
    public partial class Latest
    {
        protected global::BrivaNor.CompanyDH.UC.Filter Filter1;
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder_List;
    }
}
