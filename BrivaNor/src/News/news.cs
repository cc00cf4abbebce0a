/*
 * Shows one article page and also serves admin actions on it. BindNews takes the article id, looks
 * up subdomain details, and for admins handles delete and the top and scroll toggles through
 * "Action", each ending by transferring to default.aspx. Otherwise it increments the view count
 * and loads the article row, redirecting home if there is none. It then builds the previous and
 * next links before one Page.DataBind evaluates every binding expression. news_ItemDataBound
 * reveals the admin panel in each repeater item.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.Code;
using BrivaNor.BLL.News;
using BrivaNor.UC.Common;
namespace BrivaNor.News
{
    public class News : Class1
    {
        /// <summary>
        /// These public strings are read by binding expressions in the markup, so they must be set
        /// before Page.DataBind at the end of BindNews.
        /// </summary>
        public string str_title;
        public string str_Order;
        public string str_Marquee;
        public string upNews;
        public string NextNews;
        public string s_style;
        public string fzName;
        public string fz_key;
        public string fz_de;
        public string ClassName = "全部文章";

        protected BrivaNor.UC.Common.Nav Nav1;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected System.Web.UI.WebControls.Repeater news;
        protected BrivaNor.News.UC.TopNews TopNews1;
        protected BrivaNor.News.UC.TopNews TopNews2;

        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = NavItem.News; 
            BindNews();
        }

        void BindNews()
        {

            // Convert.ToInt32 turns a null value into 0 and throws on text that is not an integer,
            // so the id is always an int before it reaches the SQL strings.
            int art_ID = Convert.ToInt32(q("id"));

            string subDomain = ClassLibrary1.strClass.HostString();
            // Only non-www hosts look up display name, keywords and description; on www those
            // three fields stay null.
            if (subDomain != "www")
            {
                SqlDataReader dr1 = Host.host_TitleName(subDomain);
                // Only the first row is read, and the reader is closed right after.
                if (dr1.Read())
                {
                    fzName = dr1["Host_CnName"].ToString();
                    fz_key = dr1["Host_key"].ToString();
                    fz_de = dr1["Host_De"].ToString();
                }
                dr1.Close();
            }


            // Each admin action needs both the matching Action and IsAdmin. Server.Transfer ends
            // the current request, so nothing below runs after an action.
            if (q("Action") == "Del" && BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                MysqlExecute("delete from [Article_Content] where id=" + art_ID.ToString());
                Server.Transfer("default.aspx");
            }

            //置顶操作
            if (q("Action") == "orders" && BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                string str="";
                String myid = art_ID.ToString();
                DataSet orders = MyDataSet("select [orders] from [article_content] where id=" + myid, "ordersTable");

                // Toggles the top flag: a stored "0" becomes 1, and anything else becomes 0.
                if (orders.Tables[0].Rows[0][0].ToString() == "0")
                {
                    str = "update [article_content] set [orders]=1 where id=" + myid;
                }
                else
                {
                    str = "update [article_content] set [orders]=0 where id=" + myid;
                }
                MysqlExecute(str);
                Server.Transfer("default.aspx");
            }

            //滚动操作
            if (q("Action") == "marquee" && BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                String myid = art_ID.ToString();
                DataSet marquee = MyDataSet("select [marquee] from [article_content] where id =" + myid, "marqueeTable");

                // Same toggle for the scroll flag, written as the strings '1' and '0'.
                if (marquee.Tables[0].Rows[0][0].ToString() == "0")
                {
                    MysqlExecute("update [article_content] set [marquee] = '1' where id=" + myid);
                }
                else
                {
                    MysqlExecute("update [article_content] set [marquee] = '0' where id=" + myid);
                }
                Server.Transfer("default.aspx");
            }




            // The view count is bumped before the row is checked, so a missing id still runs the
            // update (matching no row) before the redirect.
            string count = "update [Article_Content] set LookCount=LookCount+1 where id=" + art_ID.ToString();
            MysqlExecute(count);

            DataTable dt_news = MyDataSet("select * from [Article_Content] where id=" + art_ID.ToString(), "newstb_body").Tables[0];
            if (dt_news.Rows.Count > 0)
            {
                // The repeater gets its source only here; the redirect below ends the request when
                // no row exists.
                news.DataSource = dt_news.DefaultView;

                str_title = dt_news.Rows[0]["title"].ToString();
                str_Order = dt_news.Rows[0]["orders"].ToString();
                str_Marquee = dt_news.Rows[0]["marquee"].ToString();
            }
            else
            {
                Response.Redirect("/default.aspx");
            }

            // Previous link is the nearest lower id and next is the nearest higher. For example,
            // with ids 7, 9 and 12 and current id 10, previous is 9 and next is 12.
            DataTable drup = MyDataSet("select top 1 [id],[title] from [Article_Content] where id < '" + art_ID.ToString() + "' order by id desc", "upNews").Tables[0];
            if (drup.Rows.Count > 0)
            {
                // The title is HTML-encoded once and used for both the tooltip and the link text.
                upNews = string.Format("<a href=\"../news/news.aspx?id={0}\" title=\"{1}\">{1}</a>", drup.Rows[0]["id"].ToString(), HttpUtility.HtmlEncode(drup.Rows[0]["title"].ToString()));
            }
            else
            {
                // With no earlier article, the link falls back to the application-level PageUrl
                // value.
                upNews = string.Format("<a href=\"{0}\">前面已经没有文章咯^_^</a>", Application["PageUrl"]);
            }
            DataTable drnext = MyDataSet("select top 1 [id],[title] from [Article_Content] where id > '" + art_ID.ToString() + "' order by id asc", "nextNews").Tables[0];
            if (drnext.Rows.Count > 0)
            {
                NextNews = string.Format("<a href=\"../news/news.aspx?id={0}\" title=\"{1}\">{1}</a>", drnext.Rows[0]["id"].ToString(), HttpUtility.HtmlEncode(drnext.Rows[0]["title"].ToString()));
            }
            else
            {
                NextNews = string.Format("<a href=\"{0}\">后面已经没有文章咯^_^</a>", Application["PageUrl"]);
            }
            // One DataBind for the whole page binds the repeater and evaluates every binding
            // expression that reads the public string fields.
            this.Page.DataBind();
        }
        protected void news_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // The admin panel starts hidden and is shown per item only for admins, during the
            // repeater binding that Page.DataBind triggers.
            if (BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                HtmlGenericControl h1 = (HtmlGenericControl)e.Item.FindControl("Admin_Manage");
                h1.Visible = true;
            }                    
        }
    }
}
