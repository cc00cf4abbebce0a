/*
 * Serves an admin page that lists headhunting requests and acts on them according to the Action
 * query parameter. Page_Load reads the admin name from the AdminUser cookie and checks permission
 * codes through Exists_Purview. Then it either hands off to the company edit page, toggles a
 * request's status, or deletes a request, redirecting back to Hunter_Manage.aspx after the last
 * two. With no action, FillDataList2 counts the rows matching the radio-list filter, works out the
 * page, and binds one page of requests joined to company names into the repeater.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BrivaNor.BLL.Company;
using ClassLibrary1;
namespace BrivaNor
{
    public class Admin_Hunter_Manage : Class1
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.RadioButtonList RB1;
        protected System.Web.UI.WebControls.Repeater RP1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl paging;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            BrivaNor.Code.Admin Admin = new BrivaNor.Code.Admin();
            string Admin_Login_Name = Request.Cookies["AdminUser"].Values["name"];
            // When Exists_Purview returns true for code 14, NoPurview is called and the page stops
            // before any action or listing.
            if (Admin.Exists_Purview(Admin_Login_Name, "14"))
            {
                NoPurview();
                return;
            }

            string id = q("id");
            int idValue;
            // Any id that is missing or not an integer becomes 0, so the id text built into the
            // SQL below is always digits.
            if (!int.TryParse(id, out idValue))
            {
                idValue = 0;
            }
            id = idValue.ToString();
            if (q("Action") == "Edit")
            {
                if (Admin.Exists_Purview(Admin_Login_Name, "14"))
                {
                    NoPurview();
                    return;
                }
                int Hunter_isTrueVip = Convert.ToInt32(q("id"));
                // Signs in as the account named by pname and sends it to the company-side edit
                // page for this request id.
                Account.SigninAndGoPage(q("pname"), "~/company/hunter/edit.aspx?id=" + Hunter_isTrueVip.ToString());
                return;
            }
            if (q("Action") == "hunter")
            {
                if (Admin.Exists_Purview(Admin_Login_Name, "14"))
                {
                    NoPurview();
                    return;
                }
                // Toggles the status: the "applied" value becomes the in-progress value, and any
                // other stored value, including in-progress, becomes "applied".
                System.Data.DataTable ispastTable = MyDataSet("select [ispast] from Hunter_Manage where id='" + id + "'", "ispast").Tables[0];
                if (ispastTable.Rows.Count == 0)
                {
                    Response.Redirect("Hunter_Manage.aspx", true);
                    return;
                }
                if (ispastTable.Rows[0][0].ToString() == "申请猎头")
                {
                    MysqlExecute("update Hunter_Manage set ispast='猎头中..' where id='" + id + "'");
                }
                else
                {
                    MysqlExecute("update Hunter_Manage set ispast='申请猎头' where id='" + id + "'");
                }
                // Passing true ends the response here, so FillDataList2 is not reached after a
                // toggle; the delete branch below does the same.
                Response.Redirect("Hunter_Manage.aspx", true);
            }
            if (q("Action") == "Del")
            {
                // Deleting checks code 15, not the code 14 used by the other actions.
                if (Admin.Exists_Purview(Admin_Login_Name, "15"))
                {
                    NoPurview();
                    return;
                }
                MysqlExecute("delete from Hunter_Manage where id='" + id + "'");
                Response.Redirect("Hunter_Manage.aspx", true);
            }
            FillDataList2();
        }

        private void FillDataList2()
        {

            int pagenum = 0;
            string _where;
            int _pagesize = 20;
            int recordCount = 0;
            int totalCount;
            int pageCurrent = Convert.ToInt32(Request.QueryString["Page"]);
            string sqlCount = null;
            _where = RB1.SelectedValue;
            // The radio-list value picks the count query; a value matching none of the cases
            // leaves sqlCount null.
            switch (_where)
            {
                case "申请猎头":
                    sqlCount = "select count(id) from Hunter_Manage where isPast='申请猎头'";
                    break;
                case "猎头中":
                    sqlCount = "select count(id) from Hunter_Manage where isPast='猎头中..'";
                    break;
                case "全部":
                    sqlCount = "select count(id) from Hunter_Manage";
                    break;
            }
            using (SqlConnection connCount = new SqlConnection(ConfigurationManager.ConnectionStrings["jaldeRex"].ToString()))
            {
                SqlCommand cmdCount = new SqlCommand(sqlCount, connCount);
                connCount.Open();
                totalCount = Convert.ToInt32(cmdCount.ExecuteScalar());
                connCount.Close();
            }
            // Rounds the page count up: 45 rows gives 45 / 20 + 1 = 3 pages, while 40 rows gives
            // exactly 2.
            if (totalCount % _pagesize != 0)
            {
                pagenum = totalCount / _pagesize + 1;
            }
            else
            {
                pagenum = totalCount / _pagesize;
            }
            if (pageCurrent == Convert.ToInt32(null))
            {
                pageCurrent = 1;
            }
            // Clamps a too-large page to the last page; with no rows, pagenum is 0, so the page
            // becomes 0.
            if (pageCurrent > pagenum)
            {
                pageCurrent = pagenum;
            }
            string Exec_where = "";
            switch (_where)
            {
                case "申请猎头":
                    Exec_where = " a.isPast='申请猎头' ";
                    break;
                case "猎头中":
                    Exec_where = " a.isPast='猎头中..' ";
                    break;
                case "全部":
                    Exec_where = "";
                    break;
            }
            RP1.DataSource = Paginator.MyExecutePage("a.*,c.qyname as CompanyName", "Hunter_Manage a left join Company_Basemeans c on c.pname=a.pname", Exec_where, "a.id", "a.id desc", pageCurrent, _pagesize, out recordCount, out pagenum).DefaultView;
            RP1.DataBind();
            paging.InnerHtml = Paginator.wzPagination(pageCurrent, pagenum, recordCount);
        }
    }
}
