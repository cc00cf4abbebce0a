/*
 * Shows a logged-in person's favourites: Person_YPmanage rows with whosend 'Personfavorite' for
 * the name in the User cookie. They are shown thirty per page with first, previous, next and last
 * links, and Action=Del removes one. Page_Load counts the rows with a direct SqlCommand, derives
 * the page count and clamps the requested page. It then builds a top/not-in query for that page,
 * sets the labels and links, fills a DataSet and binds the repeater. The delete runs only after
 * the list is bound, then redirects to favorite.aspx.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ClassLibrary1;

namespace BrivaNor
{
    public class Person_favorite : Class1
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected BrivaNor.Person.LeftDH LeftPage;
        protected Repeater RP1;
        protected Label LbRecord;
        protected Label CurrentPage;
        protected Label TotalPage;
        protected Label LbPageRecord;
        protected HyperLink Linkhead;
        protected HyperLink LinkPrev;
        protected HyperLink LinkNext;
        protected HyperLink LinkFoot;
        protected ascx_PageFooter PageFooter;

        protected void Page_Load(object sender, EventArgs e)
        {
            //个人登陆验证
            MyUserLogin();
            System.Data.DataSet DS = new System.Data.DataSet();
            SqlConnection myconn;//sql连接对象

            // The cookie value is URL-decoded once. The decoded name feeds the paging links, and
            // SqlSessName, its quote-doubled copy, is used only in SQL text.
            String PersonSessName = Server.UrlDecode(Request.Cookies["User"].Values["name"]);
            String SqlSessName = (PersonSessName ?? "").Replace("'", "''");

            int pagesize = Convert.ToInt32(30);//每页显示记录数;
            int totalPage;//总页数;
            int totalcount;
            int currentpage = Convert.ToInt32(Request.QueryString["ToPage"]);//当前页;
            String strsql;
            String SQLstring = "select count(id) from Person_YPmanage where PersonSessName='" + SqlSessName + "' and whosend='Personfavorite'";
            String MyConnect = ConfigurationManager.ConnectionStrings["jaldeRex"].ToString();
            myconn = new SqlConnection(MyConnect);
            SqlCommand mySQLcom = new SqlCommand(SQLstring, myconn);
            myconn.Open();
            totalcount = Convert.ToInt32(mySQLcom.ExecuteScalar());
            myconn.Close();

            // This is ceiling division: 61 rows give 3 pages, 60 give 2 and 0 give 0.
            if (totalcount % pagesize != 0) { totalPage = totalcount / pagesize + 1; }
            else { totalPage = totalcount / pagesize; }
            // Convert.ToInt32(null) is 0, so a missing or zero ToPage becomes page 1.
            if (currentpage == Convert.ToInt32(null)) { currentpage = 1; }

            // With no rows, totalPage is 0, so currentpage becomes 0 here and the first-page query
            // is chosen below.
            if (currentpage > totalPage) { currentpage = totalPage; }

            if (currentpage <= 1)
            {
                strsql = "select top " + pagesize + " * from Person_YPmanage where PersonSessName='" + SqlSessName + "' and whosend='Personfavorite' order by id desc";
            }
            else
            {
                // Skips earlier pages by id. For page 3 it takes the top 30 rows whose ids are not
                // among the newest 60, in descending id order.
                strsql = "select top " + pagesize + " * from Person_YPmanage where PersonSessName='" + SqlSessName + "' and whosend='Personfavorite' and id not in (select top " + (pagesize * (currentpage - 1)) + " id from Person_YPmanage where PersonSessName='" + SqlSessName + "' and whosend='Personfavorite' order by id desc) order by id desc";
            }
            if (currentpage <= 1)
            {
                // Previous and first links are disabled on page 1 or lower.
                LinkPrev.Enabled = false; Linkhead.Enabled = false; CurrentPage.Text = "1";
            }
            else
            {
                LinkPrev.Enabled = true;
                // Links carry the target page number and the decoded name as npage.
                LinkPrev.NavigateUrl = "?ToPage=" + (currentpage - 1) + "&npage=" + PersonSessName;
                Linkhead.Enabled = true;
                Linkhead.NavigateUrl = "?ToPage=" + 1 + "&npage=" + PersonSessName;
            }
            // On the last page, or when the list has no rows, next and last are disabled.
            if (currentpage >= totalPage)
            {
                LinkFoot.Enabled = false; LinkNext.Enabled = false; CurrentPage.Text = totalPage.ToString();
            }
            else
            {
                LinkFoot.Enabled = true;
                LinkFoot.NavigateUrl = "?ToPage=" + totalPage + "&npage=" + PersonSessName;
                LinkNext.Enabled = true;
                LinkNext.NavigateUrl = "?ToPage=" + (currentpage + 1) + "&npage=" + PersonSessName;
            }
            TotalPage.Text = Convert.ToString(totalPage);
            CurrentPage.Text = Convert.ToString(currentpage);
            LbRecord.Text = totalcount.ToString();
            LbPageRecord.Text = pagesize.ToString();
            // Fill opens the closed connection itself and closes it again afterwards.
            SqlDataAdapter myda = new SqlDataAdapter(strsql, myconn);
            myda.Fill(DS, "ShowPage");
            RP1.DataSource = DS.Tables["ShowPage"].DefaultView;
            RP1.DataBind();

            if (q("Action") == "Del")
            {
                String id = q("id");
                int delId;
                int.TryParse(id, out delId);
                // A non-numeric id parses to 0. The PersonSessName condition limits the delete to
                // the current person's rows.
                MysqlExecute("delete from [Person_YPmanage] where id=" + delId + " and PersonSessName='" + SqlSessName + "'");
                Response.Redirect("favorite.aspx");
            }
        }
        }
    }    
