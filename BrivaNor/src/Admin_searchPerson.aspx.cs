/*
 * Serves an administrator page that lists person records 30 per page, filtered by status, by how
 * recent addtime is and by whether a photo exists. It also handles single-record actions chosen by
 * the Action query value, plus postback buttons for bulk status changes, bulk delete, a password
 * change, a profile edit and collecting mobile numbers. Page_Load runs on every request: it checks
 * permission codes, then runs the requested action, then builds the list unless the EditMessage
 * branch returned early. The list build stores the current address in Session["url"], which later
 * redirects and messages use to return to the same filtered page.
 */
namespace BrivaNor
{
    using ClassLibrary1;
    using BrivaNor.Code;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Admin_Admin_searchPerson : Class1
    {
        /// <summary>
        /// Set from the record only on the first load of EditMessage. Page fields start fresh on
        /// each request, so Button1_Click reads the name from the posted input_pname field instead.
        /// </summary>
        public string pname;

        private string session;
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        /// <summary>
        /// Refilled on every request with value/label pairs whose values match the cases the query
        /// switches accept: dh for type, dh2 for day and pic for pic.
        /// </summary>
        public List<ClassLibrary1.strClass.dhClass> dh = new List<ClassLibrary1.strClass.dhClass>();
        public List<ClassLibrary1.strClass.dhClass> dh2 = new List<ClassLibrary1.strClass.dhClass>();
        public List<ClassLibrary1.strClass.dhClass> pic = new List<ClassLibrary1.strClass.dhClass>();
        protected HtmlForm form1;
        protected Panel Manage;
        protected TextBox searchText;
        protected Button searchButton;
        protected Repeater RP1;
        protected Button ungent_Yes;
        protected Button ungent_No;
        protected Button smsSendAll;
        protected Button del_button;
        protected HtmlGenericControl paging;
        protected Panel EditPwd;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected CompareValidator CompareValidator1;
        protected Button Button2;
        protected Panel EditMessage;

        protected TextBox TextBox3;
        protected RadioButtonList RadioButtonList3;
        protected TextBox TextBox4;
        protected RadioButtonList RadioButtonList1;
        protected TextBox TextBox19;
        protected TextBox TextBox20;
        protected TextBox TextBox5;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox TextBox6;
        protected TextBox TextBox7;
        protected TextBox TextBox18;
        protected DropDownList DropDownList1;
        protected DropDownList DropDownList2;
        protected RadioButtonList RadioButtonList2;
        protected TextBox TextBox8_1;
        protected TextBox TextBox9;
        protected TextBox TextBox8;
        protected TextBox TextBox10;
        protected TextBox TextBox11;
        protected TextBox TextBox9_1;
        protected TextBox TextBox12;
        protected TextBox TextBox13;
        protected TextBox TextBox14;
        protected TextBox TextBox15;
        protected TextBox TextBox16;
        protected TextBox TextBox17;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Button Button1;
        protected Panel mb;
        protected RadioButtonList mbRBL;

        /// <summary>
        /// Posted checkbox values as Request returns them, with same-named values joined by commas,
        /// for example "4,9,15".
        /// </summary>
        private string s_check;
        /// <summary>
        /// Result of AdminLoginBll.Region for the logged-in admin name; "-1" means the list is not
        /// narrowed by HostClass.
        /// </summary>
        private string Pruview;

        /// <summary>
        /// Both stay empty unless Pruview narrows the list; c_sql is appended to the table
        /// expression and c_sql2 to the filter.
        /// </summary>
        string c_sql = "";
        string c_sql2 = "";



        protected HtmlInputText shengao_txt;

        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in a SQL literal; for
        /// example O'Brien becomes O''Brien. Null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only digits and commas, for id lists and numeric values inside SQL. For example
        /// "12, 5a;7" loses the space, 'a' and ';' and becomes "12,57". Input with neither digits
        /// nor commas gives an empty string.
        /// </summary>
        private static string SqlIds(string value)
        {
            if (value == null)
                return null;
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if ((c >= '0' && c <= '9') || c == ',')
                    sb.Append(c);
            }
            return sb.ToString();
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            // Called before any cookie or query value is read.
            AdminLogin();

            dh.Add(new ClassLibrary1.strClass.dhClass("", "所有用户"));
            dh.Add(new ClassLibrary1.strClass.dhClass("1", "普通用户"));
            dh.Add(new ClassLibrary1.strClass.dhClass("2", "推荐/高级用户"));
            dh.Add(new ClassLibrary1.strClass.dhClass("3", "申请高级服务用户"));

            dh2.Add(new ClassLibrary1.strClass.dhClass("", "所有"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("1", "一天内"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("3", "三天内"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("7", "一周内"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("30", "一月内"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("183", "半年内"));
            dh2.Add(new ClassLibrary1.strClass.dhClass("365", "一年内"));

            pic.Add(new ClassLibrary1.strClass.dhClass("", "不限"));
            pic.Add(new ClassLibrary1.strClass.dhClass("0", "未上传照片"));
            pic.Add(new ClassLibrary1.strClass.dhClass("1", "已上传照片"));


            s_check = Request["checkbox"];

            // Both read the admin name from the AdminUser cookie; session is the name that is
            // passed to every permission check.
            Pruview = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"].Values["name"]);
            session = Request.Cookies["AdminUser"].Values["name"];

            #region

            
            // A true result from Exists_Purview for a code leads to NoPurview and ends Page_Load.
            // Code 09 gates the whole page, and the codes below gate single actions.
            if (CA.Exists_Purview(session, "09"))
            {
                NoPurview();
                return;
            }

            if (q("Action") == "EditMessage" || q("Action") == "EditPwd")
            {
                if (CA.Exists_Purview(session, "10"))
                {
                    NoPurview();
                    return;
                }
            }
            if (q("Action") == "Del")
            {
                if (CA.Exists_Purview(session, "11"))
                {
                    NoPurview();
                    return;
                }
            }
            if (q("Action") == "status")
            {
                if (CA.Exists_Purview(session, "12"))
                {
                    NoPurview();
                    return;
                }
            }


            // Response.Redirect ends the request here, so the list is not rebuilt and the browser
            // returns to the last stored list address.
            if (q("Action") == "Del")
            {
                MysqlExecute("delete from [Person_Basemeans] where id='" + SqlText(q("id")) + "'");
                Response.Redirect(Session["url"].ToString());
            }
            // No return follows, so the status, template and list code below still runs for this
            // request.
            if (q("Action") == "dl")
            {
                UserCookie(q("pn"));
                JsWindows("您已经申请代理该会员进行后台管理和操作，请回到主页开始执行动作。", "../Login.aspx");
            }
            #endregion

            #region 编辑个人基本资料
            // Hides the list panel and shows the edit panel filled from the record whose id is in
            // the query.
            if (q("Action") == "EditMessage")
            {
                Manage.Visible = false;
                if (!IsPostBack)
                {
                    // The language list is bound before DropDownList2.SelectedValue is set below,
                    // so the stored langid can match an existing item.
                    DropDownList2.DataSource = MyDataSet("select * from [language]", "langtb").Tables[0].DefaultView;
                    DropDownList2.DataTextField = "langname";
                    DropDownList2.DataValueField = "id";
                    DropDownList2.DataBind();
                }

                // A missing id converts to 0; a non-numeric id throws FormatException.
                int id = Convert.ToInt32(q("id"));
                SqlDataReader dr = MyDataReader("select * from Person_Basemeans where id=" + id);

                // On postbacks the reader is opened but not read, so values the user typed are not
                // overwritten before Button1_Click uses them.
                if (!IsPostBack)
                {
                    if (dr.Read())
                    {
                        pname = dr["pname"].ToString();
                        TextBox3.Text = dr["realname"].ToString();
                        RadioButtonList3.SelectedValue = dr["Sex"].ToString();
                        TextBox4.Text = dr["Year"].ToString();
                        RadioButtonList1.SelectedValue = dr["Job"].ToString();
                        TextBox19.Text = dr["huji"].ToString();
                        TextBox20.Text = dr["xianjudi"].ToString();
                        TextBox5.Text = dr["Idcode"].ToString();
                        TextBox6.Text = dr["Race"].ToString();
                        TextBox7.Text = dr["Polity"].ToString();
                        TextBox18.Text = dr["study"].ToString();
                        DropDownList1.SelectedValue = dr["studylevel"].ToString();
                        DropDownList2.SelectedValue = dr["langid"].ToString();
                        RadioButtonList2.SelectedValue = dr["langlevel"].ToString();
                        TextBox8_1.Text = dr["school"].ToString();
                        TextBox9.Text = dr["studyhis"].ToString();
                        TextBox8.Text = dr["nengli"].ToString();
                        TextBox10.Text = dr["worktime"].ToString();
                        TextBox11.Text = dr["workhis"].ToString();
                        TextBox9_1.Text = dr["personintro"].ToString();
                        TextBox12.Text = dr["address"].ToString();
                        TextBox13.Text = dr["zip"].ToString();
                        TextBox14.Text = dr["tel"].ToString();
                        TextBox15.Text = dr["mobile"].ToString();
                        TextBox16.Text = dr["oicq"].ToString();
                        TextBox17.Text = dr["email"].ToString();
                        shengao_txt.Value = dr["shengao"].ToString();
                    }

                }

                dr.Close();
                dr.Dispose();

                EditMessage.Visible = true;

                // Returning skips the list build and leaves Session["url"] unchanged, so the save
                // message in Button1_Click returns to the list the admin came from.
                return;
            }
            #endregion

            #region 修改状态
            if (q("Action") == "status")
            {
                // Shadows the pname field; it holds the URL-decoded pn query value.
                string pname = Server.UrlDecode(q("pn"));

                if (q("sure") == "1")
                {
                    SqlDataReader checkdr;

                    SqlParameter[] parameters = {
                         new SqlParameter("@pname", pname ?? "")
                    };

                    // Promotion needs at least one willjob row with this pname; only whether a row
                    // exists is used.
                    checkdr = BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text, "select id from willjob where pname = @pname", parameters);

                    bool found = checkdr.Read();
                    checkdr.Close();
                    checkdr.Dispose();

                    if (found)
                    {
                        // Resetting addtime to now also places the record in every day window
                        // below; for example, promoted today gives datediff 0 <= 1.
                        MysqlExecute("update [Person_Basemeans] set [status]='推荐', [addtime]='"
                        + DateTime.Now + "' where pname='" + SqlText(pname) + "'");
                        JsWindows("状态已修改为推荐", Session["url"].ToString());
                    }
                    else
                    {
                        JsWindows("该用户未投递任何一份简历，不能设置为高级会员。", Session["url"].ToString());
                    }

                }
                else
                {
                    // Any sure value other than "1", including none, demotes the record without a
                    // willjob check.
                    MysqlExecute("update [Person_Basemeans] set [status]='普通' where pname='" + SqlText(pname) + "'");
                    JsWindows("状态已修改为普通", Session["url"].ToString());
                }
            }
            #endregion

            #region 选择模板
            if (q("Action") == "mb")
            {
                Manage.Visible = false;
                mb.Visible = true;
                // Writes the template number only once a choice has been posted; both values go
                // through SqlIds.
                if (mbRBL.SelectedValue != "")
                {
                    MysqlExecute("update Person_Basemeans set templatenum=" + SqlIds(mbRBL.SelectedValue) + " where id=" + SqlIds(q("id")));
                    JsWindows("模板更换完成，请刷新页面查看最新效果", "");
                }
            }
            #endregion 
            // For a limited admin the list joins Person_Login by name, and only HostClass values
            // in Pruview are kept. For example, Pruview "3,5" gives " and HostClass in (3,5)".
            if (Pruview != "-1")
            {
                c_sql = " left join Person_Login t2 on(t1.pname=t2.username)";
                c_sql2 = " and HostClass in (" + SqlIds(Pruview) + ")";
            }
            #region 查询

            int PageSize = 30;
            int iPageCount;
            int iRecordCount;
            // A missing Page value converts to 0; Paginator.MyExecutePage receives the value
            // unchanged.
            int PageIndex = Convert.ToInt32(Request.QueryString["Page"]);

            string status = q("type");
            // status is reused: it starts as the type code and is replaced by a SQL condition, and
            // the day and pic clauses are then appended to it. An empty or unknown type matches
            // all three status values.
            switch (status)
            {
                case "1":
                    status = "status='普通'";
                    break;
                case "2":
                    status = "status='推荐'";
                    break;
                case "3":
                    status = "status='【申请中】'";
                    break;
                default:
                    status = "(status='普通' or status='推荐' or status='【申请中】')";
                    break;

            }

            string day = q("day");
            // Windows are in whole days counted by datediff; an unknown day value adds nothing.
            switch (day)
            {
                case "1":
                    status += " and datediff(day,addtime,getdate()) <= 1";
                    break;
                case "3":
                    status += " and datediff(day,addtime,getdate()) <= 3";
                    break;
                case "7":
                    status += " and datediff(day,addtime,getdate()) <= 7";
                    break;
                case "30":
                    status += " and datediff(day,addtime,getdate()) <= 30";
                    break;
                case "183":
                    status += " and datediff(day,addtime,getdate()) <= 183";
                    break;
                case "365":
                    status += " and datediff(day,addtime,getdate()) <= 365";
                    break;
                default:
                    status += "";
                    break;
            }

            string picType = q("pic");
            // nohead.jpg counts as no photo, the same rule that PersonLogo uses.
            switch (picType)
            {
                case "":
                    status += "";
                    break;
                case "0":
                    status += " and (picture is null or picture='' or picture = 'nohead.jpg')";
                    break;
                case "1":
                    status += " and (picture <> '' and picture is not null and picture <> 'nohead.jpg')";
                    break;
                default:
                    status += "";
                    break;
            }

            // For type=2&day=7&pic=1 with Pruview "-1", the filter is the type-2 status condition,
            // then "and datediff(day,addtime,getdate()) <= 7", then the has-photo condition. The
            // list is keyed on t1.id, newest id first.
            RP1.DataSource = Paginator.MyExecutePage("*", "Person_Basemeans t1" + c_sql, status + c_sql2, "t1.id", "t1.id desc", PageIndex, PageSize, out iRecordCount, out iPageCount).DefaultView;
            RP1.DataBind();
            
            paging.InnerHtml = Paginator.wzPagination(PageIndex, iPageCount, iRecordCount);
            #endregion

            // Written last so redirects and messages from later requests return to this exact
            // list, with the same filters and page.
            Session["url"] = Request.Url.ToString();
        }


        //个人LOGO
        public string PersonLogo()
        {
            // Eval reads the picture column of the current RP1 row, so this works only while the
            // repeater is binding.
            string logo = Eval("picture").ToString();

            if (string.IsNullOrEmpty(logo) || logo == "nohead.jpg")
            {
                return "<img src=\"images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传个人照片\" />";
            }
            else
            {
                return "<a href=\"../Person/UpImage/" + logo + "\" target=_blank><img border=0 src=\"images/img.gif\" width=\"13\" height=\"13\" title=\"已上传个人照片\" /></a>";

            }
        }

        public string RP1_qq()
        {
            string qq = Eval("oicq").ToString();
            // Empty values and values shorter than five characters, such as "1234", count as not
            // filled in.
            if (string.IsNullOrEmpty(qq) || qq.Length < 5)
                return "<span style='color:#3596E3;'>未填写QQ。</span>";
            else
            {
                // URL-encodes first for use in the link, then attribute-encodes the result because
                // it is placed inside quoted HTML attributes.
                qq = HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(qq));
                return "<a target='blank' href='tencent://message/?uin=" + qq + "&Site=" + Application["PageTitle"] + "&Menu=yes'><img border='0' src='http://wpa.qq.com/pa?p=1:" + qq + ":9'></a>";
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {

            // HashPasswordForStoringInConfigFile returns the MD5 digest as hex text, which is then
            // passed through MyFormatstr before storage.
            string pwd = MyFormatstr(FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox2.Text, "MD5"));

            string str;
            str = "update Person_Login set userpwd = '" + pwd + "' where username = '" + SqlText(Label1.Text) + "'";


            try
            {
                // An exception from the update turns into the error message instead of a server
                // error page.
                MysqlExecute(str);
                JsWindows("修改密码成功", Session["url"].ToString());
            }
            catch
            {
                JsWindows("出现错误，请联系管理员", Session["url"].ToString());
            }
        }

        protected void searchButton_Click(object sender, EventArgs e)
        {
            // The search is handled by Admin_searchPerson2.aspx; the text is URL-encoded so spaces
            // and '&' survive the query string.
            Response.Redirect("Admin_searchPerson2.aspx?search=" + Server.UrlEncode(searchText.Text));
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            int id = Convert.ToInt32(q("id"));
            // Taken from the posted form because the pname field is empty on postbacks. If the
            // field is missing, null concatenates as empty, so the WillJob update matches
            // pname=''.
            pname = Request["input_pname"];

            string realname = MyFormatstr(TextBox3.Text);
            string Sex = SqlText(RadioButtonList3.SelectedValue);
            string year = MyFormatstr(TextBox4.Text);
            string Idcode = SqlText(TextBox5.Text);
            string Job = SqlText(RadioButtonList1.SelectedValue);
            string huji = MyFormatstr(TextBox19.Text);
            string xianjudi = MyFormatstr(TextBox20.Text);
            string Race = MyFormatstr(TextBox6.Text);
            string Polity = MyFormatstr(TextBox7.Text);
            string study = MyFormatstr(TextBox18.Text);
            string studylevel = SqlText(DropDownList1.SelectedValue);
            string lang = SqlText(DropDownList2.SelectedItem.Text.Trim());
            string langid = SqlText(DropDownList2.SelectedValue);
            string langlevel = SqlText(RadioButtonList2.SelectedValue);
            string school = MyFormatstr(TextBox8_1.Text);
            string studyhis = MyFormatstr(TextBox9.Text);
            string Speciality = MyFormatstr(TextBox8.Text);
            string worktime = MyFormatstr(TextBox10.Text);
            // These two fields are HTML-encoded instead of going through MyFormatstr like the
            // other free-text fields.
            string workhis = Server.HtmlEncode(TextBox11.Text);
            string personintro = Server.HtmlEncode(TextBox9_1.Text);
            string address = MyFormatstr(TextBox12.Text);
            string zip = MyFormatstr(TextBox13.Text);
            string tel = MyFormatstr(TextBox14.Text);
            string mobile = MyFormatstr(TextBox15.Text);
            // An empty value is stored as "0".
            string oicq = (MyFormatstr(TextBox16.Text) == "") ? "0" : MyFormatstr(TextBox16.Text);
            string email = MyFormatstr(TextBox17.Text);
            DateTime now = DateTime.Today;
            string addtime = now.ToShortDateString();
            string shengao = shengao_txt.Value;

            // One batch with two statements: it updates the profile by id, then copies sex, year,
            // study, study level and real name to every WillJob row with the same pname so those
            // rows match the profile.
            string mysql = "update Person_Basemeans set " +
                " realname='" + realname + "',Sex='" + Sex + "',[Year]='" + year + "',Job='" + Job + "',huji='" + huji + "',xianjudi='" + xianjudi + "',Idcode='" + Idcode + "',Race='" + Race + "',Polity='" + Polity + "',study='" + study + "',studylevel='" + studylevel + "',lang='" + lang + "',langid='" + langid + "',langlevel='" + langlevel + "',school='" + school + "',studyhis='" + studyhis + "',nengli='" + Speciality + "',worktime='" + worktime + "',workhis='" + workhis + "',personintro='" + personintro + "',address='" + address + "',zip='" + zip + "',tel='" + tel + "',mobile='" + mobile + "',oicq='" + oicq + "',email='" + email + "',shengao='" + SqlText(shengao) + "'" +
                " where id='" + id + "'" +
                ";update WillJob set " +
                "psex='" + Sex + "', pyear='" + year + "',pstudy='" + study + "',pstudylevel='" + studylevel + "',prealname='" + realname + "'" +
                " where pname='" + SqlText(pname) + "'";

            MysqlExecute(mysql);

            JsWindows("个人基本资料修改成功", Session["url"].ToString());

        }

        protected void ungent_Yes_Click(object sender, EventArgs e)
        {
            // Rechecked here because Page_Load checks code 12 only when the query Action is
            // status, and a button postback may carry no Action.
            if (CA.Exists_Purview(session, "12"))
            {
                NoPurview();
                return;
            }

            // Sets every checked id to the recommended status; unlike the single-record action, no
            // willjob check is made and addtime is left unchanged.
            MysqlExecute("update [Person_Basemeans] set [status]='推荐' where id in (" + SqlIds(s_check) + ")");

            JsWindows("修改成功", Session["url"].ToString());

        }

        protected void ungent_No_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "12"))
            {
                NoPurview();
                return;
            }

            MysqlExecute("update [Person_Basemeans] set [status]='普通' where id in (" + SqlIds(s_check) + ")");

            JsWindows("修改成功", Session["url"].ToString());
        }

        

        protected void del_button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "11"))
            {
                NoPurview();
                return;
            }

            // Reads the checkbox values directly, the same source as s_check, and deletes all
            // checked rows in one statement.
            MysqlExecute("delete from [Person_Basemeans] where id in (" + SqlIds(Request["checkbox"]) + ")");

            JsWindows("删除成功", Session["url"].ToString());

        }


        protected void smsSendAll_Click(object sender, EventArgs e)
        {
            // With nothing checked it returns without any message.
            string checkbox = s_check;
            if (checkbox == null)
            {
                return;
            }
            string[] check_mobile = checkbox.Split(',');

            string mylist = null;

            foreach (string i in check_mobile)
            {
                // One query per checked id; each non-empty mobile value is added followed by a
                // comma.
                using (SqlDataReader sms_dr = MyDataReader("select mobile from Person_Basemeans where id='" + SqlText(i) + "'"))
                {
                    sms_dr.Read();
                    if (!string.IsNullOrEmpty(sms_dr[0].ToString()))
                    {
                        mylist += sms_dr[0].ToString() + ",";
                    }
                }
            }

            // The trailing comma is removed, so "A,B," becomes "A,B". If no checked record had a
            // mobile, mylist is still null and an empty list is passed.
            JsWindows("复制手机到短信中心", "http://www.sms-center.example/sms/SendMsg.aspx?mobile=" + (mylist == null ? "" : mylist.Remove(mylist.Length - 1)));
        }
    }
}
