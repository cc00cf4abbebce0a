/*
 * Renders the HR tool page. It marks HRTool as the current navigation item, then on the first
 * request loads ten XML files into ten repeaters, with file List_n.xml feeding Repeater n.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.UC;

namespace BrivaNor.HRTool
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.HRTool;

            // Binding only on the first load lets the repeaters restore their items from view
            // state on postbacks instead of rereading the files.
            if (!this.Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        private void BindCtrls()
        {
            Repeater1.DataSource = ReadData(1);
            Repeater1.DataBind();

            Repeater2.DataSource = ReadData(2);
            Repeater2.DataBind();

            Repeater3.DataSource = ReadData(3);
            Repeater3.DataBind();

            Repeater4.DataSource = ReadData(4);
            Repeater4.DataBind();

            Repeater5.DataSource = ReadData(5);
            Repeater5.DataBind();

            Repeater6.DataSource = ReadData(6);
            Repeater6.DataBind();

            Repeater7.DataSource = ReadData(7);
            Repeater7.DataBind();

            Repeater8.DataSource = ReadData(8);
            Repeater8.DataBind();

            Repeater9.DataSource = ReadData(9);
            Repeater9.DataBind();

            Repeater10.DataSource = ReadData(10);
            Repeater10.DataBind();
        }

        private DataSet ReadData(int index)
        {
            DataSet ds = new DataSet();
            // The path is resolved against the application root, so index 3 reads
            // ~/AppData/HRTool/List_3.xml; a missing file makes ReadXml throw.
            ds.ReadXml(Server.MapPath("~/AppData/HRTool/List_" + index + ".xml"));
            return ds;
        }
    }
}
