/*
 * Lists the Person_YPmanage rows the logged-in person sent, marked by whosend 'Person', thirty per
 * page with first, previous, next and last links. It also handles Action=Del to remove one of
 * these rows. The list is built on every request, postbacks included. A count query sets the page
 * total, a top-N query with a NOT IN subquery loads the current page into RP1, and the delete
 * check runs only after that. isPast turns a bound column into viewed or not-viewed text.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace BrivaNor
{
    public partial class Person_sendypapp2_manage : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MyUserLogin();
            DataSet ds = new DataSet();
            // The cookie value is URL-decoded here, while the other pages use the cookie name as
            // read.
            string sessname = Server.UrlDecode(Request.Cookies["User"].Values["name"]);
            int OnePageCount = 30;
            int TotalPageCount, TotalRecordCount;
            // A missing ToPage converts to 0, while non-numeric text throws FormatException.
            int CurPage = Convert.ToInt32(Request.QueryString["ToPage"]);

            string strSql = "select count(id) from Person_YPmanage where PersonSessName='" + SqlText(sessname) + "' and whosend='Person'";
            string mcon = System.Configuration.ConfigurationManager.ConnectionStrings["jaldeRex"].ToString();
            SqlConnection conn = new SqlConnection(mcon);
            SqlCommand cmd = new SqlCommand(strSql, conn);

            conn.Open();
            TotalRecordCount = Convert.ToInt32(cmd.ExecuteScalar());
            conn.Close();
            // Rounds up. For example, 61 rows at 30 per page give 3 pages, and 60 rows give 2.
            if (TotalRecordCount % OnePageCount != 0)
                TotalPageCount = TotalRecordCount / OnePageCount + 1;
            else
                TotalPageCount = TotalRecordCount / OnePageCount;

            // Convert.ToInt32(null) is 0, so a missing ToPage becomes page 1.
            if (CurPage == Convert.ToInt32(null)) { CurPage = 1; }
            // With no rows, TotalPageCount is 0 and CurPage drops to 0, so the first-page query
            // below runs.
            if (CurPage > TotalPageCount) { CurPage = TotalPageCount; }

            string CmdText;
            // Page n excludes the newest 30*(n-1) ids. For example, page 2 skips the newest 30 and
            // shows the next 30.
            if (CurPage <= 1) { CmdText = "select top " + OnePageCount + " * from Person_YPmanage where PersonSessName='" + SqlText(sessname) + "' and whosend='Person' order by id desc"; }
            else { CmdText = "select top " + OnePageCount + " * from Person_YPmanage where PersonSessName='" + SqlText(sessname) + "' and whosend='Person' and id not in (select top " + OnePageCount * (CurPage - 1) + " id from Person_YPmanage where PersonSessName='" + SqlText(sessname) + "' and whosend='Person' order by id desc) order by id desc"; }

            if (CurPage <= 1)
            {
                LinkPrev.Enabled = false;
                Linkhead.Enabled = false;
                CurrentPage.Text = "1";
            }
            else
            {
                LinkPrev.Enabled = true;
                // The links pass the user name as npage, but this page always takes the name from
                // the cookie.
                LinkPrev.NavigateUrl = "?ToPage=" + (CurPage - 1) + "&npage=" + sessname;
                Linkhead.Enabled = true;
                Linkhead.NavigateUrl = "?ToPage=1&npage=" + sessname;
            }
            if (CurPage >= TotalPageCount)
            {
                LinkFoot.Enabled = false;
                LinkNext.Enabled = false;
                CurrentPage.Text = TotalPageCount.ToString();
            }
            else
            {
                LinkFoot.Enabled = true;
                LinkFoot.NavigateUrl = "?ToPage=" + TotalPageCount + "&npage=" + sessname;
                LinkNext.Enabled = true;
                LinkNext.NavigateUrl = "?ToPage=" + (CurPage + 1) + "&npage=" + sessname;
            }
            TotalPage.Text = Convert.ToString(TotalPageCount);
            // Overrides the label text set in the branches above, so the label shows the clamped
            // CurPage.
            CurrentPage.Text = Convert.ToString(CurPage);
            LbRecord.Text = TotalRecordCount.ToString();
            LbPageRecord.Text = OnePageCount.ToString();

            // conn is closed at this point; Fill opens it and closes it again on its own.
            SqlDataAdapter dataSP = new SqlDataAdapter(CmdText, conn);
            dataSP.Fill(ds, "ShowPage");
            RP1.DataSource = ds.Tables["ShowPage"].DefaultView;
            RP1.DataBind();

            // The delete only touches a row owned by the cookie user. The redirect reloads the
            // list without the deleted row, and a non-numeric id just redirects.
            if (q("Action") == "Del") //用户删除
            {
                int statid;
                if (int.TryParse(q("id"), out statid))
                {
                    MysqlExecute("delete from [Person_YPmanage] where id=" + statid + " and PersonSessName='" + SqlText(sessname) + "'");
                }
                Response.Redirect("sendypapp2_manage.aspx");
            }
            
        }

        /// <summary>
        /// 是否已查看
        /// </summary>
        /// <returns>"<font color='blue'>已被查阅</font>"或"<font color='666666'>未被查阅</font>"</returns>
        public string isPast()
        {
            // Only the text 1 counts as viewed. Anything else, including the empty text of DBNull,
            // shows as not viewed.
            string s = this.Eval("isPast").ToString();
            if (s == "1") s = "<font color='blue'>已被查阅</font>";
            else s = "<font color='666666'>未被查阅</font>";
            return s;
        }

        /// <summary>
        /// Doubles single quotes for a quoted SQL literal; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
    }
}
