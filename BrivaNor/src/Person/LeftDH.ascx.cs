/*
 * Finds the logged-in person's id from the name in the User cookie. The inner join with willjob
 * means only people who also have a willjob row are found. Without the cookie, session is "-0";
 * when no row matches, session_id is "0".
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
 

namespace BrivaNor.Person
{
    public class LeftDH : System.Web.UI.UserControl
    {
        public string session;  
        public string session_id;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Cookies["User"] != null)
            {
                session = Request.Cookies["User"]["name"];
            }
            else
            {
                session = "-0";
            }
 
            // Doubling single quotes keeps the name inside the literal. If several willjob rows
            // match, only the first row read is used.
            SqlDataReader dr = BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text, "select t1.id, t1.pname, t1.realname, t2.pname from Person_Basemeans as t1 inner join willjob as t2 on (t1.pname = t2.pname) where t1.pname='" + (session ?? "").Replace("'", "''") + "'");
            if (dr.Read()) {
                session_id = dr[0].ToString(); 
            }
            else
            {
                session_id = "0";
            }
            dr.Close();
            dr.Dispose();
 
        }
    }
}
