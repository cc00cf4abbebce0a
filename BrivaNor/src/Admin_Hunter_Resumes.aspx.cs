/*
 * Shows a paged, status-filtered list of résumés joined with their desired post and education
 * level, and deletes a résumé from a grid command. Page_Load runs AdminLogin and the purview check
 * first, and binds only on the first request. BindResumes is the single path that fetches a page,
 * sets the four navigation links and the labels, and picks the data or no-data panel. The page
 * number comes from the query string, except after a filter change, which starts at page 1.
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



namespace BrivaNor
{
    public partial class Admin_Hunter_Resumes : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            Code.Admin pipei = new Code.Admin();
            //用于判断管理员是否有权限
            String name = Request.Cookies["AdminUser"]["name"];//通过用户名获取他的权限信息
            // When Exists_Purview returns true for this name and "14", NoPurview runs and the
            // return skips all binding.
            if (pipei.Exists_Purview(name, "14"))
            {
                NoPurview();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                string status = Request.QueryString["status"];
                if (status != null && RB1.Items.FindByValue(status) != null) { RB1.SelectedValue = status; }
                BindResumes(GetToPage());
            }
        }
        /// <summary>
        /// 获取要显示第几页的数据
        /// </summary>
        /// <returns></returns>
        private int GetToPage()
        {
            // A missing or empty ToPage means page 1, and a non-numeric value makes
            // Convert.ToInt32 throw.
            int ToPage = string.IsNullOrEmpty(Request.QueryString["ToPage"]) ? 1 : Convert.ToInt32(Request.QueryString["ToPage"]);
            // Zero or negative values become 1, but a number above the page count is passed on
            // unchanged.
            if (ToPage <= 0) { ToPage = 1; }
            return ToPage;
        }

        /// <summary>
        /// 绑定列表
        /// </summary>
        /// <param name="ToPage">当前页码</param>
        private void BindResumes(int ToPage)
        {
            string condition = "";
            string s = RB1.SelectedValue;
            string statusQuery = "&status=" + HttpUtility.UrlEncode(s);
            int EachPageSize = 20;//设置每页显示数目

            string Fields = "a.Hunter_Resume_ID,a.Name,a.Sex,d.name DesirePostName,a.DesirePostDescription,c.name as Degree_Level_Name,a.AddDate,a.status";
            int PageCount; int RecordCount;
            // "-1" leaves the condition empty so every status is listed; any other value is
            // converted to an int before it goes into the SQL text.
            if (s != "-1")
            {
                condition =" status=" + Convert.ToInt32(s).ToString();             
            }
            string Tables = " Hunter_Resumes a join Hunter_Salary_Level b on a.SalaryTypeID=b.Hunter_Salary_Level_ID join EducationType c on a.EducationTypeID=c.id join JobTree d on a.DesirePost=d.id ";
            // Fetches one page, newest ID first, and returns the total row and page counts through
            // the out parameters.
            DataTable dt = Paginator.MyExecutePage(Fields, Tables, condition, "a.Hunter_Resume_ID", "a.Hunter_Resume_ID desc", ToPage, EachPageSize, out RecordCount, out PageCount);


            if (ToPage <= 1)
            {
                LinkPrev.Enabled = false;
                Linkhead.Enabled = false;
                CurrentPage.Text = "1";
            }
            else
            {
                LinkPrev.Enabled = true;
                LinkPrev.NavigateUrl = "?ToPage=" + (ToPage - 1).ToString() + statusQuery;
                Linkhead.Enabled = true;
                Linkhead.NavigateUrl = "?ToPage=1" + statusQuery;

            }
            // With 45 records at 20 per page there are 3 pages, so page 3 disables next and last,
            // while prev points to "?ToPage=2" with the status filter.
            if (ToPage >= PageCount)
            {
                LinkFoot.Enabled = false;
                LinkNext.Enabled = false;
                CurrentPage.Text = PageCount.ToString();
            }
            else
            {
                LinkFoot.Enabled = true;
                LinkFoot.NavigateUrl = "?ToPage=" + PageCount.ToString() + statusQuery;
                LinkNext.Enabled = true;
                LinkNext.NavigateUrl = "?ToPage=" + (ToPage + 1).ToString() + statusQuery;
            }

            TotalPage.Text = Convert.ToString(PageCount);
            // This runs after both branches, so the label always ends up showing the requested
            // page number.
            CurrentPage.Text = Convert.ToString(ToPage);
            LbRecord.Text = RecordCount.ToString();
            LbPageRecord.Text = EachPageSize.ToString();

            ItemList.DataSource = dt;
            ItemList.DataBind();
            // An empty page shows the no-data panel in place of an empty grid.
            if (dt.Rows.Count == 0)
            {
                Panel_nodata.Visible = true; Panel_havedata.Visible = false;
            }
            else
            {
                Panel_nodata.Visible = false; Panel_havedata.Visible = true;
            }

        }

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string sql = null;
            switch (e.CommandName.ToString())
            {
                case "_delete":
                    int resumeId;
                    // Only an argument that parses as an int reaches the delete statement;
                    // otherwise nothing is deleted, but the list is still rebound.
                    if (int.TryParse(Convert.ToString(e.CommandArgument), out resumeId))
                    {
                        sql = "delete from Hunter_Resumes where Hunter_Resume_ID=" + resumeId.ToString();
                        MysqlExecute(sql);
                    }
                    // Rebinding from the query string keeps the admin on the page they were
                    // viewing.
                    BindResumes(GetToPage());
                    break;
                default:
                    break;
            }
        }

        protected void RB1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new filter changes the totals, so the list restarts at page 1.
            BindResumes(1);
        }
    }
}
