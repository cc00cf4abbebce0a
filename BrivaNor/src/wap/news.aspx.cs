/*
 * Binds a single article, chosen by the id query parameter, on first load.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.wap
{
    public partial class news : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // An empty or null id yields 0, since Convert.ToInt32 of null is 0. Parsing to int
                // keeps the concatenated SQL numeric, and a non-numeric id throws.
                int id = Convert.ToInt32((q("id") == string.Empty ? "0" : q("id")));
                newsRP.DataSource = MyDataSet("select * from Article_Content where id=" + id, "newstb");
                newsRP.DataBind();
            }
        }
    }
}
