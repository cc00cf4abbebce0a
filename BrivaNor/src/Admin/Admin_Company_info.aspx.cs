/*
 * Runs an admin page over the invite_info job postings. Page_Load picks one path from the Action
 * query value: delete one row, load one row into the edit form, or set the urgent, hot or Height
 * status. With no Action, it lists postings, filtered and paged. Each path calls
 * Code.Admin.Exists_Purview with its own code and calls NoPurview when that returns true. The list
 * path saves its URL in Session["url"], and the later status changes redirect there. The bulk
 * buttons act on s_check, the checkbox ids that Page_Load reads on every request. SQL text is
 * built by concatenation, with values passed through SqlText and SqlIdList.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ClassLibrary1;
using System.Collections.Generic;
 
 

namespace BrivaNor.Admin
{
    /// <summary>
    /// Helpers called here without a qualifier (q, MysqlExecute, MyDataSet, JsWindows, NoPurview,
    /// MyFormatstr) come from the base Class1, since this class declares none of them.
    /// </summary>
    public class Admin_Company_info : Class1
    {
        /// <summary>
        /// These string fields are written and read only inside Button1_Click. There they hold each
        /// form value, some escaped by SqlText, before it is joined into the update statement.
        /// </summary>
        private string TB1;//招聘人数
        private string TB2;//起始要求工作年限
        private string TB3;//截止要求工作年限
        private string TB6;//有效天数
        private string RB1;//工作性质
        private string RB2;//性别要求
        private string TB4;//专业要求
        private string DDL2;//学历要求
        private string DDL3;//经验要求
        private string DDL4;//语言
        /// <summary>
        /// Holds DropDownList4's value (the language row id), which is saved to langid, while DDL4
        /// holds the visible text, which is saved to lang.
        /// </summary>
        private string DDL4ID;
        private string RB3;//语言能力
        private string DDL5;//职位类别
        private string TB5;//户籍要求
        private string DDL7;//月薪
        private string TB7;//其它要求
        private string TB8;//联系人
        private string TB9;//手机号码
        private string TB10;//邮箱地址
        private string TB11;//联系方式
        /// <summary>
        /// Comma-joined ids from the posted checkbox fields, for example "12,15" when two boxes are
        /// ticked. Page_Load sets it before any of its early returns, and postback click handlers
        /// run after Page_Load, so the bulk handlers always see it filled.
        /// </summary>
        private string s_check;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        /// <summary>
        /// The Manage panel holds the list and the Add panel holds the edit form; the Edit path
        /// hides Manage and shows Add.
        /// </summary>
        protected Panel Manage;
        protected TextBox searchText;
        protected Button searchButton;
        protected Repeater RP1;
        protected Button ungent_Yes;
        protected Button ungent_No;
        protected Button height_Yes;
        protected Button height_No;
        protected Button hot_Yes;
        protected Button hot_No;
        protected Button del_button;
        protected HtmlGenericControl paging;
        protected Panel Add;
        protected Label zpzw_Lable;
        protected RadioButtonList RadioButtonList1;
        protected TextBox TextBox1;
        protected RadioButtonList RadioButtonList2;
        protected TextBox TextBox2;
        protected TextBox TextBox3;
        protected TextBox TextBox4;
        protected DropDownList DropDownList2;
        protected DropDownList DropDownList3;
        protected DropDownList DropDownList4;
        protected RadioButtonList RadioButtonList3;
        protected DropDownList DropDownList5;
        protected TextBox TextBox5;
        protected Label dq_Lable;
        protected DropDownList DropDownList7;
        protected TextBox TextBox6;
        protected TextBox TextBox7;
        protected TextBox TextBox8;
        protected TextBox TextBox9;
        protected TextBox TextBox10;
        protected TextBox TextBox11;
        protected Button Button1;
        protected Label Label1;

        /// <summary>
        /// Both lists are rebuilt on every request. Their keys are exactly the values the type and
        /// day switches below recognise, and the empty key falls through to each switch's default.
        /// </summary>
        public List<strClass.dhClass> dh = new List<strClass.dhClass>();
        public List<strClass.dhClass> day = new List<strClass.dhClass>();


        protected void Page_Load(object sender, EventArgs e)
        {
            base.AdminLogin();
            dh.Add(new strClass.dhClass("", "所有企业"));
            dh.Add(new strClass.dhClass("2", "紧急招聘"));
            dh.Add(new strClass.dhClass("3", "热门职位"));
            dh.Add(new strClass.dhClass("4", "高薪职位"));
            dh.Add(new strClass.dhClass("1", "待审核的招聘职位"));
            dh.Add(new strClass.dhClass("5", "待审核的高薪职位"));
            dh.Add(new strClass.dhClass("6", "待审核的热门职位"));

            day.Add(new strClass.dhClass("", "所有"));
            day.Add(new strClass.dhClass("1", "一天内"));
            day.Add(new strClass.dhClass("3", "三天内"));
            day.Add(new strClass.dhClass("7", "一周内"));
            day.Add(new strClass.dhClass("30", "一月内"));
            day.Add(new strClass.dhClass("183", "半年内"));
            day.Add(new strClass.dhClass("365", "一年内"));
            day.Add(new strClass.dhClass("366", "一年外"));

            Code.Admin ada = new Code.Admin();
            // Reads the admin name from the AdminUser cookie. This value is the key for every
            // permission check and for the Region lookup.
            string _PstrText = Request.Cookies["AdminUser"]["name"];
            // ===复选情况======
            s_check = Request["checkbox"];

            // For a delete, SqlIdList turns id "7" into "where id=7". A missing or non-numeric id
            // becomes NULL, which matches no row.
            if (q("Action") == "Del")
            {
                if (ada.Exists_Purview(_PstrText, "15"))
                {
                    NoPurview();
                    return;
                }
                string _StrID = q("id");
                MysqlExecute("delete from [invite_info] where id=" + SqlIdList(_StrID));
                // Passing true ends the response here, so the list code below does not run after a
                // delete.
                Response.Redirect("Admin_Company_info.aspx", true);
                return;
            }
            if (q("Action") == "Edit")
            {
                if (ada.Exists_Purview(_PstrText, "14"))
                {
                    NoPurview();
                    return;
                }
                Manage.Visible = false;
                // The form is filled only on the first GET. On the postback from Button1, the
                // controls keep what the user typed, so Button1_Click reads the edits rather than
                // the stored row.
                if (!IsPostBack)
                {
                    // The language list is bound before the row is read, so that DropDownList4 can
                    // later be selected by the stored langid.
                    DropDownList4.DataSource = MyDataSet("select * from language", "langtb").Tables["langtb"].DefaultView;
                    DropDownList4.DataTextField = "langname";
                    DropDownList4.DataValueField = "id";
                    DropDownList4.DataBind();
                    Label1.Text = "注意！如果只想修改招聘信息，请将“有效期限”改为“0”，以避免不必要的点卡浪费。等确认修改完成后再输入“有效期限”。";
                    Button1.Text = "修 改";
                    // If no row matches, including the NULL case for a missing id, Rows[0] throws.
                    // Fields read by number (3 to 24) depend on the column order that select *
                    // returns.
                    DataRow my_row = MyDataSet("select * from [invite_info] where id=" + SqlIdList(q("id")), "qid").Tables["qid"].Rows[0];
                    zpzw_Lable.Text = my_row["zpzw"].ToString(); //职位名称
                    RadioButtonList1.SelectedValue = my_row[3].ToString(); //工作性质 
                    TextBox1.Text = my_row[4].ToString();      //招聘人数
                    RadioButtonList2.SelectedValue = my_row[5].ToString();    //性别要求
                    TextBox2.Text = my_row[6].ToString();      //起始工作年限
                    TextBox3.Text = my_row[7].ToString();      //截止工作年限
                    TextBox4.Text = my_row[8].ToString();      //专业要求
                    DropDownList2.SelectedValue = my_row[9].ToString();     //学历要求
                    DropDownList3.SelectedValue = my_row[10].ToString();       //经验要求
                    DropDownList4.SelectedValue = my_row["langid"].ToString();      //语言
                    // langlevel and zpzz hold display text, because Button1_Click saves
                    // SelectedItem.Text for them, so they are matched by text rather than by
                    // value.
                    SelectByText(RadioButtonList3, my_row["langlevel"].ToString());      //语言水平
                    SelectByText(DropDownList5, my_row["zpzz"].ToString());      //职位类型
                    TextBox5.Text = my_row[15].ToString();
                    dq_Lable.Text = my_row["zpfrom"].ToString();  //发布地区
                    DropDownList7.SelectedValue = my_row[18].ToString();      //月薪要求
                    TextBox6.Text = my_row[19].ToString();   //有效天数
                    TextBox7.Text = Server.HtmlDecode(my_row[20].ToString());       //其它要求
                    TextBox8.Text = my_row[21].ToString();               //联系人
                    TextBox9.Text = my_row[22].ToString();          //手机
                    TextBox10.Text = my_row[23].ToString();                 //邮箱
                    TextBox11.Text = my_row[24].ToString();              //联系方式
                }
                // The form stays visible on postbacks too. The return keeps the list code from
                // running in edit mode.
                Add.Visible = true;
                return;
            }
            if (q("Action") == "urgent")
            {
                if (ada.Exists_Purview(_PstrText, "16"))
                {
                    NoPurview();
                    return;
                }
                string _Str_urgent = null;
                string sql = null;
                string overtime = null;
                System.Data.SqlClient.SqlDataReader dr = Code.DbHelper.ExecuteReader(System.Data.CommandType.Text,
                                                                                "select overtime,urgent from invite_info where id='" + SqlText(q("id")) +
                                                                                "'");
                // If no row is found, overtime stays null and DateTime.Parse throws before any
                // update.
                if (dr.Read())
                {
                    overtime = dr["overtime"].ToString();
                    _Str_urgent = dr["urgent"].ToString();
                }
                dr.Close();
                // An expired posting is not upgraded. If it was pending ("审核中..") or already
                // urgent, it is put back to the applied state.
                if (DateTime.Parse(overtime) <= DateTime.Now)
                {
                    JsWindows("该职位已到期，不能转换为紧急职位。", "");
                    if (_Str_urgent == "审核中.." || _Str_urgent == "紧急招聘")
                    {
                        MysqlExecute("update [invite_info] set urgent='申请紧急' where id='" + SqlText(q("id")) + "'");
                    }
                    return;
                }
                // With Sure=1 the status is granted and uptime is reset to now, so the day filters
                // count from the grant. Without it, the row only moves to the applied state.
                if (q("Sure") == "1")
                {
                    sql = "update [invite_info] set urgent='紧急招聘', uptime=getdate() where id='" + SqlText(q("id")) + "'";
                }
                else
                {
                    sql = "update [invite_info] set urgent='申请紧急' where id='" + SqlText(q("id")) + "'";
                }
                MysqlExecute(sql);
                // Returns to the list URL saved by the last list view. Convert.ToString gives an
                // empty string if none was saved.
                JsWindows("修改成功", Convert.ToString(Session["url"]));
                return;
            }
            // Same two-step pattern as urgent, but for the hot column, with no expiry check and no
            // uptime change.
            if (q("Action") == "Hot")
            {
                if (ada.Exists_Purview(_PstrText, "16"))
                {
                    NoPurview();
                    return;
                }
                if (q("Sure") == "1")
                {
                    MysqlExecute("update [invite_info] set hot='热门职位' where id='" + SqlText(q("id")) + "'");
                }
                else
                {
                    MysqlExecute("update [invite_info] set hot='申请热门' where id='" + SqlText(q("id")) + "'");
                }
                JsWindows("修改成功", Convert.ToString(Session["url"]));
                return;
            }
            // Same pattern for the Height column.
            if (q("Action") == "Height")
            {
                if (ada.Exists_Purview(_PstrText, "16"))
                {
                    NoPurview();
                    return;
                }
                if (q("Sure") == "1")
                {
                    MysqlExecute("update [invite_info] set Height='高薪职位' where id='" + SqlText(q("id")) + "'");
                }
                else
                {
                    MysqlExecute("update [invite_info] set Height='申请高薪' where id='" + SqlText(q("id")) + "'");
                }
                JsWindows("修改成功", Convert.ToString(Session["url"]));
                return;
            }

            string sqlQuery = null;
            string sqllike = null;
            // Region gives the admin's allowed region ids; "-1" means no region filter is added
            // below.
            sqlQuery = BrivaNor.BLL.System.AdminLoginBll.Region(_PstrText);
            if (ada.Exists_Purview(_PstrText, "13"))
            {
                NoPurview();
                return;
            }
            int PageSize = 30;
            int TotalPage, CurrentPage;
            // A missing Page value converts to 0, and a non-numeric one throws FormatException.
            int pageCurrent = Convert.ToInt32(Request.QueryString["Page"]);
            // Each type key picks one status condition. For example, type=2 gives "urgent='紧急招聘'
            // and overtime>getdate()", which shows only urgent postings that have not expired.
            switch (q("type"))
            {
                case "1":
                    sqllike = "urgent='审核中..'";
                    break;
                case "2":
                    sqllike = "urgent='紧急招聘' and overtime>getdate()";
                    break;
                case "3":
                    sqllike = "hot='热门职位'";
                    break;
                case "4":
                    sqllike = "height='高薪职位'";
                    break;
                case "5":
                    sqllike = "height='审核中..'";
                    break;
                case "6":
                    sqllike = "hot='审核中..'";
                    break;

                default:
                    sqllike = "zpzwid <> ''";
                    break;
            }
            if (sqlQuery != "-1")
            {
                // SqlIdList keeps only integers, so "3,5" yields "zpfromID in (3,5)". If no id
                // survives, the result is "in (NULL)", which matches nothing.
                sqllike += " and zpfromID in (" + SqlIdList(sqlQuery) + ")";
            }
            // datediff(day, uptime, getdate()) counts the calendar-day boundaries crossed. For
            // example, day=7 keeps rows updated at most 7 days ago, and 366 selects rows older
            // than 365 days.
            switch (q("day"))
            {
                case "1":
                    sqllike += " and datediff(day,uptime,getdate()) <= 1";
                    break;
                case "3":
                    sqllike += " and datediff(day,uptime,getdate()) <= 3";
                    break;
                case "7":
                    sqllike += " and datediff(day,uptime,getdate()) <= 7";
                    break;
                case "30":
                    sqllike += " and datediff(day,uptime,getdate()) <= 30";
                    break;
                case "183":
                    sqllike += " and datediff(day,uptime,getdate()) <= 183";
                    break;
                case "365":
                    sqllike += " and datediff(day,uptime,getdate()) <= 365";
                    break;
                case "366":
                    sqllike += " and datediff(day,uptime,getdate()) > 365";
                    break;
                default:
                    // sqllike was already set by the type switch, so this only guards against null
                    // and leaves the filter unchanged.
                    sqllike = sqllike ?? "";
                    break;
            }

            // Pages the filtered rows 30 at a time, newest id first. The current and total page
            // counts come back through the out parameters for the pager.
            RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "invite_info", sqllike, "id", "id desc", pageCurrent, PageSize, out CurrentPage, out TotalPage).DefaultView;
            RP1.DataBind();
            paging.InnerHtml = ClassLibrary1.Paginator.wzPagination(pageCurrent, TotalPage, CurrentPage);
            // This is the only place that sets Session["url"]. It runs after the list is shown, so
            // status changes return to the same filtered page.
            Session["url"] = Request.Url.ToString();
        }

        /// <summary>
        /// Must be called during repeater binding, because it uses Eval on the current item.
        /// Pending maps to "？", granted to a green tick, and any other value, including the applied
        /// state or empty, to a red cross.
        /// </summary>
        public string urgentHtml()
        {
            string _strUrgent = Eval("urgent").ToString();
            switch (_strUrgent)
            {
                case "审核中..":
                    _strUrgent = "？";
                    break;
                case "紧急招聘":
                    _strUrgent = "<span style='color:#04A320;'><strong>√</strong></span>";
                    break;
                default:
                    _strUrgent = "<span style='color:red;'><strong>×</strong></span>";
                    break;
            }
            return _strUrgent;
        }

        /// <summary>
        /// Same mapping as urgentHtml, applied to the Hot column.
        /// </summary>
        public string hotHtml()
        {
            string _strhot = Eval("Hot").ToString();
            switch (_strhot)
            {
                case "审核中..":
                    _strhot = "？";
                    break;
                case "热门职位":
                    _strhot = "<span style='color:#04A320;'><strong>√</strong></span>";
                    break;
                default:
                    _strhot = "<span style='color:red;'><strong>×</strong></span>";
                    break;
            }
            return _strhot;
        }

        /// <summary>
        /// Same mapping as urgentHtml, applied to the Height column.
        /// </summary>
        public string HeightHtml()
        {
            string _strHeight = Eval("Height").ToString();
            switch (_strHeight)
            {
                case "审核中..":
                    _strHeight = "？";
                    break;
                case "高薪职位":
                    _strHeight = "<span style='color:#04A320;'><strong>√</strong></span>";
                    break;
                default:
                    _strHeight = "<span style='color:red;'><strong>×</strong></span>";
                    break;
            }
            return _strHeight;
        }

        /// <summary>
        /// Handles the edit form's postback. On this request, Page_Load's Edit path has already run
        /// its code-14 check and skipped reloading the form. Free-text fields go through SqlText
        /// and the other-requirements box through MyFormatstr, while list selections are joined as
        /// they are.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            //文本输入信息框
            RB1 = RadioButtonList1.SelectedValue;
            TB1 = SqlText(TextBox1.Text);  //招聘人数
            RB2 = RadioButtonList2.SelectedValue; //性别要求
            TB2 = SqlText(TextBox2.Text);  //起始年份
            TB3 = SqlText(TextBox3.Text);  //截止年份
            TB4 = SqlText(TextBox4.Text);  //专业要求
            DDL2 = DropDownList2.SelectedValue; //学历要求
            DDL3 = DropDownList3.SelectedValue; //工作经验
            DDL4ID = DropDownList4.SelectedValue;//语言ID
            DDL4 = DropDownList4.SelectedItem.Text.Trim();  //语言
            // SelectedItem is null when no radio button is chosen, and reading Text then throws.
            RB3 = RadioButtonList3.SelectedItem.Text;  //语言水平
            DDL5 = DropDownList5.SelectedItem.Text;  //职位类别
            TB5 = SqlText(TextBox5.Text); //户籍要求            
            DDL7 = DropDownList7.SelectedItem.Text.Trim();
            TB6 = SqlText(TextBox6.Text);//有效期限
            TB7 = MyFormatstr(TextBox7.Text);  //工作要求
            TB8 = SqlText(TextBox8.Text);  //联系人
            TB9 = SqlText(TextBox9.Text); //手机号码
            TB10 = SqlText(TextBox10.Text); //邮箱地址
            TB11 = SqlText(TextBox11.Text);//联系方式
            // The target row comes from the query string, not the form. A missing id gives "where
            // id=NULL", which updates nothing.
            string id = SqlIdList(q("id"));
            string sql0 = "update [invite_info] set gztype='" + RB1
                + "',zprs='" + TB1 + "',zpsex='" + RB2 + "',zpminyear='" + TB2 + "',zpmaxyear='"
                + TB3 + "',zpzy='" + TB4 + "',zpxl='" + DDL2 + "',gzyear='" + DDL3 + "',langid='" + DDL4ID
                + "',lang='" + DDL4 + "',langlevel='" + RB3 + "',zpzz='" + DDL5 + "',zphk='" + TB5
                + "',zpmoney='" + DDL7 + "',zpday='" + TB6 + "',zpother='" + TB7 + "',zpman='" + TB8
                + "',zpmobile='" + TB9 + "',zpemail='" + TB10 + "',qylxfs='" + TB11 + "' where id=" + id;
            MysqlExecute(sql0);
            JsWindows("修改成功！", Convert.ToString(Session["url"]));
        }

        protected void searchButton_Click(object sender, EventArgs e)
        {
            // Sends the search to another page, URL-encoding the text so spaces and symbols
            // survive the query string.
            Response.Redirect("Admin_Company_info2.aspx?search=" + Server.UrlEncode(searchText.Text));
        }

        /// <summary>
        /// The bulk handlers pass null, not the cookie name, to Exists_Purview. Checked ids "4,9"
        /// give "id in (4,9)"; with nothing checked, the result is "in (NULL)" and no row changes.
        /// Session["url"].ToString() throws if no list was viewed in this session.
        /// </summary>
        protected void ungent_Yes_Click(object sender, EventArgs e)
        {
            if (new Code.Admin().Exists_Purview(null, "16"))
            {
                NoPurview();
                return;
            }
            string sql = "update [invite_info] set urgent='紧急招聘', uptime=getdate() where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(sql);
            JsWindows("修改成功！", Session["url"].ToString());
        }

        /// <summary>
        /// Moves the checked rows back to the applied urgent state without touching uptime.
        /// </summary>
        protected void ungent_No_Click(object sender, EventArgs e)
        {
            if (new Code.Admin().Exists_Purview(null, "16"))
            {
                NoPurview();
                return;
            }
            string sql = "update [invite_info] set urgent='申请紧急' where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(sql);
            JsWindows("修改成功！", Session["url"].ToString());
        }

        /// <summary>
        /// Deletes every checked row under permission code 15, then returns to the unfiltered list
        /// rather than Session["url"].
        /// </summary>
        protected void del_button_Click(object sender, EventArgs e)
        {
            if (new Code.Admin().Exists_Purview(null, "15"))
            {
                NoPurview();
                return;
            }
            string sql = "delete from invite_info where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(sql);
            JsWindows("删除成功！", "Admin_Company_info.aspx");
        }

        /// <summary>
        /// Grants high-salary status to all checked rows.
        /// </summary>
        protected void height_Yes_Click(object sender, EventArgs e)
        {
            if (new Code.Admin().Exists_Purview(null, "16"))
            {
                NoPurview();
                return;
            }
            string sql = "update [invite_info] set Height='高薪职位' where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(sql);
            JsWindows("修改成功！", Session["url"].ToString());
        }

        /// <summary>
        /// Moves the checked rows to the applied high-salary state.
        /// </summary>
        protected void height_No_Click(object sender, EventArgs e)
        {
            if (new Code.Admin().Exists_Purview(null, "16"))
            {
                NoPurview();
                return;
            }
            string sql = "update [invite_info] set Height='申请高薪' where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(sql);
            JsWindows("修改成功！", Session["url"].ToString());
        }

        /// <summary>
        /// Grants hot status to all checked rows.
        /// </summary>
        protected void hot_Yes_Click(object sender, EventArgs e)
        {
            if (new Code.Admin().Exists_Purview(null, "16"))
            {
                NoPurview();
                return;
            }
            string sql = "update [invite_info] set hot='热门职位' where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(sql);
            JsWindows("修改成功！", Session["url"].ToString());
        }

        /// <summary>
        /// Moves the checked rows to the applied hot state.
        /// </summary>
        protected void hot_No_Click(object sender, EventArgs e)
        {
            if (new Code.Admin().Exists_Purview(null, "16"))
            {
                NoPurview();
                return;
            }
            string sql = "update [invite_info] set hot='申请热门' where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(sql);
            JsWindows("修改成功！", Session["url"].ToString());
        }

        //转义SQL字符串中的单引号
        private static string SqlText(string value)
        {
            // Doubling each quote keeps the value inside a '...' literal, so O'Neil becomes
            // O''Neil. A null result adds nothing when concatenated.
            return value == null ? null : value.Replace("'", "''");
        }

        //只保留逗号分隔的整数编号
        private static string SqlIdList(string value)
        {
            // Splits on commas, trims spaces and quotes, and keeps only parts that parse as int.
            // For example, " 12,'15',abc" becomes "12,15". Values beyond int range are dropped,
            // and an empty result becomes "NULL".
            if (value == null)
            {
                return "NULL";
            }
            List<string> ids = new List<string>();
            foreach (string part in value.Split(','))
            {
                int n;
                if (int.TryParse(part.Trim().Trim('\''), out n))
                {
                    ids.Add(n.ToString());
                }
            }
            return ids.Count == 0 ? "NULL" : string.Join(",", ids.ToArray());
        }

        //按显示文本选中列表项
        private static void SelectByText(ListControl list, string text)
        {
            // Only the sought text is trimmed; item texts must match it exactly. With no match,
            // the current selection is left as it was. A null text throws at Trim.
            ListItem item = list.Items.FindByText(text.Trim());
            if (item != null)
            {
                list.ClearSelection();
                item.Selected = true;
            }
        }

    }
}
