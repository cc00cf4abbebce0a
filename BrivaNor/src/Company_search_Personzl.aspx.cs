/*
 * Searches WillJob for rows whose prealname contains the esay1 text and shows one page of 30 in
 * the repeater, highest id first. A count query sizes the page range, the requested page is
 * clamped into it, and the page query skips earlier pages with a NOT IN subquery. Both commands
 * bind the same @prealname pattern, and the first, previous, next and last links carry the search
 * term so it survives paging. The code runs on every request, postbacks included.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ClassLibrary1;

namespace BrivaNor
{
    public partial class Company_search_Personzl : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();
            DataSet dtss = new DataSet();
            string no1 = q("esay1");
            int pageRecord = 30; //每页30条记录
            int pageCount;
            int iCount;
            // A missing ToPage gives 0, and non-numeric text makes Convert.ToInt32 throw.
            int ToPage = Convert.ToInt32(Request.QueryString["ToPage"]); //获取页码

            string CountSql = "select count(id) " +
                              "from WillJob where prealname like @prealname";
            string connection = ConfigurationManager.ConnectionStrings["0745Job"].ToString();
            SqlConnection con = new SqlConnection(connection);
            SqlCommand cmd = new SqlCommand(CountSql, con);
            // Wrapping the term in % matches it anywhere in the name. An empty or null term gives
            // "%%", which matches every non-null prealname.
            cmd.Parameters.AddWithValue("@prealname", "%" + no1 + "%");
            con.Open();
            iCount = Convert.ToInt32(cmd.ExecuteScalar());
            con.Close();
            // This rounds up: 61 rows give 61/30+1 = 3 pages, 60 rows give 2, and 0 rows give 0.
            if (iCount % pageRecord != 0)
            {
                pageCount = iCount / pageRecord + 1;
            }
            else { pageCount = iCount / pageRecord; }
            // Nullable.GetUnderlyingType(typeof(int)) is null because int is not a nullable type,
            // and Convert.ToInt32(null) is 0, so this tests for the missing-page value 0.
            if (ToPage == Convert.ToInt32(Nullable.GetUnderlyingType(typeof(int))))
            {
                ToPage = 1;
            }
            // With no rows, pageCount is 0 and page 1 is clamped to 0. The first-page query still
            // runs, and the labels then show page 0 of 0.
            if (ToPage > pageCount)
            {
                ToPage = pageCount;
            }
            string sqlText;
            if (ToPage <= 1)
            {
                sqlText = "select top " + pageRecord + " * from WillJob where prealname like @prealname order by id desc";
            }
            else
            {
                // For page 3, the subquery takes the top 60 ids and the outer query returns the
                // next 30 by id desc.
                sqlText = "select top " + pageRecord + " * from WillJob where prealname like @prealname and id not in (select top " + pageRecord * (ToPage - 1) + " id from WillJob where prealname like @prealname order by id desc) order by id desc";
            }
            if (ToPage <= 1)
            {
                LinkPrev.Enabled = false;
                Linkhead.Enabled = false;
                CurrentPage.Text = "1";
            }
            else
            {
                LinkPrev.Enabled = true;
                LinkPrev.NavigateUrl = "?ToPage=" + (ToPage - 1)
                    + "&esay1=" + no1;
                Linkhead.Enabled = true;
                Linkhead.NavigateUrl = "?ToPage=1&esay1=" + no1;
            }
            if (ToPage >= pageCount)
            {
                LinkFoot.Enabled = false;
                LinkNext.Enabled = false;
                CurrentPage.Text = (pageCount).ToString();
            }
            else
            {
                LinkFoot.Enabled = true;
                LinkFoot.NavigateUrl = "?ToPage=" + (pageCount) + "&esay1=" + no1;
                LinkNext.Enabled = true;
                LinkNext.NavigateUrl = "?ToPage=" + (ToPage + 1) + "&esay1=" + no1;
            }

            // These labels are set after the link logic, so CurrentPage always shows the clamped
            // ToPage, overriding the text set in the branches above.
            TotalPage.Text = Convert.ToString(pageCount);
            CurrentPage.Text = Convert.ToString(ToPage);
            LbRecord.Text = iCount.ToString();
            LbPageRecord.Text = pageRecord.ToString();
            // Fill opens and closes the connection itself, since it was left closed after the
            // count.
            SqlDataAdapter sda = new SqlDataAdapter(sqlText, con);
            sda.SelectCommand.Parameters.AddWithValue("@prealname", "%" + no1 + "%");
            sda.Fill(dtss, "ShowPage");
            RP1.DataSource = dtss.Tables["ShowPage"].DefaultView;
            RP1.DataBind();
        }
    }
}
