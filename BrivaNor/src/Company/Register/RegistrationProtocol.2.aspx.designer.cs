namespace BrivaNor.Company.Register
{
    public partial class RegistrationProtocol
    {
        protected global::BrivaNor.UC.Common.Nav Nav2;
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
        protected global::System.Web.UI.WebControls.Label l_RegisterReadMe;
    }
}
