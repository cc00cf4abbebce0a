namespace BrivaNor.lietou_Person
{
    public partial class editpwd
    {
        protected global::System.Web.UI.WebControls.Button editPwdButton;
    }
}
