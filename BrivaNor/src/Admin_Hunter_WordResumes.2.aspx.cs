/*
 * Pages through Hunter_WordResumes rows. It uses the same permission check, ToPage handling and
 * RB1 status filter as the structured resume list. Its paging links carry only ToPage, so
 * following one loads RB1 with its markup default instead of the current filter. Row commands
 * either delete the uploaded file under ~/Hunter/Upload/WordResumes and then the row, or set the
 * row's status to 2; both rebind the current page.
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
    /// <summary>
    /// 猎头的文档简历管理
    /// </summary>
    public partial class Admin_Hunter_WordResumes : BasePage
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
                BindResumes(GetToPage());
            }
        }

        /// <summary>
        /// 取得页数
        /// </summary>
        int GetToPage()
        {
            // A missing or empty ToPage gives 1, and zero or negative values become 1; non-numeric
            // text throws FormatException.
            int ToPage = string.IsNullOrEmpty(Request.QueryString["ToPage"]) ? 1 : Convert.ToInt32(Request.QueryString["ToPage"]);
            if (ToPage <= 0)
            {
                ToPage = 1;
            }
            return ToPage;
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="ToPage"></param>
        void BindResumes(int ToPage)
        {
            DataSet ds = new DataSet();
            string isRead = RB1.SelectedValue;
            int iPageRecord = 20;
            int iPageCount, iCurPage;
            string fileds = "Hunter_WordResume_ID,Name,NowPost,Tel,Mobile,Email,WordFileName,AddDate,Status";
            string condition = "";
            // The value "-1" means no filter; any other RB1 value becomes an integer status
            // condition.
            if (isRead != "-1")
            {
                condition = " status=" + Convert.ToInt32(isRead);
            }
            string tables = " Hunter_WordResumes ";
            DataTable table = ClassLibrary1.Paginator.MyExecutePage(fileds, tables, condition, "Hunter_WordResume_ID", "Hunter_WordResume_ID desc", ToPage, iPageRecord, out iCurPage, out iPageCount);
            if (ToPage <= 1)
            {
                LinkPrev.Enabled = false;
                Linkhead.Enabled = false;
                CurrentPage.Text = "1";
            }
            else
            {
                // Links hold only ToPage, so the selected filter is not carried to the linked
                // page.
                LinkPrev.Enabled = true;
                LinkPrev.NavigateUrl = "?ToPage=" + (ToPage - 1);
                Linkhead.Enabled = true;
                Linkhead.NavigateUrl = "?ToPage=1";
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
                LinkFoot.NavigateUrl = "?ToPage=" + iPageCount;
                LinkNext.Enabled = true;
                LinkNext.NavigateUrl = "?ToPage=" + (ToPage + 1);
            }
            TotalPage.Text = Convert.ToString(iPageCount);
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

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToString())
            {
                case "_delete":
                    //删除物理文件
                    string sql_getfile = "select WordFileName from Hunter_WordResumes where Hunter_WordResume_ID=" + Convert.ToInt32(e.CommandArgument.ToString());
                    // The file name is read before the row is removed, because it is lost once the
                    // row is gone; if no row matches, nothing is deleted and the grid is not
                    // rebound.
                    DataTable dt = GetDataSet(sql_getfile).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        string fileName = dt.Rows[0][0].ToString();
                        // Any file-system exception is caught and ignored, so the database row is
                        // still deleted when the file cannot be removed.
                        try
                        {
                            // The stored WordFileName is appended to the upload folder and mapped
                            // to a physical path under the application root.
                            string UploadPath = Server.MapPath("~/Hunter/Upload/WordResumes/" + fileName);
                            if (System.IO.File.Exists(UploadPath))
                            {
                                System.IO.File.Delete(UploadPath);
                            }
                        }
                        catch (Exception)
                        {

                        }
                        //删除数据库行
                        string sql_delete = "delete from Hunter_WordResumes where Hunter_WordResume_ID=" + Convert.ToInt32(e.CommandArgument.ToString());
                        MysqlExecute(sql_delete);
                        BindResumes(GetToPage());
                    }
                    break;
                case "_readed":
                    // Sets status to 2 for the chosen row and rebinds, so under a filter that
                    // excludes 2, the row leaves the current list.
                    string sql_update = "update Hunter_WordResumes set status=" + 2 + "  where Hunter_WordResume_ID=" + Convert.ToInt32(e.CommandArgument.ToString());
                    MysqlExecute(sql_update);
                    BindResumes(GetToPage());
                    break;
            }
        }

        protected void RB1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A filter change restarts at page 1, since the old page may be past the end of the
            // new result.
            BindResumes(1);
        }
    }
}
