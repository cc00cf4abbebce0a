/*
 * Fills the HR tool page's ten repeaters, each from its own XML file, List_1.xml to List_10.xml
 * under ~/AppData/HRTool, and marks HRTool as the current navigation item.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.HRTool
{
	public class Default : System.Web.UI.Page
	{
		protected BrivaNor.UC.Common.TopBar TopBar1;
		protected BrivaNor.UC.Common.Nav Nav;
		protected Repeater Repeater1;
		protected Repeater Repeater2;
		protected Repeater Repeater3;
		protected Repeater Repeater4;
		protected Repeater Repeater5;
		protected Repeater Repeater6;
		protected Repeater Repeater7;
		protected Repeater Repeater8;
		protected Repeater Repeater9;
		protected Repeater Repeater10;

		protected void Page_Load(object sender, EventArgs e)
		{
			// The nav item is set on every request, but binding happens only on first load;
			// postbacks rely on the repeaters' view state.
			Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.HRTool;

			if (!Page.IsPostBack)
			{
				BindCtrls();
			}
		}

		/// <summary>
		/// The Repeater number matches the file index, so Repeater3 shows List_3.xml.
		/// </summary>
		private void BindCtrls()
		{
			this.Repeater1.DataSource = ReadData(1);
			this.Repeater1.DataBind();
			this.Repeater2.DataSource = ReadData(2);
			this.Repeater2.DataBind();
			this.Repeater3.DataSource = ReadData(3);
			this.Repeater3.DataBind();
			this.Repeater4.DataSource = ReadData(4);
			this.Repeater4.DataBind();
			this.Repeater5.DataSource = ReadData(5);
			this.Repeater5.DataBind();
			this.Repeater6.DataSource = ReadData(6);
			this.Repeater6.DataBind();
			this.Repeater7.DataSource = ReadData(7);
			this.Repeater7.DataBind();
			this.Repeater8.DataSource = ReadData(8);
			this.Repeater8.DataBind();
			this.Repeater9.DataSource = ReadData(9);
			this.Repeater9.DataBind();
			this.Repeater10.DataSource = ReadData(10);
			this.Repeater10.DataBind(); 
		}

		private DataSet ReadData(int index)
		{
			DataSet ds = new DataSet();
			// ReadXml infers the schema from the file itself, and a missing file throws. A
			// Repeater bound to a DataSet without a DataMember uses its first table.
			ds.ReadXml(Server.MapPath(String.Format("~/AppData/HRTool/List_{0}.xml", index)));
			return ds;
		}
	}

}
