namespace BrivaNor.UC.Common
{
    public partial class Top
    {
        protected global::BrivaNor.UC.AD.FastAD FastAD1;

        protected global::System.Web.UI.WebControls.Label l_phone;
    }
}
