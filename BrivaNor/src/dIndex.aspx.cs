/*
 * On first load, fills two lists from fixed SQL. The first holds approved text-link friend sites
 * with HostClass -1, in descending orderID. The second holds the eight newest articles whose
 * orders column is 1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassLibrary1;
using System.Data.SqlClient;

namespace BrivaNor
{
    public partial class dIndex : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string sql = "select * from [FriendSite] where PageOk='已通过审核' and PageType='文字链接' and HostClass='-1' order by [orderID] desc";
                // No parameters are passed because the query text has no placeholders.
                DataList2.DataSource = Code.DbHelper.ExecuteTable(CommandType.Text, sql, null).DefaultView;
                DataList2.DataBind();

                news.DataSource = Code.DbHelper.ExecuteTable(CommandType.Text, "SELECT TOP (8) id, Title, TitleColor FROM Article_Content where orders=1 order by id desc", null).DefaultView;
                news.DataBind();
            }
        }
    }
}
