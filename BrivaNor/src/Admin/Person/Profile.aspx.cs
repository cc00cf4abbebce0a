/*
 * Serves the admin list of person profiles from Person_Basemeans and the actions started from it:
 * editing a profile, changing a password, switching recommend status, choosing a template,
 * deleting rows and signing in as a member. Page_Load fills the filter lists, checks the view
 * right and the right the requested action needs, then handles that action. The edit action
 * returns early, while the others fall through to building the list. The list joins EducationType
 * and Person_Login, filters by type, day, picture and the admin's region, and saves the page URL
 * in Session["url"], which the button handlers use to return. PersonLogo, RP1_qq, sfzPic and xlPic
 * render per-row cells while RP1 binds.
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
using System.Collections.Generic;
using ClassLibrary1;
using BrivaNor.Code;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Person.Resume.Enums;


namespace BrivaNor.Admin.Person
{
    public partial class Profile : Class1
    {
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();

        /// <summary>
        /// 筛选下拉框
        /// </summary>
        public List<strClass.dhClass> dh = new List<strClass.dhClass>();

        /// <summary>
        /// 时间段下拉框
        /// </summary>
        public List<strClass.dhClass> dh2 = new List<strClass.dhClass>();

        /// <summary>
        /// Photo filter whose values "", "0" and "1" match the pic switch in Page_Load.
        /// </summary>
        public List<strClass.dhClass> pic = new List<strClass.dhClass>();

        #region 定义和赋值

        /// <summary>
        /// Member name of the profile being edited: set from the reader in EditMessage and from the
        /// posted input_pname field in Button1_Click.
        /// </summary>
        public string pname;
        string session;
        string s_check;
        /// <summary>
        /// Region from AdminLoginBll.Region; "-1" turns the HostClass filter off.
        /// </summary>
        string Pruview;
        /// <summary>
        /// Join text that ties each profile to its Person_Login row by pname and username, so the
        /// type filter can test t2.status.
        /// </summary>
        string c_sql;
        /// <summary>
        /// HostClass IN clause, left null when Pruview is "-1"; concatenating null to a string adds
        /// nothing.
        /// </summary>
        string c_sql2;

        #endregion

        #region 翻页显示数据

        /// <summary>
        /// 翻页显示数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();

            this.dh.Add(new strClass.dhClass("", "所有用户"));
            this.dh.Add(new strClass.dhClass("1", "普通用户"));
            this.dh.Add(new strClass.dhClass("2", "推荐/高级用户"));
            this.dh.Add(new strClass.dhClass("3", "申请高级服务用户"));

            this.dh2.Add(new strClass.dhClass("", "所有"));
            this.dh2.Add(new strClass.dhClass("1", "一天内"));
            this.dh2.Add(new strClass.dhClass("3", "三天内"));
            this.dh2.Add(new strClass.dhClass("7", "一周内"));
            this.dh2.Add(new strClass.dhClass("30", "一月内"));
            this.dh2.Add(new strClass.dhClass("183", "半年内"));
            this.dh2.Add(new strClass.dhClass("365", "一年内"));

            this.pic.Add(new strClass.dhClass("", "不限"));
            this.pic.Add(new strClass.dhClass("0", "未上传照片"));
            this.pic.Add(new strClass.dhClass("1", "已上传照片"));

            // Comma-separated ids from the list checkboxes, used by the recommend and normal
            // buttons.
            s_check = Request["checkbox"];
            Pruview = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
            //取出session
            session = Request.Cookies["AdminUser"].Values["name"];


            // A true result from Exists_Purview refuses the admin. Every request needs "09";
            // EditMessage and EditPwd also need "10", Del needs "11" and status needs "12". All of
            // these checks run before any action below.
            if (CA.Exists_Purview(session, "09") == true)//查看菜单权限
            {
                NoPurview();
                return;
            }
            if (q("Action") == "EditMessage" || q("Action") == "EditPwd")//修改菜单权限
            {
                if (CA.Exists_Purview(session, "10") == true)
                {
                    NoPurview();
                    return;
                }
            }

            if (q("Action") == "Del")//删除菜单权限
            {
                if (CA.Exists_Purview(session, "11") == true)
                {
                    NoPurview();
                    return;
                }
            }

            if (q("Action") == "status")
            {
                if (CA.Exists_Purview(session, "12") == true)
                {
                    NoPurview();
                    return;
                }
            }

            // Deletes the one profile whose id is in the query, then sends the admin back to the
            // last list URL.
            if (q("Action") == "Del")
            {
                MysqlExecute(@"delete from [Person_Basemeans] where id='" + SqlText(q("id")) + "'");
                Response.Redirect(Session["url"].ToString());
            }

            // Signs in as the member named by the decoded pn value through Account.Signin, then
            // points the admin to /person.
            if (q("Action") == "dl")
            {

                BrivaNor.BLL.Person.Account.Signin(Server.UrlDecode(q("pn")));

                JsWindows("您已经申请代理该会员进行后台管理和操作，请回到主页开始执行动作。", "/person");
                return;
            }

            if (q("Action") == "EditMessage")
            {
                Manage.Visible = false;

                // The language list is bound only on first load, so a posted choice is not reset.
                if (!IsPostBack)
                {
                    DropDownList2.DataSource = MyDataSet("select * from [language]", "langtb").Tables[0].DefaultView;
                    DropDownList2.DataTextField = "langname";
                    DropDownList2.DataValueField = "id";
                    DropDownList2.DataBind();
                }

                int pid = Convert.ToInt32(q("id"));

                // pid comes from Convert.ToInt32, so only a number reaches this query.
                SqlDataReader sdr = MyDataReader("select * from Person_Basemeans where id=" + pid.ToString());

                // Controls are filled only on first load; on postback they keep the admin's edits
                // for Button1_Click. The reader is closed on both branches.
                if (!IsPostBack)
                {
                    #region

                    if (sdr.Read())
                    {
                        pname = sdr["pname"].ToString();
                        Label1.Text = pname;
                        TextBox3.Text = sdr["realname"].ToString();
                        RadioButtonList3.SelectedValue = sdr["Sex"].ToString();
                        TextBox4.Text = sdr["Year"].ToString();
                        RadioButtonList1.SelectedValue = sdr["Job"].ToString();
                        TextBox19.Text = sdr["huji"].ToString();
                        TextBox20.Text = sdr["xianjudi"].ToString();
                        TextBox5.Text = sdr["Idcode"].ToString();
                        TextBox6.Text = sdr["Race"].ToString();
                        TextBox7.Text = sdr["Polity"].ToString();
                        TextBox18.Text = sdr["study"].ToString();
                        DropDownList1.SelectedValue = sdr["studylevel"].ToString();
                        DropDownList2.SelectedValue = sdr["langid"].ToString();
                        RadioButtonList2.SelectedValue = sdr["langlevel"].ToString();
                        TextBox8_1.Text = sdr["school"].ToString();
                        TextBox9.Text = sdr["studyhis"].ToString();
                        TextBox8.Text = sdr["nengli"].ToString();
                        TextBox10.Text = sdr["worktime"].ToString();
                        TextBox11.Text = sdr["workhis"].ToString();
                        TextBox9_1.Text = sdr["personintro"].ToString();
                        TextBox12.Text = sdr["address"].ToString();
                        TextBox13.Text = sdr["zip"].ToString();
                        TextBox14.Text = sdr["tel"].ToString();
                        TextBox15.Text = sdr["mobile"].ToString();
                        TextBox16.Text = sdr["oicq"].ToString();
                        TextBox17.Text = sdr["email"].ToString();
                        shengao_txt.Value = sdr["shengao"].ToString();
                    }
                    sdr.Close();
                    sdr.Dispose();

                    #endregion
                }
                else
                {
                    sdr.Close();
                    sdr.Dispose();
                }

                // Shows the edit panel and returns, so the list is not built in edit mode.
                EditMessage.Visible = true;

                return;
            }



            if (q("Action") == "status")
            {

                // pn is URL-decoded before it is used as the member name.
                var pname = Server.UrlDecode(q("pn"));

                // sure=1 asks for Recommend, which is granted only when the member has at least
                // one willjob row. Any other value sets Normal without a check.
                if (q("sure") == "1")
                {
                    bool hasJob;
                    // Reading one row is enough to know a willjob row exists, and the using block
                    // closes the reader before the status changes.
                    using (SqlDataReader jobReader = DbHelper.ExecuteReader(CommandType.Text, "select id from willjob where pname = @pname", new SqlParameter("@pname", pname)))
                    {
                        hasJob = jobReader.Read();
                    }
                    if (hasJob)
                    {
                        BrivaNor.BLL.Person.Account.ChangeUserStatus(pname, AccountStatus.Recommend);
                        JsWindows("状态已修改为推荐", Session["url"].ToString());
                    }
                    else
                    {
                        JsWindows("该用户未投递任何一份简历，不能设置为高级会员。", Session["url"].ToString());
                    }
                }
                else
                {
                    //放弃
                    BrivaNor.BLL.Person.Account.ChangeUserStatus(pname, AccountStatus.Normal);
                    JsWindows("状态已修改为普通", Session["url"].ToString());
                }
            }

            if (q("Action") == "mb")
            {
                Manage.Visible = false;
                mb.Visible = true;

                // Runs on each load with action mb once the template list has a choice. IdList
                // strips everything but digits and commas from the id.
                if (mbRBL.SelectedValue != "")
                {
                    MysqlExecute("update Person_Basemeans set templatenum=" + mbRBL.SelectedValue + " where id=" + IdList(q("id")));
                    JsWindows("模板更换完成，请刷新页面查看最新效果", "");
                }
            }

            if (Pruview != "-1")
            {
                c_sql2 = " and HostClass in (" + IdList(Pruview) + ")";
            }

            // 30 rows per page; a missing Page value gives 0 from Convert.ToInt32.
            int pagesize = 30;
            int nowpage = Convert.ToInt32(Request.QueryString["Page"]);
            Int32 pagecount;
            Int32 totalcounts;

            c_sql = " left join Person_Login t2 on(t1.pname=t2.username)";

            string t1_first;
            // Types 1, 2 and 3 need a Person_Login status of 1 and a profile status equal to the
            // Normal, Recommend or Applay enum value. Any other type only needs a non-null profile
            // status.
            switch (q("type"))
            {
                case "1":
                    t1_first = "t2.status=1 and t1.status=" + ((int)BrivaNor.Model.Person.Resume.Enums.AccountStatus.Normal);
                    break;
                case "2":
                    t1_first = "t2.status=1 and t1.status=" + ((int)BrivaNor.Model.Person.Resume.Enums.AccountStatus.Recommend);
                    break;

                case "3":
                    t1_first = "t2.status=1 and t1.status=" + ((int)BrivaNor.Model.Person.Resume.Enums.AccountStatus.Applay);
                    break;

                default:
                    t1_first = "(t1.status is not null)";
                    break;
            }

            // Measured on addtime in whole day boundaries; there is no case here for more than a
            // year.
            switch (q("day"))
            {
                case "1":
                    t1_first += " and datediff(day,addtime,getdate()) <= 1";
                    break;
                case "3":
                    t1_first += " and datediff(day,addtime,getdate()) <= 3";
                    break;
                case "7":
                    t1_first += " and datediff(day,addtime,getdate()) <= 7";
                    break;
                case "30":
                    t1_first += " and datediff(day,addtime,getdate()) <= 30";
                    break;
                case "183":
                    t1_first += " and datediff(day,addtime,getdate()) <= 183";
                    break;
                case "365":
                    t1_first += " and datediff(day,addtime,getdate()) <= 365";
                    break;
                default:
                    t1_first += "";
                    break;
            }

            // nohead.jpg counts as no photo, the same as null or empty, which matches PersonLogo.
            switch (q("pic"))
            {
                case "":
                    t1_first += "";
                    break;

                case "0":
                    t1_first += " and (picture is null or picture='' or picture = 'nohead.jpg')";
                    break;

                case "1":
                    t1_first += " and (picture <> '' and picture is not null and picture <> 'nohead.jpg')";
                    break;

                default:
                    t1_first += "";
                    break;
            }

            // Example: type 2, day 7 and pic 1 give t2.status=1 and t1.status=<Recommend value>
            // and datediff(day,addtime,getdate()) <= 7 and the picture test, followed by the
            // HostClass clause when it is set.
            DataView dt = Paginator.MyExecutePage
                (
                "t1.*,isnull(edu.name,'') as EducationTypeName", "Person_Basemeans t1 left join EducationType edu on edu.id=t1.EducationTypeID" + c_sql,
                    t1_first + c_sql2,
                    "t1.id", "t1.id desc",
                    nowpage, pagesize,
                    out pagecount, out totalcounts
                    ).DefaultView;

            this.RP1.DataSource = dt;

            this.RP1.DataBind();
            this.paging.InnerHtml = Paginator.wzPagination(nowpage, totalcounts, pagecount);
            // The action and button handlers send the admin back here through this value.
            Session["url"] = Request.Url.ToString();
        }

        #endregion

        #region 显示头像

        /// <summary>
        /// 显示头像
        /// </summary>
        /// <returns></returns>
        public string PersonLogo()
        {
            // Reads the row RP1 is binding. An empty value or nohead.jpg shows the grey icon;
            // anything else links to the path from FileManage.ShowFaceImage.
            string picture = this.Eval("picture").ToString();
            if (string.IsNullOrEmpty(picture) || picture == "nohead.jpg")
            {
                return "<img src=\"../images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传个人照片\" />";
            }
            else
            {
                return "<a href=\"" + BrivaNor.BLL.Person.FileManage.ShowFaceImage(picture) + "\" target=_blank><img border=0 src=\"../images/img.gif\" width=\"13\" height=\"13\" title=\"已上传个人照片\" /></a>";
            }
        }

        #endregion

        #region 显示QQ

        /// <summary>
        /// 显示QQ
        /// </summary>
        /// <returns></returns>
        public string RP1_qq()
        {
            // A value under five characters counts as unset.
            string qq = this.Eval("oicq").ToString();
            if (string.IsNullOrEmpty(qq) || qq.Length < 5)
            {
                return "<span style='color:#3596E3;'>未填写QQ。</span>";
            }
            else
            {
                // URL-encoded first, then attribute-encoded, before it goes into both the tencent
                // link and the wpa.qq.com image URL.
                qq = HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(qq));
                return "<a target='blank' href='tencent://message/?uin=" + qq
                    + "&Site=" + Application["PageTitle"] + "&Menu=yes'><img border='0' "
                    + "src='http://wpa.qq.com/pa?p=1:" + qq + ":9'></a>";
            }
        }

        #endregion

        #region 提交修改

        /// <summary>
        /// 提交修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Stores the MD5 hex string from HashPasswordForStoringInConfigFile after MyFormatstr.
            // The row is found by the username in Label1, which EditMessage fills from pname.
            string pwd = MyFormatstr(FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox2.Text, "MD5"));
            string sql = @"update Person_Login set userpwd = '" + pwd + "' where username = '" + Label1.Text + "'";
            try
            {
                MysqlExecute(sql);
                JsWindows("修改密码成功", Session["url"].ToString());
            }
            catch
            {
                JsWindows("出现错误，请联系管理员", Session["url"].ToString());
            }
        }

        #endregion

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void searchButton_Click(object sender, EventArgs e)
        {
            // The search is handed to ProfileSearch.aspx rather than filtering this list.
            Response.Redirect("ProfileSearch.aspx?search=" + Server.UrlEncode(searchText.Text));
        }

        #region 修改个人基本资料

        /// <summary>
        /// 修改个人基本资料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The id from the query picks the Person_Basemeans row; pname from the posted
            // input_pname field picks the WillJob rows.
            int id = Convert.ToInt32(q("id"));

            pname = Request["input_pname"];
            //获取文本填写参数
            string realname = MyFormatstr(TextBox3.Text);
            string Sex = RadioButtonList3.SelectedValue;
            string Year = MyFormatstr(TextBox4.Text);
            string Idcode = TextBox5.Text;
            string Job = RadioButtonList1.SelectedValue;
            string huji = MyFormatstr(TextBox19.Text);
            string xianjudi = MyFormatstr(TextBox20.Text);
            string Race = MyFormatstr(TextBox6.Text);
            string Polity = MyFormatstr(TextBox7.Text);
            string study = MyFormatstr(TextBox18.Text);
            string studyLevel = DropDownList1.SelectedValue;
            // The language's display text is saved next to its id, so the row keeps both.
            string lang = DropDownList2.SelectedItem.Text.Trim();
            string langid = DropDownList2.SelectedValue;
            string langlevel = RadioButtonList2.SelectedValue;
            string school = MyFormatstr(TextBox8_1.Text);
            string studyhis = MyFormatstr(TextBox9.Text);
            string nengli = MyFormatstr(TextBox8.Text);
            string worktime = MyFormatstr(TextBox10.Text);
            string workhis = Server.HtmlEncode(TextBox11.Text);
            string intro = Server.HtmlEncode(TextBox9_1.Text);
            string address = MyFormatstr(TextBox12.Text);
            string Zip = MyFormatstr(TextBox13.Text);
            string tel = MyFormatstr(TextBox14.Text);
            string mobile = MyFormatstr(TextBox15.Text);
            // An empty QQ field is saved as "0".
            string oicq = MyFormatstr(TextBox16.Text) == "" ? "0" : MyFormatstr(TextBox16.Text);
            string email = MyFormatstr(TextBox17.Text);
            //更新时间
            DateTime day = DateTime.Today;
            string date = day.ToShortDateString();
            string shengao = shengao_txt.Value;
            //施行sql语句
            string sql = "update Person_Basemeans set  realname='" + realname + "',Sex='" + Sex + "',[Year]='" + Year + "',Job='" + Job
                + "',huji='" + huji + "',xianjudi='" + xianjudi + "',Idcode='" + SqlText(Idcode) + "',Race='" + Race + "',Polity='" + Polity
                + "',study='" + study + "',studylevel='" + studyLevel + "',lang='" + SqlText(lang) + "',langid='" + langid + "',langlevel='" + langlevel
                + "',school='" + school + "',studyhis='" + studyhis + "',nengli='" + nengli + "',worktime='" + worktime + "',workhis='" + workhis
                + "',personintro='" + intro + "',address='" + address + "',zip='" + Zip + "',tel='" + tel + "',mobile='" + mobile
                + "',oicq='" + oicq + "',email='" + email + "',shengao='" + SqlText(shengao) + "' where id='" + id.ToString()
                + "';update WillJob set psex='" + Sex + "', pyear='" + Year + "',pstudy='" + study + "',pstudylevel='" + studyLevel
                + "',prealname='" + realname + "' where pname='" + SqlText(pname) + "'";

            // Runs both statements in one call: the profile update, then the copy of sex, year,
            // study, study level and real name into every WillJob row of that member, so those
            // rows match the profile.
            MysqlExecute(sql);
            JsWindows("个人基本资料修改成功", Session["url"].ToString());
        }

        #endregion

        #region 设置为推荐用户

        protected void ungent_Yes_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "12") == true)
            {
                NoPurview();
                return;
            }
            // Sets every ticked profile to the Recommend value in one UPDATE; no willjob check is
            // made here.
            MysqlExecute(@"update [Person_Basemeans] set [status]=" + ((int)BrivaNor.Model.Person.Resume.Enums.AccountStatus.Recommend).ToString() + " where id in (" + IdList(s_check) + ")");
            JsWindows("修改成功", Session["url"].ToString());
        }

        #endregion

        #region 设置为普通用户

        protected void ungent_No_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "12") == true)
            {
                NoPurview();
                return;
            }
            // Works like ungent_Yes_Click but writes the Normal value.
            MysqlExecute(@"update [Person_Basemeans] set [status]=" + ((int)BrivaNor.Model.Person.Resume.Enums.AccountStatus.Normal).ToString() + " where id in (" + IdList(s_check) + ")");
            JsWindows("修改成功", Session["url"].ToString());
        }

        #endregion

        #region 删除个人资料

        protected void del_button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "11") == true)//删除菜单权限
            {
                NoPurview();
                return;
            }
            // Reads the checkbox field directly, which holds the same posted value as s_check.
            MysqlExecute(@"delete from [Person_Basemeans] where id in (" + IdList(Request["checkbox"]) + ")");
            JsWindows("删除成功", Session["url"].ToString());
        }

        #endregion

        #region 显示身份证

        protected string sfzPic()
        {
            string picture = this.Eval("IDCode_Pic").ToString();
            if (!string.IsNullOrEmpty(picture))
            {
                // Expects two comma-separated file names, the front image first and the back
                // second, both under /person/upImage/sfzpic/.
                string[] s = picture.Split(',');
                picture = "<a href='/person/upImage/sfzpic/" + s[0] + "' target='_blank'><img border='0' src='../images/img.gif' width='13' height='13' title='已上传身份证正面'></a> <a href='/person/upImage/sfzpic/" + s[1] + "' target='_blank'><img border='0' src='../images/img.gif' width='13' height='13' title='已上传身份证反面'></a>";
            }
            else
            {
                picture = "<img border='0' src='../images/noimg.gif' width='13' height='13' title='未上传身份证正面'> <img border='0' src='../images/noimg.gif' width='13' height='13' title='未上传身份证反面'>";
            }
            return picture;
        }

        #endregion

        #region 显示学历照片

        protected string xlPic()
        {
            // A non-empty value is a single file name, linked from the sfzpic folder.
            string picture = this.Eval("Education_Pic").ToString();
            if (!string.IsNullOrEmpty(picture))
            {
                picture = "<a href='/person/upImage/sfzpic/" + picture + "' target='_blank'><img border='0' src='../images/img.gif' width='13' height='13' title='已上传学历照片'></a>";
            }
            else
            {
                picture = "<img border='0' src='../images/noimg.gif' width='13' height='13' title='未上传学历照片'>";
            }
            return picture;
        }

        #endregion

        /// <summary>
        /// Doubles single quotes so a value fits inside a quoted SQL literal; only some fields use
        /// it, while the others go through MyFormatstr.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only digits and commas: "4,9;x" becomes "4,9", and null stays null.
        /// </summary>
        private static string IdList(string value)
        {
            return value == null ? null : System.Text.RegularExpressions.Regex.Replace(value, "[^0-9,]", "");
        }

    }
}
