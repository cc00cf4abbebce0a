namespace BrivaNor.Person
{
    public partial class FlashPic_Up
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
