/*
 * Code-behind for a user control; its load handler does no work.
 */
using System;

namespace BrivaNor.Company.Account
{
	public partial class Menu : System.Web.UI.UserControl
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
