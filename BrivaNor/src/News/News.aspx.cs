/*
 * Shows one news article, reading its id from a value like "123.html". This runs on every request,
 * postbacks included. For a host other than "www", it first reads that subdomain's display name,
 * key and description. Administrators can delete an article or flip its orders or marquee flag
 * through the "Action" parameter; each of these transfers to default.aspx before the article is
 * shown. Otherwise it increments the view count and loads the row, redirecting home if the row is
 * missing. It then builds HTML-encoded previous and next links by neighbouring id and data-binds
 * the whole page.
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
using BrivaNor.Code;
using ClassLibrary1;
namespace BrivaNor.News
{
    public partial class News : Class1
    {
        /// <summary>
        /// BindNews fills these strings. str_Order and str_Marquee hold the loaded row's flag
        /// values as text.
        /// </summary>
        public string str_title, str_Order, str_Marquee;
        public string upNews;
        public string NextNews;
        public string s_style;
        public string fzName;
        public string fz_key;
        public string fz_de;
        public string ClassName = "全部文章";

        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.News;

            BindNews();
        }
        private void BindNews()
        {
            // The ".html" suffix is removed before conversion, so "123.html" gives 123. A null
            // value converts to 0, and non-numeric text throws FormatException.
            int id = Convert.ToInt32(q("id")?.Replace(".html", ""));
            string host = strClass.HostString();
            if (host != "www")
            {
                SqlDataReader reader = Host.host_TitleName(host);
                // Only the first row is read; if the host has no row, the three subdomain fields
                // stay null.
                if (reader.Read())
                {
                    fzName = reader["Host_CnName"].ToString();
                    fz_key = reader["Host_key"].ToString();
                    fz_de = reader["Host_De"].ToString();
                }
                reader.Close();
            }
            // Server.Transfer ends this page's execution, so after a delete none of the display
            // code below runs.
            if (q("Action") == "Del" && BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                MysqlExecute("delete from [Article_Content] where id=" + id);
                Server.Transfer("default.aspx");
            }
            if (q("Action") == "orders" && BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                string sSql;
                // The toggle queries use the unparsed id value, not the integer parsed above.
                string id1 = q("id");

                DataRow dr = MyDataSet("select [orders] from [article_content] where id=" + id1, "ordersTable").Tables[0].Rows[0];

                // A stored "0" becomes 1, and any other value becomes 0.
                if (dr[0].ToString() == "0")
                {
                    sSql = "update [article_content] set [orders]=1 where id=" + id1;
                }
                else
                {
                    sSql = "update [article_content] set [orders]=0 where id=" + id1;
                }
                MysqlExecute(sSql);
                Server.Transfer("default.aspx");
            }
            if (q("Action") == "marquee" && BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                string id1 = q("id");

                // This works like the orders toggle, but the marquee flag is written as the quoted
                // text '1' or '0'.
                DataRow dr = MyDataSet("select [marquee] from [article_content] where id =" + id1, "marqueeTable").Tables[0].Rows[0];

                if (dr[0].ToString() == "0")
                {
                    MysqlExecute("update [article_content] set [marquee] = '1' where id=" + id1);
                }
                else
                {
                    MysqlExecute("update [article_content] set [marquee] = '0' where id=" + id1);
                }
                Server.Transfer("default.aspx");
            }

            // The view count is incremented before the existence check, so the update also runs
            // for ids that match no row.
            string str_look = "update [Article_Content] set LookCount=LookCount+1 where id=" + id;
            MysqlExecute(str_look);
            DataTable newsTable = MyDataSet("select * from [Article_Content] where id=" + id, "newstb_body").Tables[0];
            if (newsTable.Rows.Count > 0)
            {
                news.DataSource = newsTable.DefaultView;
                str_title = newsTable.Rows[0]["title"].ToString();
                str_Order = newsTable.Rows[0]["orders"].ToString();
                str_Marquee = newsTable.Rows[0]["marquee"].ToString();
            }
            else {
                // Response.Redirect ends the response here, so the previous and next links are not
                // built for a missing article.
                Response.Redirect("/default.aspx");
            }

            // The previous article is the highest id below the current one, and the next article
            // is the lowest id above it. Both titles are HTML-encoded for the tooltip and the link
            // text.
            DataTable upTable = MyDataSet("select top 1 [id],[title] from [Article_Content] where id < '" + id + "' order by id desc", "upNews").Tables[0];
            if (upTable.Rows.Count > 0)
            {
                upNews = "<a href=\"../news/news.aspx?id=" + upTable.Rows[0]["id"].ToString() + ".html\" title=\"" + HttpUtility.HtmlEncode(upTable.Rows[0]["title"].ToString()) + "\">" + HttpUtility.HtmlEncode(upTable.Rows[0]["title"].ToString()) + "</a>";
            }
            else
            {
                // When there is no neighbour, the link points to the application-wide "PageUrl"
                // value.
                upNews = "<a href=\"" + Application["PageUrl"] + "\">前面已经没有文章咯^_^</a>";
            }

            DataTable nextTable = MyDataSet("select top 1 [id],[title] from [Article_Content] where id > '" + id + "' order by id asc", "nextNews").Tables[0];
            if (nextTable.Rows.Count > 0)
            {
                NextNews = "<a href=\"../news/news.aspx?id=" + nextTable.Rows[0]["id"].ToString() + ".html\" title=\"" + HttpUtility.HtmlEncode(nextTable.Rows[0]["title"].ToString()) + "\">" + HttpUtility.HtmlEncode(nextTable.Rows[0]["title"].ToString()) + "</a>";
            }
            else
            {
                NextNews = "<a href=\"" + Application["PageUrl"] + "\">后面已经没有文章咯^_^</a>";
            }

            // This binds the news repeater and every data-binding expression on the page at once,
            // so it must come after all the fields above are set.
            Page.DataBind();
        }
        /// <summary>
        /// Each repeater item shows its Admin_Manage block only to administrators; the block is
        /// left unchanged for everyone else.
        /// </summary>
        protected void news_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                HtmlGenericControl div = (HtmlGenericControl)e.Item.FindControl("Admin_Manage");
                div.Visible = true;
            }
        }
    }
}
