/*
 * Lists a company's job posts from invite_info with filters, and handles actions that refresh,
 * pause or delete a post or request the urgent, hot or height flag. Page_Load first requires a
 * Company_Basemeans row and marks past-due posts. It then builds the filter from the department
 * list and the state radio, binds the paged list, and branches on the value of q("Action"). The
 * hot and height requests take two steps: the Hot or Height request records its outcome in the
 * session-backed zt, and a later Hotajax or Hjax request writes the message that value selects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ClassLibrary1;
using HHLimit;
using BrivaNor.Code;


namespace BrivaNor
{
    public class Company_issuejobManage : Class1
    {
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected BrivaNor.Company.LeftDH LeftPage;
        protected RadioButtonList RB1;
        protected DropDownList DropDownList1;
        protected Repeater RP1;
        protected HtmlGenericControl paging;
        protected ascx_PageFooter PageFooter;

        public string qy_User; public string s_urgent;
        /// <summary>
        /// Kept in session state, so it carries a result from one request to a later one by the
        /// same user. It is null until a Hot or Height action sets it.
        /// </summary>
        public static string zt
        {
            get { return HttpContext.Current.Session["zt"] as string; }
            set { HttpContext.Current.Session["zt"] = value; }
        }

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();
            qy_User = Server.UrlDecode(Request.Cookies["qyUser"].Values["name"]);
            string soup2;//seo设置
            // With no profile row, JsWindows is called with reg_Basemeans.aspx and soup2 is null.
            // The refresh and pause updates later copy soup2 into invite_info.famous.
            using (SqlDataReader dr = MyDataReader("select famous from [Company_Basemeans] where pname = '" + SqlText(qy_User) + "'"))
            {
                if (dr.Read())
                {
                    soup2 = dr["famous"].ToString();
                }
                else
                {
                    JsWindows("请填写完整您的基本资料！", "reg_Basemeans.aspx");
                    soup2 = null;
                }
            }
            // Runs on every request: each of this company's posts whose overtime has passed has
            // its urgent value set back to 申请紧急.
            MysqlExecute("update invite_info set urgent='申请紧急' where qyname='" + SqlText(qy_User) + "' and overtime<getdate()");

            if (!IsPostBack)
            {
                // Filled only on first load, so a posted-back selection survives; the -1 entry
                // means no department filter.
                DropDownList1.Items.Add(new ListItem("不限部门", "-1"));
                DDL_ListItem("select * from bumen where qyname='" + SqlText(qy_User) + "'", DropDownList1);
            }
            string bumen = this.DropDownList1.SelectedItem.Text;
            string state = this.RB1.SelectedValue;
            string nowtime = System.DateTime.Now.ToShortDateString();
            string sql;
            int pageSize = 30, pageCount, recordCount;
            int page = Convert.ToInt32(Request.QueryString["Page"]);
            string state2 = null;
            // The department filter matches the selected item's text, not its value.
            string bumenSql = this.DropDownList1.SelectedValue == "-1" ? "" : " and bumen='" + SqlText(bumen) + "'";

            switch (state)
            {
                case "发布总数":
                    state2 = bumenSql;
                    break;
                case "有效信息":
                    // DATEDIFF by dayofyear from overtime to today's short date: 0 or less counts
                    // as current, above 0 as expired. Any other radio value adds no filter.
                    state2 = " and (DATEDIFF(dayofyear, overtime, '" + nowtime + "') <= 0)" + bumenSql;
                    break;
                case "过期信息":
                    state2 = " and (DATEDIFF(dayofyear, overtime, '" + nowtime + "') > 0)" + bumenSql;
                    break;
                default:
                    break;
            }
            if (this.DropDownList1.SelectedValue == "-1" && state == "发布总数")
            {
                state2 = "";
            }
            // Paging and binding happen before any action, so an action that redirects or ends the
            // response discards this bound list.
            RP1.DataSource = Paginator.MyExecutePage("*", "invite_info", "qyname='" + SqlText(qy_User) + "'" + state2, "id", "id", page, pageSize, out recordCount, out pageCount);
            RP1.DataBind();
            paging.InnerHtml = Paginator.Pagination(page, pageCount, recordCount);
            #region 操作
            // Refresh needs at least one qygoldmanage row for the company; the balance itself is
            // not checked.
            if (q("Action") == "F5")
            {
                SqlDataReader dr2;
                dr2 = MyDataReader("select * from [qygoldmanage] where qyname='" + SqlText(qy_User) + "'");

                bool hasGold = dr2.Read();
                dr2.Close();
                if (!hasGold)
                {
                    JsWindows("您已经没有可用资金了。请充值后在操作", "");
                    return;
                }
                // Both the id and the company name limit the lookup, so a post of another company
                // finds no row and the request is redirected.
                DataTable tb = MyDataSet("select qyname,overtime,uptime from invite_info where id='" + SqlText(q("id")) + "' and qyname='" + SqlText(qy_User) + "'", "uptime").Tables[0];
                if (tb.Rows.Count == 0)
                {
                    Response.Redirect("issuejobManage.aspx");
                    return;
                }
                DataRow row = tb.Rows[0];
                // Allowed only when overtime is later than the date part of uptime. The batch then
                // stamps the post's uptime and the company's up_time with the server time.
                if ((DateTime.Parse(row["overtime"].ToString()) > DateTime.Parse(row["uptime"].ToString()).Date))
                {
                    sql = "update invite_info set famous='" + SqlText(soup2) + "' , uptime=getdate() where id='" + SqlText(q("id")) + "' and qyname='" + SqlText(qy_User) + "';update Company_Basemeans set up_time=getdate() where pname='" + SqlText(row["qyname"].ToString()) + "'";
                }
                else
                {
                    JsWindows("请您修改到期时间，或激活招聘后再进行操作。", "issuejobManage.aspx");
                    return;
                }
                MysqlExecute(sql);
                Response.Redirect("issuejobManage.aspx");
            }
            if (q("Action") == "Pause")
            {
                DataTable tb = MyDataSet("select qyname,overtime,uptime from invite_info where id='" + SqlText(q("id")) + "' and qyname='" + SqlText(qy_User) + "'", "uptime").Tables[0];
                if (tb.Rows.Count == 0)
                {
                    Response.Redirect("issuejobManage.aspx");
                    return;
                }
                DataRow row = tb.Rows[0];
                // An uptime of 1900-1-1 is treated as paused. Any other uptime is set to it, and a
                // paused post is resumed by stamping uptime and up_time with the current time.
                DateTime upTime = DateTime.Parse(row["uptime"].ToString()).Date;
                DateTime overTime = DateTime.Parse(row["overtime"].ToString());
                // A post already past its overtime can be neither paused nor resumed here.
                if (overTime < DateTime.Now)
                {
                    JsWindows("请您修改到期时间后再进行操作。", "issuejobManage.aspx");
                    return;
                }
                if (upTime != DateTime.Parse("1900-1-1"))
                {
                    sql = "update invite_info set uptime='1900-1-1' where id='" + SqlText(q("id")) + "' and qyname='" + SqlText(qy_User) + "'";
                }
                else if (DateTime.Parse(row["overtime"].ToString()) > DateTime.Parse(row["uptime"].ToString()).Date)
                {
                    sql = "update invite_info set famous='" + SqlText(soup2) + "', uptime=getdate() where id='" + SqlText(q("id")) + "' and qyname='" + SqlText(qy_User) + "';update Company_Basemeans set up_time=getdate() where pname='" + SqlText(row["qyname"].ToString()) + "'";
                }
                else
                {
                    JsWindows("请您修改到期时间后再进行操作。", "issuejobManage.aspx");
                    return;
                }
                MysqlExecute(sql);
                Response.Redirect("issuejobManage.aspx");
            }
            if (q("Action") == "Del")
            {
                string q_id = q("id");
                // The delete is limited to this company's rows by qyname as well as by id.
                MysqlExecute("delete from [invite_info] where id='" + SqlText(q_id) + "' and qyname='" + SqlText(qy_User) + "'");
                Response.Redirect("issuejobManage.aspx", true);
            }

            #endregion
            #region 申请紧急招聘
            if (q("Action") == "jj")
            {
                // Writes the stored urgent value plus a waiting note as the whole response and
                // ends it. With no matching row, nothing is written and the page renders normally.
                using (SqlDataReader dr = MyDataReader("select urgent from invite_info where id='" + SqlText(q("id")) + "'"))
                {

                    if (dr.Read())
                    {
                        Response.Write(dr[0].ToString() + " 。请耐心等待管理员审核通过。");
                        Response.End();
                    }
                }
            }
            else if (q("Action") == "urgent")
            {
                // Toggles the request: 审核中.. goes back to 申请紧急, and otherwise an unexpired post is
                // moved to 审核中... The read is by id alone, but the updates also require this
                // company's name.
                using (SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select [urgent],[overtime] from invite_info where id='" + SqlText(q("id")) + "'", null))
                {
                    if (dr.Read())
                    {
                        s_urgent = dr[0].ToString();
                        // The direct cast requires overtime to hold a non-null datetime.
                        DateTime endtime=(DateTime)dr[1];

                        if (s_urgent == "审核中..")
                        {
                            MysqlExecute("update [invite_info] set urgent='申请紧急' where id='" + SqlText(q("id")) + "' and qyname='" + SqlText(qy_User) + "'");
                        }
                        else
                        {
                            if (endtime < DateTime.Now)
                            {
                                JsWindows("该职位已经过期，请重新发布。", "issuejobManage.aspx");
                                return;
                            }
                            MysqlExecute("update [invite_info] set urgent='审核中..' where id='" + SqlText(q("id")) + "' and qyname='" + SqlText(qy_User) + "'");
                        }
                        dr.Close();
                    }
                }
            }

            #endregion
            #region 热门招聘
            else if (q("Action") == "Hotajax")
            {
                // The hot value is only inserted into the message; which message is written
                // depends solely on zt.
                using (SqlDataReader dr = MyDataReader("select hot from invite_info where id='" + SqlText(q("id")) + "'"))
                {
                    if (dr.Read())
                    {
                        // Picks the message from the zt value left by an earlier request. Anything
                        // other than 1, including null, gives the expired text.
                        if (zt == "1")
                        {
                            Response.Write(string.Format("已经成功修改为“{0}”了，请等待管理员审核。", dr[0].ToString()));
                            Response.End();
                        }
                        else
                        {
                            Response.Write("招聘职位已经过期，请重新发布后再申请热门。");
                            Response.End();
                        }
                    }
                }

            }

            else if (q("Action") == "Hot")
            {
                using (SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select [hot],[overtime] from invite_info where id='" + SqlText(q("id")) + "'", null))
                {
                    if (dr.Read())
                    {
                        string s_Hot = dr[0].ToString();
                        DateTime endtime=(DateTime)dr[1];

                        // The same toggle as urgent, except that an expired post only sets zt to 0
                        // with no update. zt ends as 1 after either update.
                        if (s_Hot == "审核中..")
                        {
                            zt = "1";
                            MysqlExecute("update [invite_info] set hot='申请热门' where id='" + SqlText(q("id")) + "' and qyname='" + SqlText(qy_User) + "'");
                        }
                        else if (endtime < DateTime.Now)
                        {
                            zt = "0";
                        }
                        else
                        {
                            MysqlExecute("update [invite_info] set hot='审核中..' where id='" + SqlText(q("id")) + "' and qyname='" + SqlText(qy_User) + "'");
                            zt = "1";
                        }
                        
                    }
                }
            }                 
            #endregion
            #region 申请高薪招聘
            else if (q("Action") == "Hjax")
            {
                using (SqlDataReader dr = MyDataReader("select height from invite_info where id='" + SqlText(q("id")) + "'"))
                {
                    if (dr.Read())
                    {
                        // Mirrors Hotajax for the height column and reads the same zt, so a Hot
                        // result can decide a later Hjax message, and the other way round.
                        if (zt == "1")
                        {
                            Response.Write(string.Format("已经成功修改为“{0}”了，请等待管理员审核。", dr[0].ToString()));
                            Response.End();
                        }
                        else
                        {
                            Response.Write("招聘职位已经过期，请重新发布后再申请高薪。");
                            Response.End();
                        }
                    }
                }
            }

            else if (q("Action") == "Height")
            {
                using (SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select [height],[overtime] from invite_info where id='" + SqlText(q("id")) + "'", null))
                {
                    if (dr.Read())
                    {
                        string s_height = dr[0].ToString();
                        DateTime endtime=(DateTime)dr[1];

                        // The same three cases as Hot, applied to the height column.
                        if (s_height == "审核中..")
                        {
                            zt = "1";
                            MysqlExecute("update [invite_info] set height='申请高薪' where id='" + SqlText(q("id")) + "' and qyname='" + SqlText(qy_User) + "'");
                        }
                        else if (endtime < DateTime.Now)
                        {
                            zt = "0";
                        }
                        else
                        {
                            zt = "1";
                            MysqlExecute("update [invite_info] set height='审核中..' where id='" + SqlText(q("id")) + "' and qyname='" + SqlText(qy_User) + "'");
                        }
                    }
                }
            }
            #endregion
        }
    }
}
