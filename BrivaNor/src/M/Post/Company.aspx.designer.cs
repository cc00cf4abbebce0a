namespace BrivaNor.M.Post
{
    public partial class Company
    {
        protected global::System.Web.UI.WebControls.Repeater rp_company_details;
        protected global::BrivaNor.M.PersonDH.UC.Job_List_Template2 Job_List_Template1;
    }
}
