/*
 * Shows one column of PageAbout chosen by Action: gywm reads aboutme and lxwm reads Contace. The
 * value from the first row goes into the public Content field.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace BrivaNor.wap
{
    public partial class about : Class1
    {
        public string Content;
        protected void Page_Load(object sender, EventArgs e)
        {
            string sql = "";
            if (q("Action") == "gywm")
            {
                sql = " aboutme ";
            }
            if (q("Action") == "lxwm")
            {
                sql = " Contace ";
            }
            // Any other Action returns here and leaves Content null.
            if (sql == "")
            {
                return;
            }
            SqlDataReader reader1 = MyDataReader("select" + sql + "from PageAbout");
            if (reader1.Read())
            {
                Content = reader1[0].ToString();
            }
            reader1.Close();
            reader1.Dispose();
        }
    }
}
