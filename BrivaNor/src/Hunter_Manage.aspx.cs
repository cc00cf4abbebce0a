/*
 * Admin page for hunter requests. After AdminLogin and a permission check, the Action value routes
 * to one of three branches, each of which ends by redirecting or returning: signing in as the
 * request's company to edit it, toggling its status between 申请猎头 and 猎头中.., or deleting it. With
 * no action the list is shown: FillDataList2 counts rows for the filter chosen in the RB1 radio
 * list, works out the page count and binds one page of requests, joined with company names, to
 * RP1, with pager HTML placed in paging.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace BrivaNor
{
    public partial class Admin_Hunter_Manage : Class1
    {
        /// <summary>
        /// AdminLogin runs first, and the AdminUser cookie must be present for the name lookup that
        /// follows.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();

            //权限
            Code.Admin admin = new Code.Admin();
            var user = Request.Cookies["AdminUser"].Values["name"];
            // A true result from Exists_Purview for code 14 shows NoPurview and stops; the Edit
            // and hunter branches repeat this check, while Del checks code 15.
            if (admin.Exists_Purview(user, "14"))
            {
                NoPurview();
                return;
            }

            int hunterId;
            // TryParse leaves hunterId at 0 for a missing or non-numeric id, so id is always an
            // integer string; for example, "abc" becomes "0".
            int.TryParse(q("id"), out hunterId);
            string id = hunterId.ToString();

            if (q("Action") == "Edit")
            {
                //权限
                if (admin.Exists_Purview(user, "14"))
                {
                    NoPurview();
                    return;
                }

                // Unlike the id above, Convert.ToInt32 throws on non-numeric input.
                int T_id = Convert.ToInt32(q("id"));
                string pname = q("pname");

                BLL.Company.Account.SigninAndGoPage(pname, "~/company/hunter/edit.aspx?id=" + T_id.ToString());
                return;
            }
            else if (q("Action") == "hunter")
            {
                //权限
                if (admin.Exists_Purview(user, "14"))
                {
                    NoPurview();
                    return;
                }
                
                // With no matching row the list page is reloaded; otherwise the status flips, 申请猎头
                // becoming 猎头中.. and any other value becoming 申请猎头.
                DataTable dt = MyDataSet("select [ispast] from Hunter_Manage where id='" + id + "'", "ispast").Tables[0];
                if (dt.Rows.Count == 0)
                {
                    Response.Redirect("Hunter_Manage.aspx", true);
                    return;
                }
                DataRow dr = dt.Rows[0];
                if (dr[0].ToString() == "申请猎头")
                    MysqlExecute("update Hunter_Manage set ispast='猎头中..' where id='" + id + "'");
                else
                    MysqlExecute("update Hunter_Manage set ispast='申请猎头' where id='" + id + "'");
                Response.Redirect("Hunter_Manage.aspx", true);
                
            }
            else if (q("Action") == "Del")
            {
                //权限
                if (admin.Exists_Purview(user, "15"))
                {
                    NoPurview();
                    return;
                }
                MysqlExecute("delete from Hunter_Manage where id='" + id + "'");
                Response.Redirect("Hunter_Manage.aspx", true);
            }
            
            FillDataList2();
        }
        /// <summary>
        /// Uses a page size of 20. The total count uses the same RB1 filter as the list query, and
        /// the page count rounds up: 45 rows give 2 + 1 = 3 pages, while 40 rows give 2.
        /// </summary>
        private void FillDataList2()
        {
            DataSet ds = new DataSet();
            string title = q("npage");
            string aaa;

            int pagenumber = 20;				//一页显示的条数
            int MaxRecord, intPageCount;		//总的页数
            // A missing Page value converts to 0, which the check below turns into page 1; a page
            // beyond the end is clamped to the last page.
            int Xpage = System.Convert.ToInt32(Request.QueryString["Page"]);		//要显示的页面

            string msg = null;					//sql语句
            string cmdtext = null;		//sql语句	

            aaa = RB1.SelectedValue;
            switch (aaa)
            {
                case "申请猎头":
                    cmdtext = "select count(id) from Hunter_Manage where isPast='申请猎头'";
                    break;
                case "猎头中":
                    cmdtext = "select count(id) from Hunter_Manage where isPast='猎头中..'";
                    break;
                case "全部":
                    cmdtext = "select count(id) from Hunter_Manage";
                    break;
            }
            //计算总共有多少页
            string mystr = ConfigurationManager.ConnectionStrings["0745Job"].ToString();
            using (SqlConnection myConnection = new SqlConnection(mystr))
            {
                SqlCommand dataCommand = new SqlCommand(cmdtext, myConnection);
                myConnection.Open();

                // COUNT comes back from ExecuteScalar as an int, so the cast holds.
                MaxRecord = (int)dataCommand.ExecuteScalar();

                myConnection.Close();
            }

            if ((MaxRecord % pagenumber) != 0)
            {
                intPageCount = (MaxRecord / pagenumber) + 1;
            }
            else
            {
                intPageCount = MaxRecord / pagenumber;
            }
            //检查第Xpage页在记录范围内是否有效，如果无效则取第1页
            if (Xpage == System.Convert.ToInt32(null)) Xpage = 1;
            if (Xpage > intPageCount) Xpage = intPageCount;

            //存放查询条件
            string ssql = "";
            // The same three RB1 values become a WHERE fragment for the pager, with 全部 passing an
            // empty condition.
            switch (aaa)
            {
                case "申请猎头":
                    ssql = " a.isPast='申请猎头' ";
                    break;
                case "猎头中":
                    ssql = " a.isPast='猎头中..' ";
                    break;
                case "全部":
                    ssql = "";
                    break;
            }
            // The out arguments replace MaxRecord and intPageCount with the pager's values, which
            // then feed wzPagination.
            RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage(
                "a.*,c.qyname as CompanyName",
                "Hunter_Manage a left join Company_Basemeans c on c.pname=a.pname",
                ssql,
                "a.id",
                "a.id desc",
                Xpage,
                pagenumber,
                out MaxRecord,
                out intPageCount).DefaultView;
            RP1.DataBind();
            paging.InnerHtml = ClassLibrary1.Paginator.wzPagination(Xpage, intPageCount, MaxRecord);

        }//end FillDataList2()

    }
}
