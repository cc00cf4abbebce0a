namespace BrivaNor.UC.Players
{
    public partial class Player
    {
        protected global::System.Web.UI.WebControls.Label l_video;
    }
}
