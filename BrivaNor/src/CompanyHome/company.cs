/*
 * Renders a company's public profile page, chosen by the "pn" query value, together with a paged
 * list of its job postings. Each request counts a view, loads the company's map coordinates and
 * saved-job option, and builds the job list with an optional search by region, department and
 * keyword. It also produces two parallel, comma-joined lists of quoted job titles and salary
 * figures for use in the markup. The region and department dropdowns are filled from the company's
 * postings, and a final page-wide DataBind pushes the public fields and data sources into the
 * template.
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
using System.Xml.Linq;
using System.Collections.Generic;
using BrivaNor.Code;
using System.Data.SqlClient;
using ClassLibrary1;
/// <summary>
/// 公司详细信息
/// </summary>
namespace BrivaNor.CompanyHome
{
    public class company : System.Web.UI.Page
    {
        /// <summary>
        /// Shared helper that reads query values through q and runs update statements through
        /// MysqlExecute.
        /// </summary>
        Class1 c1 = new Class1();

        public Company_Basemeans cb = new Company_Basemeans();
        public System.Data.DataTable mapdt;
        protected string x = "";
        protected string y = "";
        protected string paging;
        protected string _option;
        protected int RecordCount;
        public string zwname;
        public string zwmoney;

        protected HtmlForm form1;
        protected DropDownList FromDDL;
        protected DropDownList bmDDL;
        protected Repeater jobList;

        /// <summary>
        /// Doubles each single quote so a value stays inside the quoted SQL literals built below;
        /// null is returned unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// There is no IsPostBack check, so the view count, queries and dropdown filling run again
        /// on every postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (c1.q("pn") == "")
            {
                Response.Redirect("/");
            }
            else
            {
                string pname = c1.q("pn");
                string sqlPname = SqlText(pname);

                //是否收藏
                if (Request.Cookies["PersonUser"] != null)
                {
                    WillJob wb = new WillJob();

                    // Only set when the PersonUser cookie exists; otherwise _option stays null.
                    _option = wb.selectOption(Request.Cookies["PersonUser"]["name"]);
                }

                mapdt = DbHelper.ExecuteTable(CommandType.Text, "select map_x, map_y from mapkey where username='" + sqlPname + "'");
                if (mapdt.Rows.Count > 0)
                {
                    // With no mapkey row, x and y keep their empty-string defaults.
                    x = mapdt.Rows[0]["map_x"].ToString();
                    y = mapdt.Rows[0]["map_y"].ToString();
                }
                c1.MysqlExecute("update [Company_Basemeans] set qylookcount=qylookcount+1 where pname='" + sqlPname + "'");

                int pageSize = 10;
                int page = 1;
                int pageCount;

                // A missing or non-numeric Page value leaves page at 1, so "?Page=abc" shows the
                // first page.
                if (!string.IsNullOrEmpty(c1.q("Page")))
                {
                    int parsedPage;
                    if (int.TryParse(c1.q("Page"), out parsedPage))
                    {
                        page = parsedPage;
                    }
                }
                // Always limits the list to postings whose overtime is still in the future; the
                // search filters below are added to it.
                string wheresql = " and overtime>getdate() ";
                if (c1.q("action") == "searchJob")//搜索
                {
                    string diqu = SqlText(c1.q("dq"));
                    string bumen = SqlText(c1.q("bm"));
                    string key = SqlText(c1.q("key"));

                    if (diqu != "")
                    {
                        wheresql += " and zpfromid like '%" + diqu + "%' ";
                    }

                    if (bumen != "")
                    {
                        wheresql += " and bumen='" + bumen + "' ";
                    }

                    if (key != "")
                    {
                        wheresql += " and zpzw like '%" + key + "%' ";
                    }
                }
                // The paginator returns one page of rows, newest id first, and reports the total
                // row count and page count through its out parameters.
                this.jobList.DataSource = ClassLibrary1.Paginator.MyExecutePage("*",
                                                                              "invite_info",
                                                                              "qyname='" + sqlPname + "'" + wheresql,
                                                                              "id", "id desc", page, pageSize, out RecordCount, out pageCount);
                paging = ClassLibrary1.Paginator.wzPagination(page, pageCount, RecordCount);

                DataTable jobdt = DbHelper.ExecuteTable(CommandType.Text, "select zpzw,s.name from invite_info ii left join SalaryType s on (ii.SalaryTypeID=s.id) where qyname='"+sqlPname+"'");
                if (jobdt.Rows.Count > 0)
                {
                    List<string> dttemp=new List<string>();
                    List<string> dttemp2 = new List<string>();
                    foreach (DataRow dr in jobdt.Rows)
                    {
                        // Titles longer than five characters are cut to their first five, so
                        // "Accountant" becomes "Accou".
                        if (dr[0].ToString().Length > 5)
                        {
                            dttemp.Add("\""+dr[0].ToString().Remove(5)+"\"");
                        }
                        else
                        {
                            dttemp.Add("\"" + dr[0].ToString()+"\"");
                        }
                        try
                        {
                            if (!string.IsNullOrEmpty(dr[1].ToString()))
                            {
                                // Only the part before the first hyphen is kept, so a salary name
                                // "3000-5000" gives "3000".
                                dttemp2.Add("\""+dr[1].ToString().Split('-')[0]+"\"");
                            }
                            else
                            {
                                // Postings with no matched salary type, or any error while reading
                                // the name, use "1", so both lists keep one entry per posting.
                                dttemp2.Add("\"1\"");
                            }
                        }
                        catch
                        {
                            dttemp2.Add("\"1\"");
                        }
                    }
                    // Entries in zwname and zwmoney line up by index, for example "Sales","Accou"
                    // with "3000","1".
                    zwname = string.Join(",",dttemp.ToArray());
                    zwmoney = string.Join(",", dttemp2.ToArray());
                }

                cb.GetModel(pname);
                // The result is placed inside an IN clause; when it is empty, both dropdowns are
                // left unfilled.
                string zplookzwid = Class1.distinct("select zpfromid from invite_info where qyname='" + sqlPname + "'", "zpfromid", 100);

                if (zplookzwid != "")
                {
                    diquDDL("select * from FromTree where id in (" + zplookzwid + ")", FromDDL);
                    bumenDDL("select * from bumen where qyname='" + sqlPname + "'", bmDDL);
                }
                this.Page.DataBind();
            }
        }

        /// <summary>
        /// Adds a "department" placeholder with value "0" first, then one item per row, using
        /// bumen_name as text and id as value.
        /// </summary>
        public void bumenDDL(string sql, DropDownList ddl)
        {
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql);
            ddl.Items.Add(new ListItem("部门", "0"));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddl.Items.Add(new ListItem(dt.Rows[i]["bumen_name"].ToString(), dt.Rows[i]["id"].ToString()));//可以无限绑定，这里只是以绑定部门表为例

            }
        }
        /// <summary>
        /// Same pattern as bumenDDL, with a "region" placeholder and the FromTree name column as
        /// text.
        /// </summary>
        public void diquDDL(string sql, DropDownList ddl)
        {
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql);
            ddl.Items.Add(new ListItem("地区", "0"));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddl.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));

            }
        }
    }
}
