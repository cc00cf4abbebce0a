/*
 * Manages poll records in the vote table: add, edit, delete and a paged list. Page_Load reads the
 * AdminUser cookie and refuses access when the lookup for "14_1" returns true. On first load, an
 * Edit action fills the form from the row and a Del action deletes it, each behind its own code. A
 * Manage action, on every request, counts the rows, works out the current page and binds 30 rows
 * to the repeater. The submit button updates or inserts, then redirects to the list.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrivaNor.Code;

namespace BrivaNor.Admin
{
    public partial class Vote : AdminPage
    {
        Code.Admin CA = new Code.Admin();
        private string session;

        protected void Page_Load(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            if (CA.Exists_Purview(session, "14_1"))
            {
                NoPurview();
                return;
            }
            if (!IsPostBack)
            {
                if (q("Action") == "Edit")
                {
                    if (CA.Exists_Purview(session, "14_3"))
                    {
                        NoPurview();
                        return;
                    }
                    this.AddVote.Visible = true;
                    this.ManageVote.Visible = false;
                    int edit_id;
                    int.TryParse(q("id"), out edit_id);
                    // Rows[0] throws when no row has that id. Column 1 is the title; column 2
                    // holds the options joined by "|", and each option shows on its own line with
                    // any stored "0," prefix kept.
                    DataRow dr = MyDataSet("select * from vote where id='" + edit_id + "'", "vote").Tables[0].Rows[0];
                    this.TextBox1.Text = dr[1].ToString();
                    this.TextBox2.Text = dr[2].ToString().Replace("|", "\n");
                }
                if (q("Action") == "Del")
                {
                    if (CA.Exists_Purview(session, "14_4"))
                    {
                        NoPurview();
                        return;
                    }
                    int m_id;
                    int.TryParse(q("ID"), out m_id);
                    string s = "delete from vote where id=" + m_id;
                    MysqlExecute(s);
                }
            }
            if (q("Action") == "Manage")
            {
                this.AddVote.Visible = false;
                this.ManageVote.Visible = true;
                int pagesize = 30;
                int pageCount, RecordCount;
                // Convert.ToInt32 turns a missing ToPage into 0, which the check below changes to
                // 1.
                int topage = Convert.ToInt32(Request.QueryString["ToPage"]);
                string strSql;

                string abcd = "select count(*) from vote";
                string connstr = ConfigurationManager.ConnectionStrings["jaldeRex"].ToString();
                SqlConnection connction = new SqlConnection(connstr);
                SqlCommand dd = new SqlCommand(abcd, connction);
                connction.Open();

                RecordCount = Convert.ToInt32(dd.ExecuteScalar());
                connction.Close();

                // Rounds up: 61 rows at 30 per page give 3 pages, and 60 rows give 2.
                if (RecordCount % pagesize != 0)
                {
                    pageCount = RecordCount / pagesize + 1;
                }
                else
                {
                    pageCount = RecordCount / pagesize;
                }
                // Convert.ToInt32(null) is 0, so this catches a missing or zero page number.
                if (topage == Convert.ToInt32(null))
                {
                    topage = 1;
                }
                // Clamps pages past the end. With no rows, pageCount is 0, so topage becomes 0 and
                // the first-page query is used.
                if (topage > pageCount)
                {
                    topage = pageCount;
                }
                if (topage > 1)
                {
                    // Skips the newest 30*(topage-1) ids and takes the next 30 in descending id
                    // order; page 3 skips the newest 60.
                    strSql = "select top " + pagesize + " * from vote where id not in (select top " + pagesize * (topage - 1) + " id from vote order by id desc) order by id desc";
                }
                else
                {
                    strSql = "select top " + pagesize + " * from vote order by id desc";
                }
                if (topage > 1)
                {
                    LinkPrev.Enabled = true;
                    LinkPrev.NavigateUrl = "?ToPage=" + (topage - 1).ToString();
                    Linkhead.Enabled = true;
                    Linkhead.NavigateUrl = "?ToPage=1";
                }
                else
                {
                    LinkPrev.Enabled = false;
                    Linkhead.Enabled = false;
                    CurrentPage.Text = "1".ToString();
                }
                if (topage < pageCount)
                {
                    LinkFoot.Enabled = true;
                    LinkFoot.NavigateUrl = "?ToPage=" + (pageCount).ToString();
                    LinkNext.Enabled = true;
                    LinkNext.NavigateUrl = "?ToPage=" + (topage + 1).ToString();
                }
                else
                {
                    LinkFoot.Enabled = false;
                    LinkNext.Enabled = false;
                    CurrentPage.Text = pageCount.ToString();
                }
                this.TotalPage.Text = Convert.ToString(pageCount);
                // This last write replaces the values set in the branches above, so the label
                // always shows topage.
                this.CurrentPage.Text = Convert.ToString(topage);

                this.LbRecord.Text = RecordCount.ToString();
                this.LbPageRecord.Text = pagesize.ToString();
                // The connection was closed after the count; Fill opens it itself and closes it
                // again afterward.
                SqlDataAdapter daa = new SqlDataAdapter(strSql, connction);
                daa.Fill(ds, "ShowPage");
                this.RP1.DataSource = ds.Tables["ShowPage"].DefaultView;
                this.RP1.DataBind();
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "14_2"))
            {
                NoPurview();
                return;
            }
            // Compares the raw text, so whitespace-only input passes this check.
            if (TextBox1.Text == "" || TextBox2.Text == "")
            {
                Label1.Text = "请输入投票标题或者是内容。";
            }
            else
            {
                // Single quotes are doubled so the text can sit inside the quoted SQL literals
                // below.
                string cont_s = TextBox1.Text.Trim().Replace("'", "''");
                if (q("Action") == "Edit")
                {
                    // Edit converts newlines to "|" without adding the "0," prefix that insert
                    // adds.
                    string contt_s = TextBox2.Text.Replace("\n", "|").Replace("'", "''");
                    int edit_id;
                    int.TryParse(q("id"), out edit_id);
                    string s = "update vote set vote_title='" + cont_s + "',vote_content='" + contt_s + "' where id='" + edit_id + "'";
                    MysqlExecute(s);
                }
                else
                {
                    // Each line gets a "0," prefix and lines are joined by "|", so the lines "Red"
                    // and "Blue" become "0,Red|0,Blue". Only "\n" is replaced, so a "\r" before it
                    // stays on the option text.
                    string content_s = ("0," + TextBox2.Text.Trim().Replace("\n", "|0,")).Replace("'", "''");
                    string s = "insert into vote (vote_title,vote_content) values ('" + cont_s + "','" + content_s + "')";
                    MysqlExecute(s);
                }
                // Runs after either an update or an insert, returning to the paged list.
                Response.Redirect("Vote.aspx?Action=Manage");
            }
        }
    }
}
