/*
 * Fills the page header on every request: it shows the configured phone number and looks up the
 * header image for the current host in the Host table, exposing it through the public top_img
 * field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using System.Data.Common;
using ClassLibrary1;
using BrivaNor.BLL.Config;

namespace BrivaNor.UC.Common
{
    public partial class Top : System.Web.UI.UserControl
    {
        public string top_img;
        protected void Page_Load(object sender, EventArgs e)
        {
            UIConfig ui = new UIConfig();
            l_phone.Text = ui.Phone;

            string hostStr = strClass.HostString();
            // The host name goes in as a parameter, and a null host is sent as an empty string.
            using (SqlDataReader dr_top=
                       DbHelper.ExecuteReader(CommandType.Text, "select * from [Host] where Host_EnName=@Host_EnName", new DbParameter[] { new SqlParameter("@Host_EnName", hostStr ?? "") }))
            {
                // Only the first matching row is read; with no row, top_img stays null.
                if (dr_top.Read())
                {
                    top_img = dr_top["Host_Img"].ToString();
                }
            }
        }
    }
}
