/*
 * Serves an admin page for job posts in invite_info: it lists them with type, region and age
 * filters and paging, changes their urgent, hot and high-salary review states, deletes and edits
 * them, and hands off to the company-side post edit page. Page_Load checks the login, fills the
 * choice lists, reduces the checked ids to integers in s_check, then tries the Del, Edit, urgent,
 * Hot and Height actions in turn, each ending with a return or a redirect. Only when no action
 * matched does it check the listing permission, build the WHERE clause, bind one page to RP1 and
 * save the URL in Session["url"]. The batch buttons run after Page_Load on postback and use
 * s_check, while urgentHtml, hotHtml and HeightHtml render a status mark for each bound row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using dhClass = ClassLibrary1.strClass.dhClass;

using BrivaNor.Model.Company.Post;

namespace BrivaNor.Admin.Company
{
    public partial class Posts : Class1
    {
        /// <summary>
        /// Button1_Click copies each form control's value into these fields before building its
        /// UPDATE; a new page instance serves each request, so they hold nothing between requests.
        /// </summary>
        private string TB1, TB2, TB3, TB6, RB1, RB2, TB4, DDL2, DDL3, DDL4, DDL4ID, RB3, DDL5, TB5, DDL7, TB7, TB8, TB9, TB10,TB11;
        /// <summary>
        /// The checked post ids after SafeIdList, which the batch handlers place in their IN lists.
        /// </summary>
        private string s_check;

        /// <summary>
        /// dh pairs post-type filter values with labels; day mirrors the day switch below, where
        /// "366" means older than 365 days.
        /// </summary>
        public List<dhClass> dh = new List<dhClass>();
        public List<dhClass> day = new List<dhClass>();
        protected void Page_Load(object sender, EventArgs e)
        {

            AdminLogin();
            dh.Add(new dhClass("", "所有企业"));
            dh.Add(new dhClass("2", "紧急招聘"));
            dh.Add(new dhClass("4", "高薪职位"));
            dh.Add(new dhClass("1", "待审核的紧急招聘"));
            dh.Add(new dhClass("5", "待审核的高薪职位"));

            day.Add(new dhClass("", "所有"));
            day.Add(new dhClass("1", "一天内"));
            day.Add(new dhClass("3", "三天内"));
            day.Add(new dhClass("7", "一周内"));
            day.Add(new dhClass("30", "一月内"));
            day.Add(new dhClass("183", "半年内"));
            day.Add(new dhClass("365", "一年内"));
            day.Add(new dhClass("366", "一年外"));


            // A new checker is created per request; a true result from Exists_Purview leads to
            // NoPurview and an early return.
            BrivaNor.Code.Admin Admin = new BrivaNor.Code.Admin();
            string session = Request.Cookies["AdminUser"]["name"];
            // Cleaned once here, so "12,abc,15" becomes "12,15" for every batch handler that runs
            // later in the request.
            s_check = SafeIdList(Request["checkbox"]);

            //判断是否执行删除
            if (q("Action") == "Del")
            {
                //判断权限
                if (Admin.Exists_Purview(session, "15"))
                {
                    NoPurview();
                    return;
                }
                else
                {
                    BrivaNor.BLL.Company.Posts.Delete(Convert.ToInt32(q("id")));
                    // Redirect with endResponse true stops the request after the deletion, so the
                    // listing code never runs.
                    Response.Redirect("Posts.aspx", true);
                }
            }

            //判断是否执行修改
            if (q("Action") == "Edit")
            {
                //判断权限
                if (Admin.Exists_Purview(session, "14"))
                {
                    NoPurview();
                    return;
                }
                else
                {
                    // postid is converted to int before it goes into the URL; SigninAndGoPage
                    // receives the company name from pname and the edit page for that post.
                    int oid = Convert.ToInt32(q("postid"));
                    /*
                     直接跳转到职位编辑页面， 不再执行后面的代码
                     */
                    BrivaNor.BLL.Company.Account.SigninAndGoPage(q("pname"), "~/company/post/edit.aspx?id=" + oid.ToString());
                    return;
                }
            }

            if (q("Action") == "urgent")
            {
                //判断权限
                if (Admin.Exists_Purview(session, "16"))
                {
                    NoPurview();
                    return;
                }
                else
                {
                    // Both stay null when no row matches; the lifted comparison null <=
                    // DateTime.Now is false, so a missing post skips the expiry branch and goes on
                    // to the status change.
                    BrivaNor.Model.Company.Post.Enums.UrgentJobStatus? NowStatus = null;
                    DateTime? overtime = null;
                    using (SqlDataReader read = (SqlDataReader)BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text,
                        "select overtime,urgent from invite_info where id='" + Convert.ToInt32(q("id")) + "'", (System.Data.Common.DbParameter[])null))
                    {

                        if (read.Read())
                        {
                            overtime = Convert.ToDateTime(read["overtime"]);
                            NowStatus = (BrivaNor.Model.Company.Post.Enums.UrgentJobStatus)(int)read["urgent"];
                        }

                    }
                    // Once a post has expired, the admin gets a message and only a Waitting or
                    // Agree status is reset through Clear; other states are left as they are, and
                    // the method returns without an approval.
                    if (overtime <= DateTime.Now)
                    {
                        //如果已到期，那么该职位转换为不限
                        JsWindows("该职位已到期，不能转换为紧急职位。", "");
                        if (NowStatus == BrivaNor.Model.Company.Post.Enums.UrgentJobStatus.Waitting || NowStatus == BrivaNor.Model.Company.Post.Enums.UrgentJobStatus.Agree)
                        {
                            BrivaNor.BLL.Company.Posts.ChangeUrgentJobStatus_Clear(Convert.ToInt32(q("id")));
                        }
                        return;
                    }
                    // Sure=1 approves; any other value, including a missing one, clears.
                    if (q("Sure") == "1")
                    {
                        BrivaNor.BLL.Company.Posts.ChangeUrgentJobStatus_Agree(Convert.ToInt32(q("id")));
                    }
                    else
                    {
                        BrivaNor.BLL.Company.Posts.ChangeUrgentJobStatus_Clear(Convert.ToInt32(q("id")));

                    }
                    JsWindows("修改成功", Session["url"].ToString());
                    return;
                }
            }
            // Hot and Height follow the same approve-or-clear pattern as urgent but without the
            // expiry check.
            if (q("Action") == "Hot")
            {
                if (Admin.Exists_Purview(session, "16"))
                {
                    NoPurview();
                    return;
                }
                if (q("Sure") == "1")
                {
                    BrivaNor.BLL.Company.Posts.ChangeHotJobStatus_Agree(Convert.ToInt32(q("id")));
                }
                else
                {
                    BrivaNor.BLL.Company.Posts.ChangeHotJobStatus_Clear(Convert.ToInt32(q("id")));
                }
                JsWindows("修改成功", Session["url"].ToString());
                return;
            }
            if (q("Action") == "Height")
            {
                if (Admin.Exists_Purview(session, "16"))
                {
                    NoPurview();
                    return;
                }
                if (q("Sure") == "1")
                {
                    BrivaNor.BLL.Company.Posts.ChangeHeightJobStatus_Agree(Convert.ToInt32(q("id")));
                }
                else
                {
                    BrivaNor.BLL.Company.Posts.ChangeHeightJobStatus_Clear(Convert.ToInt32(q("id")));
                }
                JsWindows("修改成功", Session["url"].ToString());
                return;
            }

            //判断是否满足条件，执行查询
            string sql="";
            // Fetched before the listing permission check; "-1" means no region restriction, and
            // any other value is reduced by SafeIdList to limit zpfromID.
            string session2 = BrivaNor.BLL.System.AdminLoginBll.Region(session);
            if (Admin.Exists_Purview(session, "13"))
            {
                NoPurview();
                return;
            }

            else
            {

                int Ssize = 30;
                int page = Convert.ToInt32(Request.QueryString["Page"]);
                // The type case supplies the first condition so the later parts can start with "
                // and". For example, type=4, day=30 and region "2,5" give "height=<Agree value>
                // and zpfromID in (2,5) and datediff(day,a.uptime,getdate()) <= 30"; the default
                // "zpzwid <> ''" keeps the clause non-empty.
                switch (q("type"))
                {//筛选条件
                    case "1":
                        sql += "urgent=" + (int)BrivaNor.Model.Company.Post.Enums.UrgentJobStatus.Waitting + " ";
                        break;
                    case "2":
                        sql += "urgent=" + (int)BrivaNor.Model.Company.Post.Enums.UrgentJobStatus.Agree  + " ";
                        break;
                    case "3"://热门
                        sql += "hot=" + (int)BrivaNor.Model.Company.Post.Enums.HotJobStatus.Agree + " ";
                        break;
                    case "4"://高薪职位
                        sql += "height=" + (int)BrivaNor.Model.Company.Post.Enums.HeightJobStatus.Agree + " ";
                        break;
                    case "5"://待审核的高薪职位
                        sql += "height=" + (int)BrivaNor.Model.Company.Post.Enums.HeightJobStatus.Waitting + " ";
                        break;
                    case "6":
                        sql += "hot=" + (int)BrivaNor.Model.Company.Post.Enums.HotJobStatus.Waitting + " ";
                        break;
                    default:
                        sql += "zpzwid <> ''";
                        break;
                }
                if (session2 != "-1")
                {
                    sql += " and zpfromID in (" + SafeIdList(session2) + ")";
                }
                switch (q("day"))
                {
                    case "1":
                        sql += " and datediff(day,a.uptime,getdate()) <= 1";
                        break;
                    case "3":
                        sql += " and datediff(day,a.uptime,getdate()) <= 3";
                        break;
                    case "7":
                        sql += " and datediff(day,a.uptime,getdate()) <= 7";
                        break;
                    case "30":
                        sql += " and datediff(day,a.uptime,getdate()) <= 30";
                        break;
                    case "183":
                        sql += " and datediff(day,a.uptime,getdate()) <= 183";
                        break;
                    case "365":
                        sql += " and datediff(day,a.uptime,getdate()) <= 365";
                        break;
                    case "366":
                        sql += " and datediff(day,a.uptime,getdate()) > 365";
                        break;
                    default:
                        // sql starts as "" and is never null here, so this case leaves the clause
                        // unchanged.
                        sql = sql ?? "";
                        break;
                }
                //执行数据查询
                int pagecount;
                int recordCount;
                
                // Both tables have a qyname column, so they are aliased CompanyName and
                // CompanyPName; the left join keeps posts without a company profile, with
                // CompanyName null. DefaultView means the paginator returns a DataTable here.
                RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("c.qyname as CompanyName,a.qyname as CompanyPName,a.* ", "Invite_Info a left join Company_Basemeans c on c.pname=a.qyname", sql, "a.id", "a.id desc", page, Ssize, out pagecount, out recordCount).DefaultView;
                RP1.DataBind();
                paging.InnerHtml = ClassLibrary1.Paginator.wzPagination(page, recordCount, pagecount);//设置分页
                Session["url"] = Request.Url.ToString();
            }
        }
        public string urgentHtml()
        {
            // Reads urgent from the current bound row; any value other than Waitting or Agree,
            // including NotAgree and numbers outside the enum, gets the red ×.
            switch ((BrivaNor.Model.Company.Post.Enums.UrgentJobStatus)(Convert.ToInt32(Eval("urgent"))))
            {
                case BrivaNor.Model.Company.Post.Enums.UrgentJobStatus.Waitting:
                    return "？";
                case BrivaNor.Model.Company.Post.Enums.UrgentJobStatus.Agree:
                    return "<span style='color:#04A320;'><strong>√</strong></span>";
                default:
                    return "<span style='color:red;'><strong>×</strong></span>";
            }
        }
        public string hotHtml()
        {
            // Same mapping for the Hot column: ? for Waitting, green check for Agree, red × for
            // everything else.
            switch ((BrivaNor.Model.Company.Post.Enums.HotJobStatus)(Convert.ToInt32(Eval("Hot"))))
            {
                case BrivaNor.Model.Company.Post.Enums.HotJobStatus.Waitting:
                    return "？";
                case BrivaNor.Model.Company.Post.Enums.HotJobStatus.Agree:
                    return "<span style='color:#04A320;'><strong>√</strong></span>";
                default:
                    return "<span style='color:red;'><strong>×</strong></span>";
            }
        }
        public string HeightHtml()
        {
            // Same mapping for the Height column.
            switch ((BrivaNor.Model.Company.Post.Enums.HeightJobStatus)(Convert.ToInt32(Eval("Height"))))
            {
                case BrivaNor.Model.Company.Post.Enums.HeightJobStatus.Waitting:
                    return "？";
                case BrivaNor.Model.Company.Post.Enums.HeightJobStatus.Agree:
                    return "<span style='color:#04A320;'><strong>√</strong></span>";
                default:
                    return "<span style='color:red;'><strong>×</strong></span>";
            }
        }




        protected void Button1_Click(object sender, EventArgs e)
        {
            RB1 = RadioButtonList1.SelectedValue;
            TB1 = TextBox1.Text;
            RB2 = RadioButtonList2.SelectedValue;
            TB2 = TextBox2.Text;
            TB3 = TextBox3.Text;
            TB4 = TextBox4.Text;
            DDL2 = DropDownList2.SelectedValue;
            DDL3 = DropDownList3.SelectedValue;
            DDL4ID = DropDownList4.SelectedValue;
            // The language is stored twice: the selected value goes to langid and the trimmed
            // label text goes to lang.
            DDL4 = DropDownList4.SelectedItem.Text.Trim();
            RB3 = RadioButtonList3.SelectedItem.Text;
            DDL5 = DropDownList5.SelectedItem.Text;
            TB5 = TextBox5.Text;
            DDL7 = DropDownList7.SelectedItem.Text.Trim();
            TB6 = TextBox6.Text;

            // Only TextBox7 passes through MyFormatstr before quoting; the other text values are
            // stored as typed.
            TB7 = MyFormatstr(TextBox7.Text);//转换格式
            TB8 = TextBox8.Text;
            TB9 = TextBox9.Text;
            TB10 = TextBox10.Text;
            TB11 = TextBox11.Text;
            
            string id = q("id");

            // Every string value is quote-doubled by SqlQuote, and the id is converted to int, so
            // a non-numeric id throws before MysqlExecute runs.
            string Sql = "update [invite_info] set gztype='" + SqlQuote(RB1) + "',zprs='" + SqlQuote(TB1) + "',zpsex='" + SqlQuote(RB2) + "',zpminyear='" + SqlQuote(TB2) + "',zpmaxyear='" + SqlQuote(TB3) + "',zpzy='" + SqlQuote(TB4) + "',zpxl='" + SqlQuote(DDL2) + "',gzyear='" + SqlQuote(DDL3) + "',langid='" + SqlQuote(DDL4ID) + "',lang='" + SqlQuote(DDL4) + "',langlevel='" + SqlQuote(RB3) + "',zpzz='" + SqlQuote(DDL5) + "',zphk='" + SqlQuote(TB5) + "',zpmoney='" + SqlQuote(DDL7) + "',zpday='" + SqlQuote(TB6) + "',zpother='" + SqlQuote(TB7) + "',zpman='" + SqlQuote(TB8) + "',zpmobile='" + SqlQuote(TB9) + "',zpemail='" + SqlQuote(TB10) + "',qylxfs='" + SqlQuote(TB11) + "' where id=" + Convert.ToInt32(id);
            MysqlExecute(Sql);
            JsWindows("修改成功！", Session["url"].ToString());

        }

        protected void searchButton_Click(object sender, EventArgs e)
        {
            // Leaves the admin page for the site search, with the text URL-encoded into the s5
            // parameter.
            Response.Redirect("/Default_search2.aspx?s5=" + Server.UrlEncode(searchText.Text));
        }

        /// <summary>
        /// 批量通过紧急招聘
        /// </summary>
        protected void ungent_Yes_Click(object sender, EventArgs e)
        {
            if (new BrivaNor.Code.Admin().Exists_Purview(null, "16"))
            {
                NoPurview();
                return;
            }
            // Approval also stamps uptime, so the day filter, which measures from a.uptime, treats
            // the post as just updated; rejection below leaves uptime as it was.
            string Sql = "update [invite_info] set urgent=" + ((int)BrivaNor.Model.Company.Post.Enums.UrgentJobStatus.Agree).ToString() + ", uptime=getdate() where id in (" + s_check + ")";
            MysqlExecute(Sql);
            JsWindows("修改成功！", Session["url"].ToString());

        }

        /// <summary>
        /// 紧急职位不通过
        /// </summary>
        protected void ungent_No_Click(object sender, EventArgs e)
        {
            if (new BrivaNor.Code.Admin().Exists_Purview(null, "16"))
            {
                NoPurview();
                return;
            }
            // Sets NotAgree on every checked post without touching uptime.
            string Sql = "update [invite_info] set urgent=" + ((int)BrivaNor.Model.Company.Post.Enums.UrgentJobStatus.NotAgree).ToString() + " where id in (" + s_check + ")";
            MysqlExecute(Sql);
            JsWindows("修改成功！", Session["url"].ToString());
        }

        /// <summary>
        /// 删除招聘信息
        /// </summary>
        protected void del_button_Click(object sender, EventArgs e)
        {
            if (new BrivaNor.Code.Admin().Exists_Purview(null, "15"))
            {
                NoPurview();
                return;
            }
            // Deletes every checked post, then redirects to a fixed page rather than to the saved
            // listing URL.
            string Sql = "delete from invite_info where id in (" + s_check + ")";
            MysqlExecute(Sql);
            JsWindows("删除成功！", "../Admin_Company_info.aspx");
        }

        /// <summary>
        /// 高薪 审核通过
        /// </summary>
        protected void height_Yes_Click(object sender, EventArgs e)
        {
            if (new BrivaNor.Code.Admin().Exists_Purview(null, "16"))
            {
                NoPurview();
                return;
            }
            // Marks every checked post as an approved high-salary job.
            MysqlExecute("update [invite_info] set Height=" + ((int)BrivaNor.Model.Company.Post.Enums.HeightJobStatus.Agree).ToString() + " where id in (" + s_check + ")");
            JsWindows("修改成功！", Session["url"].ToString());
        }
        /// <summary>
        /// 高薪审核不通过
        /// </summary>
        protected void height_No_Click(object sender, EventArgs e)
        {
            if (new BrivaNor.Code.Admin().Exists_Purview(null, "16"))
            {
                NoPurview();
                return;
            }
            // Marks every checked post as a rejected high-salary job.
            MysqlExecute("update [invite_info] set Height=" + ((int)BrivaNor.Model.Company.Post.Enums.HeightJobStatus.NotAgree).ToString() + " where id in (" + s_check + ")");
            JsWindows("修改成功！", Session["url"].ToString());
        }


        /// <summary>
        /// 热门 审核通过
        /// </summary>
        protected void hot_Yes_Click(object sender, EventArgs e)
        {
            if (new BrivaNor.Code.Admin().Exists_Purview(null, "16"))
            {
                NoPurview();
                return;
            }
            // Marks every checked post as approved hot.
            MysqlExecute("update [invite_info] set hot=" + ((int)BrivaNor.Model.Company.Post.Enums.HotJobStatus.Agree).ToString() + " where id in (" + s_check + ")");
            JsWindows("修改成功！", Session["url"].ToString());
        }
        /// <summary>
        /// 热门 审核不通过
        /// </summary>
        protected void hot_No_Click(object sender, EventArgs e)
        {
            if (new BrivaNor.Code.Admin().Exists_Purview(null, "16"))
            {
                NoPurview();
                return;
            }
            // Marks every checked post as rejected hot.
            MysqlExecute("update [invite_info] set hot=" + ((int)BrivaNor.Model.Company.Post.Enums.HotJobStatus.NotAgree).ToString() + " where id in (" + s_check + ")");
            JsWindows("修改成功！", Session["url"].ToString());
        }

        /// <summary>
        /// 只保留逗号分隔的整数编号
        /// </summary>
        private static string SafeIdList(string ids)
        {
            // For example, " 3, 7,x,-2" becomes "3,7,-2": each item is trimmed, non-integers are
            // dropped and a sign is accepted. Null stays null, and input with no valid item gives
            // "".
            if (ids == null)
            {
                return null;
            }
            List<string> list = new List<string>();
            foreach (string item in ids.Split(','))
            {
                int id;
                if (int.TryParse(item.Trim(), out id))
                {
                    list.Add(id.ToString());
                }
            }
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// 转义 SQL 字符串中的单引号
        /// </summary>
        private static string SqlQuote(string value)
        {
            // Doubling each single quote keeps the value inside a single-quoted SQL literal:
            // O'Neil becomes O''Neil. Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
