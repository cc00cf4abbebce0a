/*
 * Admin page for polls, switched by the Action query value. Edit fills the form from one vote row,
 * Del deletes a row, and Manage lists polls 30 per page with first, previous, next and last links.
 * Button1_Click inserts a new poll or updates the edited one. Each action has its own permission
 * code on top of 14_1 for the page. Poll options are kept in one column joined by | and shown one
 * per line in the text box.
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

namespace BrivaNor.Admin
{
    public partial class Vote : Class1
    {
        String session;
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();

        /// <summary>
        /// Doubles each single quote for use inside a quoted SQL string, so it's becomes it''s;
        /// null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();//存放SQL返回的结果。
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            if (CA.Exists_Purview(session, "14_1"))
            {
                NoPurview(); return;
            }
            if (!IsPostBack)
            {
                // Edit needs code 14_3 on top of 14_1; a missing row sends the admin back to the
                // Manage list.
                if (q("Action") == "Edit")
                {
                    if (CA.Exists_Purview(session, "14_3"))
                    { NoPurview(); return; }
                    AddVote.Visible = true;
                    ManageVote.Visible = false;
                    DataTable Dt = MyDataSet("select * from vote where id='" + SqlText(q("id")) + "'", "vote").Tables[0];
                    if (Dt.Rows.Count == 0)
                    { Response.Redirect("Vote.aspx?Action=Manage"); return; }
                    DataRow Dr = Dt.Rows[0];
                    // Relies on column order: index 1 is the title and index 2 the options, split
                    // onto separate lines.
                    TextBox1.Text = Dr[1].ToString();
                    TextBox2.Text = Dr[2].ToString().Replace("|", "\n");
                }
                if (q("Action") == "Del")
                {
                    if (CA.Exists_Purview(session, "14_4"))
                    { NoPurview(); return; }
                    // Delete needs code 14_4, and the id is quoted as text, as in Edit.
                    string ID = q("ID");
                    string s = "delete from vote where id='" + SqlText(ID) + "'";
                    MysqlExecute(s);
                }
            }
            // Runs on postbacks too, so the list is rebuilt on every Manage request.
            if (q("Action") == "Manage")
            {
                //设置显示第几条数据
                AddVote.Visible = false;
                ManageVote.Visible = true;

                int RecordPage = 30;
                int Page;
                int AllRecordCount;
                int ToPage = Convert.ToInt32(Request.QueryString["ToPage"]);
                string SqlRecordCount = "select count(*) from vote";
                string sqlInnerRecord;
                SqlConnection Thisconn3 = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["0745Job"].ToString());
                SqlCommand Thissqlmd3 = new SqlCommand(SqlRecordCount, Thisconn3);
                Thisconn3.Open();
                AllRecordCount = Convert.ToInt32(Thissqlmd3.ExecuteScalar());
                // The connection is closed here; the adapter below reuses it, and Fill opens and
                // closes it on its own.
                Thisconn3.Close();
                // Page count is the record count over 30, rounded up: 61 records give 3 pages, 60
                // give 2 and 0 give 0.
                if (AllRecordCount % RecordPage != 0)
                {
                    Page = AllRecordCount / RecordPage + 1;
                }
                else { Page = AllRecordCount / RecordPage; }
                // Convert.ToInt32(null) is 0, so a missing or zero ToPage becomes page 1.
                if (ToPage == Convert.ToInt32(null))
                {
                    ToPage = 1;
                }
                // ToPage is clamped to the last page. With no records Page is 0, so ToPage becomes
                // 0 and the first-page query runs.
                if (ToPage > Page)
                {
                    ToPage = Page;
                }
                if (ToPage <= 1)
                {
                    sqlInnerRecord = "select top " + RecordPage.ToString() + " * from vote order by id desc";

                }
                else
                {
                    // Skips the newest 30 × (ToPage − 1) ids, then takes the next 30 by descending
                    // id; for example, page 3 skips 60.
                    sqlInnerRecord = "select top " + RecordPage.ToString() + " * from vote where id not in (select top " + (RecordPage * (ToPage - 1)).ToString() + " id from vote order by id desc) order by id desc";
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
                    LinkPrev.NavigateUrl = "?Action=Manage&ToPage=" + (ToPage - 1).ToString();
                    Linkhead.Enabled = true;
                    Linkhead.NavigateUrl = "?Action=Manage&ToPage=1";
                }
                if (ToPage >= Page)
                {
                    LinkFoot.Enabled = false;
                    LinkNext.Enabled = false;
                    CurrentPage.Text = Page.ToString();
                }
                else
                {
                    LinkFoot.Enabled = true;
                    LinkFoot.NavigateUrl = "?Action=Manage&ToPage=" + Page.ToString();
                    LinkNext.Enabled = true;
                    LinkNext.NavigateUrl = "?Action=Manage&ToPage=" + (ToPage + 1).ToString();
                }
                TotalPage.Text = Convert.ToString(Page);
                // Overrides the CurrentPage texts set above, so the clamped ToPage is what is
                // shown.
                CurrentPage.Text = Convert.ToString(ToPage);
                LbRecord.Text = AllRecordCount.ToString();
                LbPageRecord.Text = RecordPage.ToString();
                //创建适配器，把刚才的SQL语句返回给适配器
                SqlDataAdapter adapter = new SqlDataAdapter(sqlInnerRecord, Thisconn3);

                //把适配器返回的结果存入ds记录集，并且名称为ShowPage（两个名称一定要相同）
                adapter.Fill(ds, "ShowPage");

                //把记录显示在Repeater控件上
                RP1.DataSource = ds.Tables["ShowPage"].DefaultView;
                RP1.DataBind();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Saving needs code 14_2; Page_Load has already run the 14_1 check on this postback.
            if (CA.Exists_Purview(session, "14_2"))
            { NoPurview(); return; }
            // The check runs before trimming, so whitespace-only text passes it.
            if (this.TextBox1.Text == "" || this.TextBox2.Text == "")
            {
                Label1.Text = "请输入投票标题或者是内容。";
                return;
            }
            String VoteTitle = this.TextBox1.Text.Trim();
            if (q("Action") == "Edit")
            {
                // Edit keeps the option text as loaded, including any 0, prefixes, and only turns
                // line breaks back into |.
                string VoteContent = this.TextBox2.Text.Replace(("\n"), "|");
                string s = "update vote set vote_title='" + SqlText(VoteTitle) + "',vote_content='" + SqlText(VoteContent) + "' where id='" + SqlText(q("id")) + "'";
                MysqlExecute(s);
            }
            else
            {
                // New options each get a 0, prefix: the lines Red and Blue become 0,Red|0,Blue.
                string VoteContent = "0," + this.TextBox2.Text.Trim().Replace(("\n"), "|0,");
                string s = "insert into vote (vote_title,vote_content) values ('" + SqlText(VoteTitle) + "','" + SqlText(VoteContent) + "')";
                MysqlExecute(s);
            }
            // Both the insert and update paths end at the Manage list.
            Response.Redirect("Vote.aspx?Action=Manage");
        }
    }
}
