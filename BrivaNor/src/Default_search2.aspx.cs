/*
 * Runs a filtered, paged job-listing search. On the first GET, Page_Load fills two sidebar
 * repeaters, then turns each query-string filter (s2 to gz) into a SQL fragment that starts with "
 * and " only when an earlier fragment is non-empty. It joins the fragments after a WHERE prefix,
 * counts the matching invite_info rows joined to Company_Basemeans, and works out pages of 15. It
 * then builds a top-N / NOT IN query for the requested page and sets navigation links that carry
 * every filter forward. ImageButton1_Click turns the posted form into such a query string and
 * redirects, so the search always runs on a GET. vip_img is evaluated per row while RP1 binds.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;


using HHLimit;
using BrivaNor.BLL;
using BrivaNor.Code;

using BrivaNor.Model;
using BrivaNor.BLL;
namespace BrivaNor
{
    public partial class Default_search2 : Class1
    {
        /// <summary>
        /// Public fields can be read from the page markup; s_style receives UIConfig1.default_style
        /// in Page_Load.
        /// </summary>
        public string s_style;
        public string ser5;
        public string _searchKey;
        public string _searchKeydq;

        /// <summary>
        /// All work sits inside !IsPostBack, so a postback from ImageButton1 skips the search and
        /// only the click handler's redirect runs.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Model_Time.StartTime = System.DateTime.Now; //业绩统计代码（请勿忘记）
            s_style = UIConfig1.default_style;  //样式路径
            

            //获取一条厂家名称名称
            if (!IsPostBack)
            {
                //获取控件名，表名，数量
                tj_Company.DataSource = MyDataSet("select top 10 pname,qyname,color,qytype from Company_Basemeans where famous = '知企' and up_time <> '' and overtime > getdate() order by up_time desc", "tj_Company", true).Tables[0].DefaultView;
                // Binds up to ten rows whose famous column matches the literal, with a non-empty
                // up_time and overtime still in the future, newest up_time first.
                tj_Company.DataBind();

                // Only top-level JobTree rows (pid = 0) are listed here.
                zwList.DataSource = DbHelper.ExecuteTable(CommandType.Text, "select * from JobTree where pid = 0").DefaultView;
                zwList.DataBind();
                

                //搜索 start        
                DataSet aa = new DataSet();
                // Every path below sets funtion_sql to either "" or a fragment before it is read,
                // so the null start value is never concatenated.
                string funtion_sql = null;
                // Each sNtype_sql first holds the connector (" and " if any earlier fragment is
                // non-empty, otherwise null), then becomes its full fragment or "". This way the
                // first non-empty fragment has no leading " and ", and gdquery supplies WHERE for
                // it.
                string s2type_sql;
                string s3type_sql;
                // s4type_sql is only the connector; s4type_sql1 holds the finished area fragment.
                string s4type_sql, s4type_sql1 = "";
                string s5type_sql;
                string s6type_sql;
                string s7type_sql;
                string s8type_sql;
                // Child ids collect here with a trailing comma, so prefixing them to
                // saveJobPosition gives a valid list, e.g. "12,13," + "5" gives "12,13,5".
                string selectDate = "";
                string selectAreaId = "";
                // ToIdList keeps only integer parts, e.g. s2 = "5, x,7" becomes "5,7", and a
                // missing s2 becomes "".
                string saveJobPosition = ToIdList(MyFormatstr(q("s2")));   //职位类型   s2
                if (saveJobPosition != "")
                {
                    // Each chosen id is checked against its parent. An id with no JobTree row is
                    // skipped here but still stays in saveJobPosition.
                    foreach (string _id in saveJobPosition.Split(','))
                    {
                        DataTable dtJob = MyDataSet("select pid from JobTree where id in (" + _id + ")", "Jobtb").Tables[0];
                        if (dtJob.Rows.Count == 0) continue;
                        System.Data.DataRow drl = dtJob.Rows[0];

                        // A non-zero parent means a child node was chosen, so the id itself is
                        // added. It also appears again via saveJobPosition, and a duplicate inside
                        // IN does not change the result.
                        if (drl[0].ToString() != "0") //选择当前节点
                        {
                            selectDate = selectDate + _id + ",";
                        }
                        else  //当pid=1  查询 pid等于当前id  的下级所有id
                        {
                            // A top-level id (pid 0) expands to all of its direct children.
                            DataTable dt= MyDataSet("select id from JobTree where pid in (" + _id + ")", "JobCtb").Tables[0];

                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (dt.Rows.Count > 0)
                                {
                                    selectDate = selectDate + dt.Rows[i][0] + ",";
                                }
                            }

                            if (string.IsNullOrEmpty(selectDate))
                            {
                                selectDate = "";
                            }
                        }                      
                    }
                    // Example: s2 = "5", where 5 is top-level with children 12 and 13, gives
                    // "zpzwid in(12,13,5)".
                    funtion_sql = "zpzwid in(" + selectDate + saveJobPosition +")";
                }
                else
                {
                    funtion_sql = "";
                }

                if (funtion_sql != "") { s2type_sql = " and "; } else { s2type_sql = null; }
                string s3 = q("s3");
                // Date filter by days since uptime. "1day" keeps rows where datediff is 0 or 1, so
                // a row posted two calendar days ago is excluded. "不限" and any unknown value add
                // no filter.
                switch (s3) //按发布日期
                {
                    case "不限":
                        s3type_sql = "";
                        break;
                    case "1day":
                        s3type_sql = s2type_sql + "datediff(day, uptime, getdate()) < 2";
                        break;
                    case "2day":
                        s3type_sql = s2type_sql + "datediff(day, uptime, getdate()) < 3";
                        break;
                    case "3day":
                        s3type_sql = s2type_sql + "datediff(day, uptime, getdate()) < 4";
                        break;
                    case "7day":
                        s3type_sql = s2type_sql + "datediff(day, uptime, getdate()) < 8";
                        break;
                    case "1Month":
                        s3type_sql = s2type_sql + "datediff(day, uptime, getdate()) < 32";
                        break;
                    case "3Month":
                        s3type_sql = s2type_sql + "datediff(day, uptime, getdate()) < 90";
                        break;
                    case "6Month":
                        s3type_sql = s2type_sql + "datediff(day, uptime, getdate()) < 180";
                        break;
                    default:
                        s3type_sql = "";
                        break;
                }
                if (s3type_sql != "" || funtion_sql != "") { s4type_sql = " and "; } else { s4type_sql = null; }

                string jobArea = ToIdList(MyFormatstr(q("s4")));
                if (jobArea != "")
                {
                    foreach (string _id in jobArea.Split(','))
                    {
                        // Same expansion as the job ids, here against FromTree, with child ids
                        // collected in selectAreaId.
                        DataTable dtArea = MyDataSet("select pid from FromTree where id in (" + _id + ")", "dqtb").Tables[0];
                        if (dtArea.Rows.Count == 0) continue;
                        System.Data.DataRow drl = dtArea.Rows[0];

                        if (drl[0].ToString() != "0") //选择当前节点
                        {
                            s4type_sql1 = s4type_sql + "JobFrom='" + _id + "'";
                        }
                        else  //当pid=1  查询 pid等于当前id  的下级所有id
                        {
                            DataTable dt = MyDataSet("select id from FromTree where pid in (" + _id + ")", "dqCtb").Tables[0];
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (dt.Rows.Count > 0)
                                {
                                    selectAreaId = selectAreaId + dt.Rows[i][0] + ",";
                                }
                            }
                        }
                    }
                    // Example: s4 = "3", where 3 is top-level with children 31 and 32, gives
                    // "zpfromid in(31,32,3)" after the connector.
                    s4type_sql1 = s4type_sql + "zpfromid in(" + selectAreaId + jobArea + ")";
                }
                else
                {
                    s4type_sql1 = "";
                }

                if (s3type_sql != "" || funtion_sql != "" || s4type_sql1 != "") { s5type_sql = " and "; } else { s5type_sql = null; }

                ser5 = MyFormatstr(q("s5"));//按关键字
                // When the keyword contains this text, the keyword filter is dropped. An empty
                // keyword still adds the filter, and with "%%" it matches any row where zpzw or
                // qyname2 is non-null.
                if (!ser5.Contains("输入公司/职位"))
                {
                    // @keyword is bound as a parameter later, on both the count command and the
                    // page command.
                    s5type_sql = s5type_sql + "(zpzw like @keyword or qyname2 like @keyword)";
                    
                }
                else
                {
                    s5type_sql = "";
                }

                if (s3type_sql != "" || funtion_sql != "" || s4type_sql1 != "" || s5type_sql != "") { s6type_sql = " and "; } else { s6type_sql = null; }

                string gztype = q("gztype");
                // Codes "1" to "4" map to fixed gztype values; "0" or any other value removes the
                // filter.
                switch (gztype)
                {
                    case "0": //按工作性质(全部)
                        s6type_sql = "";
                        break;
                    case "1": //按工作性质(全职)
                        s6type_sql = s6type_sql + "gztype = '全职'";
                        break;
                    case "2": //按工作性质(兼职)
                        s6type_sql = s6type_sql + "gztype = '兼职'";
                        break;
                    case "3": //按工作性质(临时工)
                        s6type_sql = s6type_sql + "gztype = '临时工'";
                        break;
                    case "4": //按工作性质(合同工)
                        s6type_sql = s6type_sql + "gztype = '合同工'";
                        break;
                    default:
                        s6type_sql = "";
                        break;
                }

                if (s3type_sql != "" || funtion_sql != "" || s4type_sql1 != "" || s5type_sql != "" || s6type_sql != "") { s7type_sql = " and "; } else { s7type_sql = null; }

                string zwmoney = q("zwmoney");
                // Most codes are compared literally. "500" maps to '500以下' and "20000" maps to
                // '20000以上'; "0" or an unknown code adds no filter.
                switch (zwmoney)
                {
                    case "0": //按月薪范围(全部)
                        s7type_sql = "";
                        break;
                    case "500": //按月薪范围(500以下)
                        s7type_sql = s7type_sql + "zpmoney = '500以下'";
                        break;
                    case "500-1000": //按月薪范围(500-1000)
                        s7type_sql = s7type_sql + "zpmoney = '500-1000'";
                        break;
                    case "1000-2000": //按月薪范围(1000-2000)
                        s7type_sql = s7type_sql + "zpmoney = '1000-2000'";
                        break;
                    case "2000-3000": //按月薪范围(2000-3000)
                        s7type_sql = s7type_sql + "zpmoney = '2000-3000'";
                        break;
                    case "3000-5000": //按月薪范围(3000-5000)
                        s7type_sql = s7type_sql + "zpmoney = '3000-5000'";
                        break;
                    case "5000-8000": //按月薪范围(5000-8000)
                        s7type_sql = s7type_sql + "zpmoney = '5000-8000'";
                        break;
                    case "8000-10000": //按月薪范围(8000-10000)
                        s7type_sql = s7type_sql + "zpmoney = '8000-10000'";
                        break;
                    case "10000-20000": //按月薪范围(10000-20000)
                        s7type_sql = s7type_sql + "zpmoney = '10000-20000'";
                        break;
                    case "20000": //按月薪范围(20000)
                        s7type_sql = s7type_sql + "zpmoney = '20000以上'";
                        break;
                    default:
                        s7type_sql = "";
                        break;
                }

                if (s3type_sql != "" || funtion_sql != "" || s4type_sql1 != "" || s5type_sql != "" || s6type_sql != "" || s7type_sql != "") { s8type_sql = " and "; } else { s8type_sql = null; }

                string gzyears = q("gz");
                // Codes "1" to "7" map to fixed gzyear values; "0" or any other value removes the
                // filter.
                switch (gzyears)
                {
                    case "0": //按工作经验(全部)
                        s8type_sql = "";
                        break;
                    case "1": //按工作经验(在校生)
                        s8type_sql = s8type_sql + "gzyear = '在校生'";
                        break;
                    case "2": //按工作经验(应届生)
                        s8type_sql = s8type_sql + "gzyear = '应届生'";
                        break;
                    case "3": //按工作经验(二年)
                        s8type_sql = s8type_sql + "gzyear = '二年'";
                        break;
                    case "4": //按工作经验(三年)
                        s8type_sql = s8type_sql + "gzyear = '三年'";
                        break;
                    case "5": //按工作经验(三年到五年)
                        s8type_sql = s8type_sql + "gzyear = '三年到五年'";
                        break;
                    case "6": //按工作经验(五到十年)
                        s8type_sql = s8type_sql + "gzyear = '五到十年'";
                        break;
                    case "7": //按工作经验(十年以上)
                        s8type_sql = s8type_sql + "gzyear = '十年以上'";
                        break;
                    default:
                        s8type_sql = "";
                        break;
                }
                string gdquery;
                string d;
                // When the application setting equals "显示", rows are not filtered on approval.
                // Otherwise t2.isPast='通过' is always required, and " and " is appended only if
                // another fragment follows it.
                if ((Application["isPastShow"].ToString()) == "显示")
                {
                    if ((funtion_sql == "") && (s3type_sql == "") && (s4type_sql1 == "") && (s5type_sql == "") && (s6type_sql == "") && (s7type_sql == "") && (s8type_sql == "")) { gdquery = ""; } else { gdquery = " where "; }
                }
                else
                {
                     if ((funtion_sql == "") && (s3type_sql == "") && (s4type_sql1 == "") && (s5type_sql == "") && (s6type_sql == "") && (s7type_sql == "") && (s8type_sql == "")) { gdquery = " where t2.isPast='通过' "; } else { gdquery = " where t2.isPast='通过' and "; }
                }
                
                // d joins the NOT IN clause onto an existing WHERE on later pages.
                // Convert.ToUInt32 returns 0 for a missing ToPage and throws on a non-numeric or
                // negative value.
                if ((System.Convert.ToUInt32(Request.QueryString["ToPage"]) > 1) && (gdquery != "")) { d = " and "; } else { d = null; }

                // A missing ToPage gives 0 here, because Convert.ToInt32 of a null string is 0.
                int PageSize = 15,TotalPages, recordCount, CurrentPages = System.Convert.ToInt32(Request.QueryString["ToPage"]);//PageSize代表一页多少，TotalPages总计多少页，recordCount所有记录总数
                
                
                // When gdquery is "", no WHERE is emitted and every joined row is counted.
                String strCount = "select count(t1.id) from invite_info t1 inner join Company_Basemeans t2 on (t1.qyname = t2.pname)" + gdquery + funtion_sql + s3type_sql + s4type_sql1 + s5type_sql + s6type_sql + s7type_sql + s8type_sql;

                String strConn = System.Configuration.ConfigurationManager.ConnectionStrings["0745Job"].ToString();
                SqlConnection cnn = new SqlConnection(strConn);
                SqlCommand cmd = new SqlCommand(strCount, cnn);
                // The parameter is added whether or not the keyword fragment is in the SQL.
                cmd.Parameters.AddWithValue("@keyword", "%" + ser5 + "%");
                cnn.Open();
                recordCount = System.Convert.ToInt32(cmd.ExecuteScalar());
                cnn.Close();
                // Ceiling division: 31 rows gives 31/15 = 2 with remainder 1, so 3 pages. 0 rows
                // gives 0 pages.
                if (recordCount % PageSize != 0) TotalPages = recordCount / PageSize + 1;
                else TotalPages = recordCount / PageSize;

                // Convert.ToInt32(null) is 0, so a missing or zero ToPage becomes page 1.
                if (CurrentPages == System.Convert.ToInt32(null)) CurrentPages = 1;  //如果是非数值类型..设置默认值为第一页
                // With no rows TotalPages is 0, so CurrentPages drops to 0. That still takes the
                // first-page branch, and the page label later shows 0.
                if (CurrentPages > TotalPages) CurrentPages = TotalPages;   //如果大于总页数.默认显示最后一页
                String sqlSourceTable;
                // The first page needs no skip clause, so the head and previous links are
                // disabled.
                if (CurrentPages <= 1)
                {

                    sqlSourceTable = "select top " + PageSize +" t1.* from invite_info t1 inner join Company_Basemeans t2 on (t1.qyname = t2.pname)" + gdquery + funtion_sql + s3type_sql + s4type_sql1 + s5type_sql + s6type_sql + s7type_sql + s8type_sql + " order by t2.famous desc, t1.id desc";

                    LinkPrev.Enabled = false;
                    Linkhead.Enabled = false;
                    CurrentPage.Text = "1";
                }
                else
                {
                    LinkPrev.Enabled = true;
                    // The links carry the cleaned id lists (saveJobPosition, jobArea), not the raw
                    // s2 and s4 values, so later pages reuse the normalised filters.
                    LinkPrev.NavigateUrl = "?ToPage=" + (CurrentPages - 1) + "&s2=" + saveJobPosition + "&s3=" + s3.ToString() + "&s4=" + jobArea + "&s5=" + Server.UrlEncode(ser5) + "&gztype=" + gztype + "&zwmoney=" + zwmoney + "&gz=" + gzyears;
                    Linkhead.Enabled = true;
                    Linkhead.NavigateUrl = "?ToPage=1&s2=" + saveJobPosition + "&s3=" + s3.ToString() + "&s4=" + jobArea + "&s5=" + Server.UrlEncode(ser5) + "&gztype=" + gztype + "&zwmoney=" + zwmoney + "&gz=" + gzyears;

                    // Skips the ids of earlier pages using the same filters and the same
                    // famous-then-id ordering. Example: page 3 excludes the top 30 ids and takes
                    // the next 15. With no other filter, " where " starts the clause; otherwise d
                    // supplies " and ", because CurrentPages > 1 here implies ToPage > 1.
                    sqlSourceTable = "select top " + PageSize + " t1.* from invite_info t1 inner join Company_Basemeans t2 on (t1.qyname = t2.pname)" + gdquery + funtion_sql + s3type_sql + s4type_sql1 + s5type_sql + s6type_sql + s7type_sql + s8type_sql + (gdquery == "" ? " where " : d) + " t1.id not in (select top " + PageSize * (CurrentPages - 1) + " t1.id from invite_info t1 inner join Company_Basemeans t2 on (t1.qyname = t2.pname)" + gdquery + funtion_sql + s3type_sql + s4type_sql1 + s5type_sql + s6type_sql + s7type_sql + s8type_sql + " order by t2.famous desc, t1.id desc) order by t2.famous desc, t1.id desc";
                }
                // On the last page, or when there are no rows, the next and last links are
                // disabled.
                if (CurrentPages >= TotalPages)
                {
                    LinkFoot.Enabled = false;
                    LinkNext.Enabled = false;
                    CurrentPage.Text = TotalPages.ToString();
                }
                else
                {
                    LinkFoot.Enabled = true;
                    LinkFoot.NavigateUrl = "?ToPage=" + TotalPages + "&s2=" + saveJobPosition + "&s3=" + s3.ToString() + "&s4=" + jobArea + "&s5=" + Server.UrlEncode(ser5) + "&gztype=" + gztype + "&zwmoney=" + zwmoney + "&gz=" + gzyears;
                    LinkNext.Enabled = true;
                    LinkNext.NavigateUrl = "?ToPage=" + (CurrentPages + 1) + "&s2=" + saveJobPosition + "&s3=" + s3.ToString() + "&s4=" + jobArea + "&s5=" + Server.UrlEncode(ser5) + "&gztype=" + gztype + "&zwmoney=" + zwmoney + "&gz=" + gzyears;
                }
                        
                TotalPage.Text = System.Convert.ToString(TotalPages);
                // This overwrites the CurrentPage text set in both branches above with the clamped
                // page number.
                CurrentPage.Text = System.Convert.ToString(CurrentPages);
                LbRecord.Text = recordCount.ToString();
                LbPageRecord.Text = PageSize.ToString();

                // Fill opens the closed connection and closes it again. Its command is separate
                // from the count command, so @keyword has to be added to it as well.
                SqlDataAdapter sda = new SqlDataAdapter(sqlSourceTable, cnn);
                sda.SelectCommand.Parameters.AddWithValue("@keyword", "%" + ser5 + "%");
                sda.Fill(aa, "ShowPage");
                RP1.DataSource = aa.Tables["ShowPage"].DefaultView;
                RP1.DataBind();
            } 
        }

        /// <summary>
        /// Splits on commas, keeps only the parts that parse as int after trimming, and rejoins
        /// them without empty entries. Example: " 5, x ,07" gives "5,7"; null or "" gives "".
        /// </summary>
        private static string ToIdList(string value)
        {
            if (string.IsNullOrEmpty(value)) return "";
            StringBuilder ids = new StringBuilder();
            foreach (string part in value.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    if (ids.Length > 0) ids.Append(",");
                    ids.Append(id);
                }
            }
            return ids.ToString();
        }

        /// <summary>
        /// Reads the raw form fields and DropDownList3, then redirects to this page as a GET, so
        /// Page_Load performs the search. Request["keyword"].ToString() throws if no keyword value
        /// is sent.
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            string saveJobPosition = Request.Form["funtype"];   //职位
            string s3 = DropDownList3.SelectedValue;   //发布时间
            string jobArea = Request.Form["jobarea"];   //地区
            string ser5 = MyFormatstr(Request["keyword"].ToString()); //关键字
            string gztype = Request.Form["gztype_select"];  //工作性质
            string zwmoney = Request.Form["zw_select"]; //月薪范围
            string gzyears = Request.Form["gz_select"]; //工作经验
            Response.Redirect("Default_search2.aspx?s2=" + Server.UrlEncode(saveJobPosition) + "&s3=" + Server.UrlEncode(s3.ToString()) + "&s4=" + Server.UrlEncode(jobArea) + "&s5=" + Server.UrlEncode(ser5) + "&gztype=" + Server.UrlEncode(gztype) + "&zwmoney=" + Server.UrlEncode(zwmoney) + "&gz=" + Server.UrlEncode(gzyears));
        }

        /// <summary>
        /// Eval only works while a data-bound row is being bound, so this is meant to be called
        /// from the repeater item markup. It returns the image tag only when the row's famous
        /// column equals the literal, and "" otherwise.
        /// </summary>
        public string vip_img()
        {
            string vip = this.Eval("famous").ToString();
            if (vip == "知企") { return "<img src=\"images/Vip.gif\" alt=\"vip企业\" />"; }
            return "";
        }

        //UIConfig调用UIConfig类
        private BrivaNor.BLL.Config.UIConfig UIConfig1 = new BrivaNor.BLL.Config.UIConfig();
    }
}
