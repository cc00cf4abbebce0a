/*
 * Backs an admin page that lists, adds, edits and deletes rows of the [Team] table. Page_Load
 * checks the signed-in admin's cookie name against a purview code and stops through NoPurview on a
 * true result. On first load it then picks a mode from the Action query value: Add shows the empty
 * form, Edit fills the form from one row, and Del deletes a row. In each case that does not return
 * early, the paged list is rebuilt. Button1_Click writes the form back as an insert or an update,
 * depending on the same Action value. ToSafeId turns each query-string id into an integer before
 * it enters SQL.
 */
using System;
using System.Data.SqlClient;

namespace BrivaNor.Admin.Company
{
    public partial class Team : ClassLibrary1.ActionPage
    {
        //初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
            string session = Request.Cookies["AdminUser"].Values["name"];
            // A true result from Exists_Purview refuses the page: NoPurview runs, and the return
            // skips both the banner check and the listing.
            if (CA.Exists_Purview(session, "16_1"))
            {
                NoPurview();
                return;
            }
            //               查看是否添加“普通服务”   if不存在显示
            string sqlTeam_famous = "select team_name from [Team] where team_name='普通服务'";
            // Runs on every request, postbacks included. jbfw_div becomes visible only when no
            // [Team] row carries this fixed name, and the using block disposes the reader.
            using (SqlDataReader rd_famous = MyDataReader(sqlTeam_famous))
            {
                if (!rd_famous.Read())
                {
                    jbfw_div.Visible = true;
                }
            }

            // Everything below runs only on first load. On a postback from Button1 the form keeps
            // what the user typed instead of being refilled from the database.
            if (!IsPostBack)
            {
                if (q("Action") == "Add")
                {
                    if (CA.Exists_Purview(session, "16_2"))
                    {
                        NoPurview();
                        return;
                    }
                    // Add and Edit share one form panel and only Edit preloads it, so the Action
                    // value alone decides whether Button1_Click inserts or updates.
                    Manage.Visible = false;
                    Add.Visible = true;
                }

                if (q("Action") == "Edit")
                {
                    if (CA.Exists_Purview(session, "16_3"))
                    {
                        NoPurview();
                        return;
                    }
                    Manage.Visible = false;
                    Add.Visible = true;
                    // ToSafeId turns a missing or non-numeric id into 0 (for example "abc" becomes
                    // 0 while "12" stays 12), so the query stays an integer comparison and an
                    // unknown id gives zero rows.
                    string selectSql = "select * from [Team] where id=" + ToSafeId(q("id"));
                    System.Data.DataTable dt = MyDataSet(selectSql, "Team_table").Tables[0];
                    if (dt.Rows.Count == 0)
                    {
                        JsWindows("记录不存在", "Team.aspx");
                        return;
                    }
                    System.Data.DataRow dr = dt.Rows[0];
                    TeamName.Text = dr["team_name"].ToString();
                    // SelectedValue must match an existing list item; a stored value with no
                    // matching item makes the list control throw.
                    RBL_famous.SelectedValue = dr["team_famous"].ToString();
                    RadioButtonList1.SelectedValue = dr["team_pic"].ToString();
                    dayoran.SelectedValue = dr["dayoran"].ToString();
                    Up_Money.Text = dr["up_money"].ToString();
                    Up_Time.Text = dr["Up_Time"].ToString();
                    Look_lxfs.Text = dr["lxfs_time"].ToString();
                    zpCount.Text = dr["zpcount"].ToString();
                    // Only the exact text "1" ticks the box; any other stored value, including
                    // empty, leaves it unticked.
                    song_tj.Checked = dr["tj"].ToString() == "1" ? true : false;
                    song_tz.Checked = dr["tz"].ToString() == "1" ? true : false;
                }
                //删除
                if (q("Action") == "Del")
                {
                    if (CA.Exists_Purview(session, "16_4"))
                    {
                        NoPurview();
                        return;
                    }
                    // The delete runs before the list query below, so the rendered list already
                    // omits the removed row.
                    string deleteTeam = "delete from [Team] where id=" + ToSafeId(q("id"));
                    MysqlExecute(deleteTeam);
                }


                //列表
                int PageSize = 20;
                // Convert.ToInt32 maps a missing Page parameter (null) to 0 but throws
                // FormatException on non-numeric text.
                int currentPage = Convert.ToInt32(Request.QueryString["Page"]);
                int totalItems;
                int totalPages;

                // Lists all [Team] columns by ascending id, 20 per page; totalItems and totalPages
                // come back as out parameters and feed the pager HTML below.
                System.Data.DataView myDataView = ClassLibrary1.Paginator.MyExecutePage("*", "[Team]", "id", "id asc", currentPage, PageSize, out totalItems, out totalPages).DefaultView;

                Manage_Team.DataSource = myDataView;
                Manage_Team.DataBind();

                paging.InnerHtml = ClassLibrary1.Paginator.Pagination(currentPage, totalPages, totalItems);
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string strTeamName = MyFormatstr(TeamName.Text);
            string RBL_famousv = RBL_famous.SelectedValue;
            string RadioButtonList1v = RadioButtonList1.SelectedValue;
            string dayoranv = dayoran.SelectedValue;
            string Up_Moneyv = MyFormatstr(Up_Money.Text);
            string Up_Timev = MyFormatstr(Up_Time.Text);
            // Only single quotes are doubled for these two fields, for example a'b becomes a''b,
            // so the value stays inside its SQL string literal.
            string Look_lxfsv = Look_lxfs.Text.Replace("'", "''");
            string zpCountv = zpCount.Text.Replace("'", "''");
            string Command;
            // An HtmlInputCheckBox posts its value only when ticked, so an unticked box yields
            // null here and is stored as an empty string.
            string song_tjv = (Request["song_tj"] ?? "").Replace("'", "''");
            string song_tzv = (Request["song_tz"] ?? "").Replace("'", "''");
            BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
            string session = Request.Cookies["AdminUser"].Values["name"];
            // The purview code follows the mode: Add checks the add code, and anything else,
            // including a missing Action, is treated as an edit.
            if (CA.Exists_Purview(session, q("Action") == "Add" ? "16_2" : "16_3"))
            {
                NoPurview();
                return;
            }
            if (q("Action") == "Add")
            {
                // The duplicate-name check runs only for Add, and it compares the MyFormatstr
                // result, which is the same string that gets inserted.
                if (Exises_TeamName(strTeamName))
                {
                    JsWindows("用户组已经存在", "Team.aspx");
                    return;
                }
                else
                {
                    // The insert names no columns, so these ten values map to the table's columns
                    // by position; their order must stay in step with the [Team] table definition.
                    Command = "insert into [Team] values ('" + strTeamName + "','" + RBL_famousv + "','" + RadioButtonList1v + "','" + Up_Moneyv + "','" + Up_Timev + "','" + Look_lxfsv + "','" + zpCountv + "','" + song_tjv + "','" + song_tzv + "','" + dayoranv + "')";
                }
            }
            else
            {
                // The update is keyed by ToSafeId, so a missing id becomes 0 and the update
                // targets the row with id 0, if any.
                Command = "update [Team] set team_name='" + strTeamName + "',team_famous='" + RBL_famousv + "',team_pic='" + RadioButtonList1v + "',up_money='" + Up_Moneyv + "',up_time='" + Up_Timev + "',lxfs_time='" + Look_lxfsv + "',zpcount='" + zpCountv + "',tj='" + song_tjv + "',tz='" + song_tzv + "', dayorAn='" + dayoranv + "' where id=" + ToSafeId(q("id")) + "";
            }
            MysqlExecute(Command);
            JsWindows("操作完成", "Team.aspx");
        }

        protected bool Exises_TeamName(string _teamName)
        {
            // Matches the name exactly as passed in; top 1 is enough because only the presence of
            // a row matters.
            string sql = "select top 1 [team_name] from [Team] where [team_name] = '" + _teamName + "'";
            if (MyDataSet(sql, "Exises").Tables[0].Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// TryParse leaves id at 0 when parsing fails, so null, empty, non-numeric or out-of-range
        /// text all return 0.
        /// </summary>
        private static int ToSafeId(string value)
        {
            int id;
            int.TryParse(value, out id);
            return id;
        }
    }
}
