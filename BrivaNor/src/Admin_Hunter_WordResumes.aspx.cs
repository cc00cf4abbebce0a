/*
 * Lists uploaded Word resumes in pages of 20 for an admin, with an optional status filter and row
 * commands to delete a resume or mark it read. Page_Load checks login and permission, takes the
 * status and page number from the query string, and calls BindResumes. BindResumes asks Paginator
 * for one page and builds the first, previous, next and last links. Each link carries both ToPage
 * and status, so the filter survives paging. After a delete or status change the current page is
 * bound again.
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
using ClassLibrary1;

namespace BrivaNor
{
    public partial class Admin_Hunter_WordResumes : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            Code.Admin CA = new BrivaNor.Code.Admin();
            string username = Request.Cookies["AdminUser"].Values["name"];
            // When Exists_Purview returns true for code "14", NoPurview runs and the load stops
            // before any data is bound.
            if (CA.Exists_Purview(username, "14"))
            {
                NoPurview();
                return;
            }

            if (!this.Page.IsPostBack)
            {
                // A status from the query string is applied only if RB1 has an item with that
                // value; otherwise the list's default selection stays.
                string status = Request.QueryString["status"];
                if (status != null && RB1.Items.FindByValue(status) != null) { RB1.SelectedValue = status; }
                BindResumes(this.GetToPage());
            }
        }
        #region Height
        /// <summary>
        /// 获得页数
        /// </summary>
        /// <returns></returns>
        private int GetToPage()
        {
            // A missing ToPage gives page 1, and zero or negative values are raised to 1. A
            // non-numeric value makes Convert.ToInt32 throw a FormatException.
            int ToPage = String.IsNullOrEmpty(Request.QueryString["ToPage"]) ? 1 : Convert.ToInt32(Request.QueryString["ToPage"]);
            if (ToPage <= 0)
            {
                ToPage = 1;
            }
            return ToPage;
        }
        /// <summary>
        /// 绑定简历
        /// </summary>
        /// <param name="ToPage">当前页数</param>
        private void BindResumes(int ToPage)
        {
            DataSet ds = new DataSet();
            string status = RB1.SelectedValue;
            // Appended to every paging link so the next request restores the same filter through
            // Page_Load.
            string statusQuery = "&status=" + HttpUtility.UrlEncode(status);
            int PageSize = 20;//每页数量
            int PageCount;
            string FieldName = "Hunter_WordResume_ID,Name,NowPost,Tel,Mobile,Email,WordFileName,AddDate,Status";
            int TotalCount;
            string WhereStr = "";
            // "-1" means no filter. Any other value is parsed as an integer before it goes into
            // the WHERE text, so only a number reaches the SQL.
            if (status != "-1")
            {
                WhereStr = " status=" + Convert.ToInt32(status).ToString();
            }
            // Returns one page of rows, newest ID first, and sets TotalCount and PageCount through
            // the out parameters.
            DataTable dt = Paginator.MyExecutePage(FieldName, " Hunter_WordResumes ", WhereStr, "Hunter_WordResume_ID", "Hunter_WordResume_ID desc", ToPage, PageSize, out TotalCount, out PageCount);

            // Example: ToPage 3 and PageCount 5 give previous page 2, first page 1, next page 4
            // and last page 5. On page 1, first and previous are disabled. On the last page or
            // beyond it, next and last are disabled.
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
            // Overwrites the values set in the branches above, so the label always shows the
            // requested ToPage.
            CurrentPage.Text = Convert.ToString(ToPage);
            LbRecord.Text = TotalCount.ToString();
            LbPageRecord.Text = PageSize.ToString();
            ItemList.DataSource = dt;
            ItemList.DataBind();
            // Shows the "no data" panel when the page is empty, which includes a ToPage past the
            // last page.
            if (dt.Rows.Count == 0)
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
        #endregion

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToString())
            {
                case "_delete":
                    // The stored file name is read first so the uploaded file can be removed along
                    // with the row.
                    string sql = "select WordFileName from Hunter_WordResumes where Hunter_WordResume_ID=" + Convert.ToInt32(e.CommandArgument).ToString();
                    DataTable dtt = GetDataSet(sql).Tables[0];
                    if (dtt.Rows.Count > 0)
                    {
                        string u = dtt.Rows[0][0].ToString();
                        // Errors while deleting the file are ignored, so the database row is still
                        // deleted when the file cannot be removed.
                        try
                        {
                            string fn = Server.MapPath("~/Hunter/Upload/WordResumes/" + u);
                            if (System.IO.File.Exists(fn))
                            {
                                System.IO.File.Delete(fn);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // No row for this ID: nothing is deleted and the grid is not bound again.
                        break;
                    }

                    sql = "delete from Hunter_WordResumes where Hunter_WordResume_ID=" + Convert.ToInt32(e.CommandArgument).ToString();
                    MysqlExecute(sql);

                    BindResumes(this.GetToPage());
                    break;
                case "_readed":
                    // Marking as read sets status to 2. The grid is then bound again at the page
                    // taken from the query string.
                    sql = "update Hunter_WordResumes set status=" + 2.ToString() + "  where Hunter_WordResume_ID=" + Convert.ToInt32(e.CommandArgument).ToString();
                    MysqlExecute(sql);

                    BindResumes(this.GetToPage());
                    break;
                default:
                    break;

            }
        }
        protected void RB1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any filter change starts again at page 1, since the old page number may not exist
            // under the new filter.
            BindResumes(1);
        }
    }
}
