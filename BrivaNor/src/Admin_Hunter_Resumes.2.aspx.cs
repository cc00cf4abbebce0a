/*
 * Lists Hunter_Resumes rows a page at a time, with an optional status filter, behind the same
 * AdminLogin and CA.Exists_Purview check as the edit page. GetToPage takes the page number from
 * the ToPage query value. The filter comes from RB1, which the isRead query value can preset on
 * first load. BindResumes passes both to ClassLibrary1.Paginator.MyExecutePage and builds
 * navigation links that carry both values forward. Deleting a row or changing the filter rebinds
 * the grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor
{
    public partial class Admin_Hunter_Resumes : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            Code.Admin CA = new Code.Admin();
            string adminname = Request.Cookies["AdminUser"].Values["name"];
            if (CA.Exists_Purview(adminname, "14"))//检查管理员权限
            {
                NoPurview();
            }
            else if (!Page.IsPostBack)
            {
                string qIsRead = Request.QueryString["isRead"];
                // FindByValue guards the assignment, because setting SelectedValue to a value
                // missing from the list throws ArgumentOutOfRangeException; an unknown isRead
                // value leaves the default selection.
                if (!string.IsNullOrEmpty(qIsRead) && RB1.Items.FindByValue(qIsRead) != null)
                {
                    RB1.SelectedValue = qIsRead;
                }
                BindResumes(GetToPage());//载入数据
            }
        }
        /// <summary>
        /// 取得页数
        /// </summary>
        int GetToPage()
        {
            // A missing or empty ToPage gives 1, and zero or negative values become 1; non-numeric
            // text throws FormatException, and no upper bound is applied here.
            int ToPage = string.IsNullOrEmpty(Request.QueryString["ToPage"]) ? 1 : Convert.ToInt32(Request.QueryString["ToPage"]);
            if (ToPage <= 0)
            {
                ToPage = 1;
            }
            return ToPage;
        }
        /// <summary>
        /// 载入数据
        /// </summary>
        void BindResumes(int ToPage)
        {
            DataSet ds = new DataSet();
            string isRead = RB1.SelectedValue;
            int iPageRecord = 20;
            int iPageCount, iCurPage;
            string fileds = "a.Hunter_Resume_ID,a.Name,a.Sex,d.name DesirePostName,a.DesirePostDescription,c.name as Degree_Level_Name,a.AddDate,a.status";
            string condition = "";
            // The value "-1" means no filter; any other value is converted to int, so "1" gives
            // the condition " status=1".
            if (isRead != "-1")
            {
                condition = " status=" + Convert.ToInt32(isRead);
            }
            // Inner joins keep only resumes whose SalaryTypeID and EducationTypeID have matching
            // rows; the left join keeps resumes with no JobTree match, and their DesirePostName is
            // null.
            string tables = " Hunter_Resumes a join Hunter_Salary_Level b on a.SalaryTypeID=b.Hunter_Salary_Level_ID join EducationType c on a.EducationTypeID=c.id left join JobTree d on a.DesirePost=d.id ";
            DataTable table = ClassLibrary1.Paginator.MyExecutePage(fileds, tables, condition, "a.Hunter_Resume_ID", "a.Hunter_Resume_ID desc", ToPage, iPageRecord, out iCurPage, out iPageCount);
            // Example with 3 pages: ToPage 1 disables first and previous and links next to
            // ToPage=2 and last to ToPage=3, and ToPage 3 does the reverse. isRead is URL-encoded
            // into each link so Page_Load can reselect the filter.
            if (ToPage <= 1)
            {
                LinkPrev.Enabled = false;
                Linkhead.Enabled = false;
                CurrentPage.Text = "1";
            }
            else
            {
                LinkPrev.Enabled = true;
                LinkPrev.NavigateUrl = "?ToPage=" + (ToPage - 1) + "&isRead=" + HttpUtility.UrlEncode(isRead);
                Linkhead.Enabled = true;
                Linkhead.NavigateUrl = "?ToPage=1" + "&isRead=" + HttpUtility.UrlEncode(isRead);
            }
            if (ToPage >= iPageCount)
            {
                LinkFoot.Enabled = false;
                LinkNext.Enabled = false;
                CurrentPage.Text = iPageCount.ToString();
            }
            else
            {
                LinkFoot.Enabled = true;
                LinkFoot.NavigateUrl = "?ToPage=" + iPageCount + "&isRead=" + HttpUtility.UrlEncode(isRead);
                LinkNext.Enabled = true;
                LinkNext.NavigateUrl = "?ToPage=" + (ToPage + 1) + "&isRead=" + HttpUtility.UrlEncode(isRead);
            }
            TotalPage.Text = Convert.ToString(iPageCount);
            // Overwrites the CurrentPage text set in the branches above, so the label shows ToPage
            // in every case.
            CurrentPage.Text = Convert.ToString(ToPage);
            LbRecord.Text = iCurPage.ToString();
            LbPageRecord.Text = iPageRecord.ToString();
            ItemList.DataSource = table;
            ItemList.DataBind();
            if (table.Rows.Count == 0)
            {
                Panel_nodata.Visible = true;
                Panel_havedata.Visible = false;
            }
            else
            {
                Panel_nodata.Visible = false;
                Panel_havedata.Visible = true;
            }
        }
        /// <summary>
        /// 删除一行，将id传给sql语句删除该行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToString())
            {
                case "_delete":
                    // After the delete, the grid rebinds at the ToPage from the query string with
                    // the current RB1 filter.
                    string sql = "delete from Hunter_Resumes where Hunter_Resume_ID=" + Convert.ToInt32(e.CommandArgument.ToString());
                    MysqlExecute(sql);
                    BindResumes(GetToPage());
                    break;
            }
        }

        protected void RB1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A filter change restarts at page 1, since the old page number may be past the end of
            // the new result.
            BindResumes(1);
        }
    }
}
