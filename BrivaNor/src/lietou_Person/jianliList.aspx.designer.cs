namespace BrivaNor.lietou_Person
{
    public partial class jianliList
    {
        protected global::BrivaNor.lietou_Person.ascx.jianli_child_dh jianli_child_dh;
        protected global::System.Web.UI.WebControls.Repeater groupList;
        protected global::System.Web.UI.WebControls.Repeater jobList;
        protected global::System.Web.UI.WebControls.Repeater grouplayerList;
        protected global::System.Web.UI.WebControls.Repeater colleagues;
    }
}
