namespace BrivaNor.Admin
{
    public partial class Vote
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel AddVote;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.TextBox TextBox2;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Panel ManageVote;
        protected global::System.Web.UI.WebControls.Repeater RP1;
        protected global::System.Web.UI.WebControls.Label LbRecord;
        protected global::System.Web.UI.WebControls.Label CurrentPage;
        protected global::System.Web.UI.WebControls.Label TotalPage;
        protected global::System.Web.UI.WebControls.Label LbPageRecord;
        protected global::System.Web.UI.WebControls.HyperLink Linkhead;
        protected global::System.Web.UI.WebControls.HyperLink LinkPrev;
        protected global::System.Web.UI.WebControls.HyperLink LinkNext;
        protected global::System.Web.UI.WebControls.HyperLink LinkFoot;
    }
}
