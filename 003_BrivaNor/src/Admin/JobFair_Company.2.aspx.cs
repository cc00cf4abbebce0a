using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BrivaNor.Code;
using BrivaNor.BLL;
using BrivaNor.BLL.JobFair;
using BrivaNor.Model;
namespace BrivaNor.Admin
{
    public partial class JobFair_Company : Class1
    {
        Code.Admin CA = new Code.Admin();
        string session;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"]["name"];//当前登录管理员[name]字段
            if (CA.Exists_Purview(session, "zhLook")) NoPurview();
            else
            {
                #region 管理

                int SqlPageSize = 20;//指定每页显示数
                int pagenum = System.Convert.ToInt32(Request.QueryString["Page"]);
                int pagetotnum;
                int pagecount;
                RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "JobFair_Company", "ccid='" + SqlStr(q("id")) + "'", "id", "id desc", pagenum, SqlPageSize, out pagetotnum, out pagecount);
                RP1.DataBind();
                paging.InnerHtml = ClassLibrary1.Paginator.wzPagination(pagenum, pagecount, pagetotnum);

                #endregion
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "zhDel")) NoPurview();
            else
            {
                MysqlExecute("delete from JobFair where id in (" + SqlList(Request["checkbox"]) + ")");
                JsWindows("删除成功", "JobFair.aspx");
            }
        }

        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static string SqlList(string value)
        {
            return "'" + (value ?? "").Replace("'", "''").Replace(",", "','") + "'";
        }
    }
}
