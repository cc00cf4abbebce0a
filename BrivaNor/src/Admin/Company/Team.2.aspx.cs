/*
 * Administers the [Team] table: paged listing, adding, editing and deleting groups. Each step is
 * gated by its own Exists_Purview code, where a true result calls NoPurview. Page_Load requires
 * admin login and shows jbfw_div when no team named 普通服务 exists. On first load it dispatches on
 * the Action query value, then binds the requested page of the table, 20 rows at a time.
 * Button1_Click builds an insert for Action=Add, refusing names that Exises_TeamName already
 * finds, and an update by id for any other action.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.Admin.Company
{
    public partial class Team : ClassLibrary1.Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            BrivaNor.Code.Admin a = new BrivaNor.Code.Admin();
            string Session = Request.Cookies["AdminUser"].Values["name"];
            // A true result for 16_1 denies access; the else branch keeps the rest of the page
            // from running after NoPurview.
            if (a.Exists_Purview(Session, "16_1"))
            {
                NoPurview();
            }
            else
            {
                //检查身份组管理中是否有普通服务
                using (SqlDataReader dr = MyDataReader("select team_name from [Team] where team_name='普通服务'"))
                {
                    // No row means that team name is missing, so jbfw_div is shown; the using
                    // block closes the reader either way.
                    if (!dr.Read())
                    {
                        jbfw_div.Visible = true;
                    }
                }//结束检查
                if (!IsPostBack)
                {
                    // Each action checks its own code (16_2 add, 16_3 edit, 16_4 delete) and
                    // returns on denial, which also skips the listing below.
                    if (q("Action") == "Add")
                    {
                        if (a.Exists_Purview(Session, "16_2"))
                        {
                            NoPurview();
                            return;
                        }
                        Manage.Visible = false;
                        Add.Visible = true;
                    }
                    if (q("Action") == "Edit")
                    {
                        if (a.Exists_Purview(Session, "16_3"))
                        {
                            NoPurview();
                            return;
                        }
                        Manage.Visible = false;
                        Add.Visible = true;
                        int id;
                        int.TryParse(q("id"), out id);
                        // TryParse leaves id at 0 for missing or non-numeric input; when no row
                        // matches, the user is sent back to Team.aspx.
                        DataTable tb = MyDataSet("select * from [Team] where id=" + id + "", "Team_table").Tables[0];
                        if (tb.Rows.Count == 0)
                        {
                            JsWindows("记录不存在", "Team.aspx");
                            return;
                        }
                        DataRow rows = tb.Rows[0];
                        TeamName.Text = rows["team_name"].ToString();
                        RBL_famous.SelectedValue = rows["team_famous"].ToString();
                        dayoran.SelectedValue = rows["dayoran"].ToString();
                        Up_Money.Text = rows["up_money"].ToString();
                        Up_Time.Text = rows["Up_Time"].ToString();
                        Look_lxfs.Text = rows["lxfs_time"].ToString();
                        zpCount.Text = rows["zpcount"].ToString();
                    }
                    // Del has no return after deleting, so the listing below is rebuilt without
                    // the removed row.
                    if (q("Action") == "Del")
                    {
                        if (a.Exists_Purview(Session, "16_4"))
                        {
                            NoPurview();
                            return;
                        }
                        int id;
                        int.TryParse(q("id"), out id);
                        MysqlExecute("delete from [Team] where id=" + id + "");
                    }
                    int total=0;
                    // Convert.ToInt32 gives 0 for a missing Page value and throws FormatException
                    // for non-numeric text; how page 0 is handled is up to Paginator.
                    int pageIndex = Convert.ToInt32(Request.QueryString["Page"]);
                    int pagesize = 20;
                    int pagecount;
                    // MyExecutePage pages [Team] by id ascending and returns the total row count
                    // and page count through out parameters, which Pagination then uses to build
                    // the pager HTML.
                    Manage_Team.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "[Team]", "id", "id asc", pageIndex, pagesize,out total, out pagecount);
                    Manage_Team.DataBind();
                    paging.InnerHtml = ClassLibrary1.Paginator.Pagination(pageIndex, pagecount, total);
                }//结束!IsPostBack
            }//结束检查权限
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string team_name = MyFormatstr(TeamName.Text);
            string team_famous = RBL_famous.SelectedValue;
            // team_pic, tj and tz are always written as an empty string, "0" and "0", on both
            // insert and update.
            string logopath = "";
            string dayoran = this.dayoran.SelectedValue;
            string up_money = MyFormatstr(Up_Money.Text);

            string up_time = MyFormatstr(Up_Time.Text);
            string look_lxfsTime = MyFormatstr(Look_lxfs.Text);
            string zpcount = MyFormatstr(zpCount.Text);
            string sql;
            string tj = "0";
            string tz = "0";
            if (q("Action") == "Add")
            {
             // The duplicate-name check runs only on Add; renaming during an edit is not compared
             // with existing names.
             if (Exises_TeamName(team_name))
             {
                 JsWindows("用户组已经存在", "Team.aspx");
                 return;
             }
            // The insert has no column list, so the values must follow the table's column order
            // after id: name, famous, pic, money, time, contact time, count, tj, tz, dayoran.
            sql = "insert into [Team] values ('" + team_name + "','" + team_famous + "','" + logopath + "','" + up_money + "','" + up_time + "','" + look_lxfsTime + "','" + zpcount + "','"+tj+"','"+tz+"','"+dayoran+"')";
            }
            else
            {
                // Any Action other than Add lands here, for example Action=Edit&id=5 updates row
                // 5; a missing or non-numeric id becomes 0.
                int id;
                int.TryParse(q("id"), out id);
                sql = "update [Team] set team_name='" + team_name + "',team_famous='" + team_famous + "',team_pic='" + logopath + "',up_money='" + up_money + "',up_time='" + up_time + "',lxfs_time='" + look_lxfsTime + "',zpcount='"+zpcount+"',tj='"+tj+"',tz='"+tz+"', dayorAn='"+dayoran+"' where id=" + id + "";
            }
            MysqlExecute(sql);
            JsWindows("操作完成", "Team.aspx");
        }
        /// <summary>
        /// Returns true when at least one row has exactly this team name; top 1 limits the read to
        /// the first match.
        /// </summary>
        protected bool Exises_TeamName(string _teamName)
        {
            DataTable tb = MyDataSet("select top 1 [team_name] from [Team] where [team_name] = '" + _teamName + "'", "Exises").Tables[0];
            if (tb.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }        
        }
    }
}
