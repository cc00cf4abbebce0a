/*
 * Lists the signed-in person's rows from the soldaria table, 25 per page, newest addtime first.
 * The user name comes from the User cookie after MyUserLogin runs. If that user has no WillJob
 * row, a message sends them to WillJob.aspx instead of showing the list.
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
using System.Data.SqlClient;
using ClassLibrary1;
using BrivaNor.Code;

namespace BrivaNor.Person
{
    public class qylookls : Class1
    {
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected Repeater RP1;
        protected HtmlGenericControl paging;
        protected ascx_PageFooter PageFooter;

        string pname;
        int PageSize = 25;
        int RecordCount, PageCount;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyUserLogin();//检查是否登陆用户
            pname = Server.UrlDecode(Request.Cookies["User"]["name"]);//获取当前登陆人
            if (!IsPostBack)
            {
                SqlParameter[] parms = new SqlParameter[] {
                                                    new SqlParameter("@pname", pname ?? "")
                                                };
                // Only whether a row exists is checked, and the using block disposes the reader
                // before paging starts.
                using (SqlDataReader dr = DbHelper.ExecuteReader(CommandType.Text, "select * from WillJob where pname=@pname", parms))
                {
                    if (!dr.Read())
                    {
                        JsWindows("您还没有发布求职意向", "WillJob.aspx");
                        return;
                    }
                }
                string pageStr, cnti, sql, order;
                // Doubling single quotes lets a name such as O'Neil sit in the filter text as
                // 'O''Neil'.
                cnti = "loginname_gr='" + (pname ?? "").Replace("'", "''") + "'";
                sql = "*";
                //查询条件
                order = "addtime desc";//以时间倒叙排列，这样新增加数据会在前
                // A missing Page parameter converts to 0, and that value goes to Paginator
                // unchanged.
                int page = Convert.ToInt32(Request.QueryString["Page"]);
                DataTable MyDataSet11 = Paginator.MyExecutePage(sql, "soldaria", cnti, "id", order, page, PageSize, out RecordCount, out PageCount);
                RP1.DataSource = MyDataSet11;
                RP1.DataBind();
                // MyExecutePage fills RecordCount and PageCount through its out parameters, and
                // both then feed the pager HTML.
                paging.InnerHtml = Paginator.Pagination(page, PageCount, RecordCount);
            }
        }
    }
}
