/*
 * Shows one article from Article_Content chosen by the id query value and adds one to its
 * LookCount on each request. It also builds previous and next links and the newest and most-viewed
 * top-10 lists, and one Page.DataBind at the end binds them all. On a host other than www, it
 * loads the branch's name, keywords and description. An admin can pass Action=Del, orders or
 * marquee to delete the article or flip its headline or scrolling flag, and the request then
 * transfers to default.aspx.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ClassLibrary1;
using System.Data.SqlClient;

namespace BrivaNor
{
    public class LookNews : Class1
    {
        protected HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected Repeater news;
        protected DropDownList DropDownList1;
        protected TextBox TextBox1;
        protected Button SearchArticle_Button;
        protected Repeater RNews;
        protected Repeater RNews2;
        protected ascx_PageFooter PageFooter;

        private BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        public string str_title;
        public string str_Order;
        public string str_Marquee;
        public string upNews;//上一篇文章
        public string NextNews;//下一篇文章

        public string s_style;

        public string fzName;
        public string fz_key;
        public string fz_de;

        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = DateTime.Now;
            s_style = UI.default_style;

            // Parsed as an int, so queries that embed id get only digits. A missing id gives 0,
            // and a non-numeric one throws FormatException.
            Int32 id = Convert.ToInt32(q("id"));
            string host = ClassLibrary1.strClass.HostString();
            // On the www host, fzName, fz_key and fz_de stay null.
            if (host != "www")
            {
                SqlDataReader dr = Code.Host.host_TitleName(host);
                if (dr.Read())
                {
                    fzName = dr["Host_CnName"].ToString();
                    fz_key = dr["Host_key"].ToString();
                    fz_de = dr["Host_De"].ToString();
                }
                dr.Close();
            }

            //---------删除文章
            if (q("Action") == "Del" && BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                MysqlExecute("delete from [Article_Content] where id=" + id);
                // Server.Transfer ends this page's execution, so the view code below does not run
                // after an admin action.
                Server.Transfer("default.aspx");
            }
            if (q("Action") == "orders" && BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                string id1 = q("id");
                // Flips the headline flag: a stored "0" becomes 1, and any other value becomes 0.
                // Rows[0] throws if no row matches.
                DataRow Mrow = MyDataSet("select [orders] from [article_content] where id=" + id1, "ordersTable").Tables[0].Rows[0];
                string sql0;
                if (Mrow[0].ToString() == "0")
                {
                    sql0 = "update [article_content] set [orders]=1 where id=" + id1;//将此文章移动为头条新闻
                }
                else
                {
                    sql0 = "update [article_content] set [orders]=0 where id=" + id1;//将此文章取消为头条新闻
                }
                MysqlExecute(sql0);
                Server.Transfer("default.aspx");
            }
            if (q("Action") == "marquee" && BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                string id2 = q("id");
                // Flips the scrolling flag the same way, but writes '1' or '0' as strings.
                DataRow mrow = MyDataSet("select [marquee] from [article_content] where id =" + id2, "marqueeTable").Tables[0].Rows[0];
                if (mrow[0].ToString() == "0")
                {
                    MysqlExecute("update [article_content] set [marquee] = '1' where id=" + id2);//将此文章移动为滚动新闻
                }
                else
                {
                    MysqlExecute("update [article_content] set [marquee] = '0' where id=" + id2);//将此文章取消为滚动新闻
                }
                Server.Transfer("default.aspx");
            }
            // The count is raised before the select, so the page shows a view count that includes
            // this request. It also runs on postbacks such as the search button.
            string str = "update [Article_Content] set LookCount=LookCount+1 where id=" + id;
            MysqlExecute(str);
            DataTable dt = MyDataSet("select * from [Article_Content] where id=" + id, "newstb_body").Tables[0];
            if (dt.Rows.Count > 0)
            {
                news.DataSource = dt.DefaultView;
                str_title = dt.Rows[0]["title"].ToString();
                str_Order = dt.Rows[0]["orders"].ToString();
                str_Marquee = dt.Rows[0]["marquee"].ToString();
            }
            else
            {
                // An unknown id sends the visitor home, and Redirect ends the response there.
                Response.Redirect("/default.aspx");
            }
            //获得上一篇文章标题和链接（从数据库中查询上一条纪录的标题和id）
            DataTable upTb = MyDataSet("select top 1 [id],[title] from [Article_Content] where id < '" + id + "' order by id desc", "upNews").Tables[0];
            if (upTb.Rows.Count > 0)
            {
                // The title is HTML-encoded both in the title attribute and in the link text.
                upNews = "<a href=\"../LookNews/Article-" + upTb.Rows[0]["id"].ToString() + ".html\" title=\"" + HttpUtility.HtmlEncode(upTb.Rows[0]["title"].ToString()) + "\">" + HttpUtility.HtmlEncode(upTb.Rows[0]["title"].ToString()) + "</a>";
            }
            else
            {
                upNews = "<a href=\"" + Application["PageUrl"] + "\">前面已经没有文章咯^_^</a>";
            }
            //获得下一篇文章的标题和链接
            DataTable nextTb = MyDataSet("select top 1 [id],[title] from [Article_Content] where id > '" + id + "' order by id asc", "nextNews").Tables[0];
            if (nextTb.Rows.Count > 0)
            {
                NextNews = "<a href=\"../LookNews/Article-" + nextTb.Rows[0]["id"].ToString() + ".html\" title=\"" + HttpUtility.HtmlEncode(nextTb.Rows[0]["title"].ToString()) + "\">" + HttpUtility.HtmlEncode(nextTb.Rows[0]["title"].ToString()) + "</a>";
            }
            else
            {
                NextNews = "<a href=\"" + Application["PageUrl"] + "\">后面已经没有文章咯^_^</a>";     
            }
            RNews.DataSource = MyDataSet("select top 10 * from [Article_Content] order by id desc", "newstb_new", true).Tables[0].DefaultView;
            RNews2.DataSource = MyDataSet("select top 10 * from [Article_Content] order by LookCount desc", "newstb_hot", true).Tables[0].DefaultView;
            // Binds every repeater and <%# %> expression at once, so it must come after all the
            // fields above are set.
            this.Page.DataBind();
        }
        /// <summary>
        /// Runs for each bound item of the news repeater and shows that item's Admin_Manage block
        /// only to admins.
        /// </summary>
        protected void news_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            //检查是否登录，如果已经登录，则输出管理项
            if (BrivaNor.BLL.Admin.Account.IsAdmin())
            {

                HtmlGenericControl Admin_Manage = (HtmlGenericControl)e.Item.FindControl("Admin_Manage");
                //如果是管理员，则输出提示信息
                Admin_Manage.Visible = true;
            }
        }

        protected void SearchArticle_Button_Click(object sender, EventArgs e)
        {
            // Only the search text is URL-encoded; the dropdown's value is added as it is.
            Response.Redirect("/news_Search.aspx?Page=1&searchW=" + DropDownList1.SelectedValue + "&search=" + Server.UrlEncode(TextBox1.Text.Trim()));
        } 
    }
}
