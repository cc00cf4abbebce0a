namespace BrivaNor
{
	public partial class Company_Default1
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Panel guoqiPanel;
		protected System.Web.UI.WebControls.Label sendypapp;
		protected System.Web.UI.WebControls.Label issuejob;
		protected System.Web.UI.WebControls.Label favocount;
		protected System.Web.UI.WebControls.Label qiuzhicount;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl famousdiv;
		protected System.Web.UI.HtmlControls.HtmlGenericControl changediv;
		protected System.Web.UI.WebControls.Repeater RP_Team;
		protected System.Web.UI.WebControls.Repeater RP_Team2;
	}
}
