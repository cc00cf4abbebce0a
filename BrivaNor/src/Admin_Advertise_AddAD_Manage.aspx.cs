/*
 * Lists advertisements thirty per page, newest id first, either across all zones or for one zone
 * when Action=ADList. Page_Load counts matching rows, clamps the requested page, fetches that page
 * with a TOP / NOT IN query and sets the navigation links and labels. Only after that does it
 * check the login and purview, then handle the DelAD or SetADPassed action from the query string.
 * Button1_Click deletes every row whose checkbox is ticked in the repeater. It relies on the
 * session value set by Page_Load, which runs before the click handler.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;


namespace BrivaNor
{
    public partial class Admin_Advertise_AddAD_Manage : Class1
    {
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        string session;
        protected void Page_Load(object sender, EventArgs e)
        {
            //开始分页   
            DataSet ds = new DataSet();
            // Page size, used both for TOP and for the number of ids skipped.
            int pageRecord = 30;
            int pageCount, recordCount;
            // A missing ToPage is null and converts to 0. A non-numeric value makes
            // Convert.ToInt32 throw.
            int toPage = Convert.ToInt32(Request.QueryString["ToPage"]);
            string strSql, strSqlPage, strWhere;//sql语句
            //查询所在版位下所有广告
            if (q("Action") == "ADList")
            {
                strWhere = "where ZoneID='" + ToSafeId(q("ZoneID")) + "'";
            }
            else//查询所有广告
            {
                strWhere = "";
            }
            strSqlPage = "select count(id) from  Advertisement " + strWhere;
            // Carries the zone filter into the navigation links, so paging stays within one zone.
            string zoneQuery = q("Action") == "ADList" ? "&Action=ADList&ZoneID=" + ToSafeId(q("ZoneID")) : "";

            //链接数据库
            String connstr = ConfigurationManager.ConnectionStrings["0745Job"].ToString();
            // One connection serves both the count and the adapter. The adapter's Fill opens and
            // closes it by itself.
            SqlConnection conn = new SqlConnection(connstr);

            SqlCommand cmd = new SqlCommand(strSqlPage, conn);
            conn.Open();
            try
            {
                recordCount = Convert.ToInt32(cmd.ExecuteScalar());  //计算得到数据的总条数
            }
            finally
            {
                conn.Close();
            }

            //计算显示总页数
            if (recordCount % pageRecord != 0)
            {
                pageCount = recordCount / pageRecord + 1;
            }
            else
            {
                pageCount = recordCount / pageRecord;
            }

            // Convert.ToInt32(null) is 0, so a missing or zero page number becomes page 1.
            if (toPage == Convert.ToInt32(null))
            {
                toPage = 1;
            }

            // With no rows, pageCount is 0 and toPage drops to 0. The first-page query and
            // disabled links then apply.
            if (toPage > pageCount)
            {
                toPage = pageCount;
            }

            //sql查询语句
            if (toPage <= 1)
            {
                strSql = "select top " + pageRecord + " * from Advertisement " + strWhere + " order by id desc";
            }
            else
            {
                // Skips the newest ids of the earlier pages. On page 3 it takes the top 30 rows
                // whose id is not among the top 60 ids. The strWhere check decides whether to add
                // "where" or "and".
                strSql = "select top " + pageRecord + " * from Advertisement " + strWhere + (strWhere == "" ? " where" : " and") + " id not in (select top " + pageRecord * (toPage - 1) + " id from Advertisement " + strWhere + " order by id desc) order by id desc";
            }

            //页数<=1的时候是第一页，并禁用首页和上一页的链接
            if (toPage <= 1)
            {
                LinkPrev.Enabled = false;
                Linkhead.Enabled = false;
                CurrentPage.Text = "1";
            }
            else
            {
                LinkPrev.Enabled = true;
                LinkPrev.NavigateUrl = "?ToPage=" + (toPage - 1) + zoneQuery;
                Linkhead.Enabled = true;
                Linkhead.NavigateUrl = "?ToPage=1" + zoneQuery;
            }

            //到最后一页时禁用下一页和尾页的链接
            if (toPage >= pageCount)
            {
                LinkFoot.Enabled = false;
                LinkNext.Enabled = false;
                CurrentPage.Text = pageCount.ToString();
            }
            else
            {
                LinkFoot.Enabled = true;
                LinkFoot.NavigateUrl = "?ToPage=" + pageCount + zoneQuery;
                LinkNext.Enabled = true;
                LinkNext.NavigateUrl = "?ToPage=" + (toPage + 1) + zoneQuery;
            }

            TotalPage.Text = System.Convert.ToString(pageCount);
            // Overrides the CurrentPage text set in the branches above, so it shows toPage (0 when
            // there are no rows).
            CurrentPage.Text = System.Convert.ToString(toPage);

            //信息总条数
            LbRecord.Text = recordCount.ToString();
            //页面显示的条数
            LbPageRecord.Text = pageRecord.ToString();

            //连接数据库并取得内容
            SqlDataAdapter myda = new SqlDataAdapter(strSql, conn);
            myda.Fill(ds, "ShowPage");
            // Binding only on first load keeps the repeater's checkbox state across postbacks,
            // which Button1_Click reads.
            if (!IsPostBack)
            {
                RP1.DataSource = ds.Tables["ShowPage"].DefaultView;
                RP1.DataBind();
            }

            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            if (CA.Exists_Purview(session, "21"))
            {
                NoPurview();
                return;
            }
            else
            {
                string action = q("Action");
                string ADID = ToSafeId(q("ADID"));
                // Deleting needs a separate purview check, code "24". The redirect with true ends
                // the response.
                if (action == "DelAD")
                {////////删除广告
                    if (CA.Exists_Purview(session, "24"))
                    {
                        NoPurview();
                        return;
                    }
                    MysqlExecute("delete from [Advertisement] where id='" + ADID + "'");
                    Response.Redirect("Advertise_AddAD_Manage.aspx", true);
                }
                // Flips Passed between "√" and "×" for the given id after its own purview check,
                // code "23".
                if (action == "SetADPassed")
                {
                    if (CA.Exists_Purview(session, "23"))
                    {
                        NoPurview();
                        return;
                    }
                    DataRow drPassed = MyDataSet("select Passed from Advertisement where id=" + ADID, "passedtb").Tables[0].Rows[0];
                    if (drPassed[0].ToString() == "√")
                    {
                        MysqlExecute("update [Advertisement] set Passed='×' where id=" + ADID);
                    }
                    else
                    {
                        MysqlExecute("update [Advertisement] set Passed='√' where id=" + ADID);
                    }
                    Response.Write("<script>alert('请刷新此广告所属栏目的JS版位以启用新的设置。');window.location='Advertise_AddAD_Manage.aspx'</script>");
                }
            }

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "24"))
            {
                NoPurview();
                return;
            }
            else
            {
                string strDel = "";
                foreach (RepeaterItem iRe in RP1.Items)
                {
                    CheckBox iCheck = (CheckBox)iRe.FindControl("CheckBox1");
                    if (iCheck.Checked)
                    {
                        // Each checked row's id comes from the checkbox ToolTip, passed through
                        // ToSafeId. Ticking ids 5 and 9 builds "5,9," and the trailing comma is
                        // removed to give "5,9".
                        strDel = strDel + ToSafeId(iCheck.ToolTip) + ",";
                    }
                }
                if (strDel.Length == 0)
                {
                    Response.Write("<script>alert('请选择需要删除的数据。')</script>");
                    return;
                }
                string strid = strDel.Remove(strDel.Length - 1);
                string sqlDel = "delete from [Advertisement] where id in (" + strid + ")";
                MysqlExecute(sqlDel);
                // Unlike the other actions, this one sends the browser to the zone management
                // page.
                Response.Write("<script>alert('删除成功，请刷新版位JS以启用新的广告设置');window.location='Advertise_AddZone_Manage.aspx'</script>");
            }
        }

        /// <summary>
        /// Same rule as on the edit page. Any value that is not an integer becomes "0", which then
        /// matches no row.
        /// </summary>
        private static string ToSafeId(string value)
        {
            int id;
            return int.TryParse(value, out id) ? id.ToString() : "0";
        }

    }
}
