using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data;
using System.Web.Security;
using System.Text.RegularExpressions;
using BrivaNor.Code;
using System.Data.Common;
using BrivaNor.BLL.System;

using BrivaNor.BLL.Person;
using ClassLibrary1;

namespace BrivaNor.Admin.Person
{
    public partial class Profile : Class1
    {
        public string pname;
        Code.Admin CA = new Code.Admin();
        string session, s_check, Pruview, c_sql, c_sql2;
        /// <summary>
        /// 搜索条件选项
        /// </summary>
        public List<ClassLibrary1.strClass.dhClass> dh = new List<ClassLibrary1.strClass.dhClass>();
        public List<ClassLibrary1.strClass.dhClass> dh2 = new List<ClassLibrary1.strClass.dhClass>();
        public List<ClassLibrary1.strClass.dhClass> pic = new List<ClassLibrary1.strClass.dhClass>();
        protected void Page_Load(object sender, EventArgs e)
        {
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
            Pruview = Request.Cookies["pruviewCookie"]["value"];
            session = Request.Cookies["AdminUser"].Values["name"];
            if (CA.Exists_Purview(session, "09"))
            {
                NoPurview();
            }
            else
            {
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

                if (q("Action") == "Del")
                {
                    MysqlExecute("delete from [Person_Basemeans] where id='" + SqlEscape(q("id")) + "'");
                    Response.Redirect(Session["url"].ToString());
                }
                if (q("Action") == "dl")
                {
                    string p = Server.UrlDecode(q("pn"));
                    BrivaNor.BLL.Person.Account.Signin(p);
                    JsWindows("您已经申请代理该会员进行后台管理和操作，请回到主页开始执行动作。", "/person");
                }
                else if (q("Action") == "EditMessage")
                {
                    Manage.Visible = false;
                    DropDownList2.DataSource = MyDataSet("select * from [language]", "langtb").Tables[0].DefaultView;
                    DropDownList2.DataTextField = "langname";
                    DropDownList2.DataValueField = "id";
                    DropDownList2.DataBind();

                    int id = Convert.ToInt32(q("id"));
                    SqlDataReader DR = MyDataReader("select * from Person_Basemeans where id=" + id);
                    if (!IsPostBack)
                    {
                        if (DR.Read())
                        {
                            pname = DR["pname"].ToString();
                            TextBox3.Text = DR["realname"].ToString();
                            RadioButtonList3.SelectedValue = DR["Sex"].ToString();
                            TextBox4.Text = DR["Year"].ToString();
                            RadioButtonList1.SelectedValue = DR["Job"].ToString();
                            TextBox19.Text = DR["huji"].ToString();
                            TextBox20.Text = DR["xianjudi"].ToString();
                            TextBox5.Text = DR["Idcode"].ToString();
                            TextBox6.Text = DR["Race"].ToString();
                            TextBox7.Text = DR["Polity"].ToString();
                            TextBox18.Text = DR["study"].ToString();
                            DropDownList1.SelectedValue = DR["studylevel"].ToString();
                            DropDownList2.SelectedValue = DR["langid"].ToString();
                            RadioButtonList2.SelectedValue = DR["langlevel"].ToString();
                            TextBox8_1.Text = DR["school"].ToString();
                            TextBox9.Text = DR["studyhis"].ToString();
                            TextBox8.Text = DR["nengli"].ToString();
                            TextBox10.Text = DR["worktime"].ToString();
                            TextBox11.Text = DR["workhis"].ToString();
                            TextBox9_1.Text = DR["personintro"].ToString();
                            TextBox12.Text = DR["address"].ToString();
                            TextBox13.Text = DR["zip"].ToString();
                            TextBox14.Text = DR["tel"].ToString();
                            TextBox15.Text = DR["mobile"].ToString();
                            TextBox16.Text = DR["oicq"].ToString();
                            TextBox17.Text = DR["email"].ToString();
                            shengao_txt.Value = DR["shengao"].ToString();
                        }
                        DR.Close(); DR.Dispose();
                    }
                    EditMessage.Visible = true;
                }
                else
                {
                    if (q("Action") == "status")
                    {
                        string pn = Server.UrlDecode(q("pn"));
                        if (q("sure") == "1")
                        {
                            SqlDataReader dr = (SqlDataReader)BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text, "select id from willjob where pname = '" + SqlEscape(pn) + "'");
                            if (dr.Read())
                            {
                                BrivaNor.BLL.Person.Account.ChangeUserStatus(pn, Model.Person.Resume.Enums.AccountStatus.Stress);
                                JsWindows("状态已修改为推荐", Session["url"].ToString());
                            }
                            else
                            {
                                JsWindows("该用户未投递任何一份简历，不能设置为高级会员。", Session["url"].ToString());
                            }
                        }
                        else
                        {
                            BrivaNor.BLL.Person.Account.ChangeUserStatus(pn, Model.Person.Resume.Enums.AccountStatus.Common);
                            JsWindows("状态已修改为普通", Session["url"].ToString());
                        }
                    }
                    else if (q("Action") == "mb")
                    {
                        Manage.Visible = false;
                        mb.Visible = true;

                        if (mbRBL.SelectedValue != "")
                        {
                            MysqlExecute("update Person_Basemeans set templatenum=" + Convert.ToInt32(mbRBL.SelectedValue) + " where id=" + SqlIdList(q("id")) + "");
                            JsWindows("模板更换完成，请刷新页面查看最新效果", "");
                        }
                    }

                    if (Pruview != "-1")
                    {
                        c_sql = " left join Person_Login t2 on(t1.pname=t2.username)";
                        c_sql2 = " and HostClass in (" + SqlIdList(Pruview) + ")";
                    }
                    int pagesize = 30;
                    int totalCount, pagecount;
                    int page = Convert.ToInt32(Request.QueryString["Page"]);

                    //按照指定的变化修改条件
                    string condition = q("type");
                    switch (condition)
                    {
                        case "1": condition = "status=" + (int)Model.Person.Resume.Enums.AccountStatus.Common; break;//普通用户
                        case "2": condition = "status=" + (int)Model.Person.Resume.Enums.AccountStatus.Stress; break;//推荐用户
                        case "3": condition = "status=" + (int)Model.Person.Resume.Enums.AccountStatus.Upgrading; break;//申请用户
                        default: condition = "(status is not null)"; break;
                    }
                    switch (q("day"))//更新时间
                    {
                        case "1": condition += " and datediff(day,addtime,getdate()) <= 1"; break;
                        case "3": condition += " and datediff(day,addtime,getdate()) <= 3"; break;
                        case "7": condition += " and datediff(day,addtime,getdate()) <= 7"; break;
                        case "30": condition += " and datediff(day,addtime,getdate()) <= 30"; break;
                        case "183": condition += " and datediff(day,addtime,getdate()) <= 183"; break;
                        case "365": condition += " and datediff(day,addtime,getdate()) <= 365"; break;
                        default: condition = condition; break;
                    }
                    switch (q("pic"))//是否上传头像
                    {
                        case "0": condition += " and (picture is null or picture='' or picture = 'nohead.jpg')"; break;
                        case "1": condition += " and (picture <> '' and picture is not null and picture <> 'nohead.jpg')"; break;
                        default: condition = condition; break;
                    }

                    RP1.DataSource = Paginator.MyExecutePage("t1.*,isnull(edu.name,'') as EducationTypeName", "Person_Basemeans t1 left join EducationType edu on edu.id=t1.EducationTypeID" + c_sql, condition + c_sql2, "t1.id", "t1.id desc", page, pagesize, out totalCount, out pagecount).DefaultView;
                    RP1.DataBind();
                    paging.InnerHtml = Paginator.wzPagination(page, pagecount, totalCount);
                    Session["url"] = Request.Url.ToString();
                }
            }
        }

        //判断是否有照片
        public string PersonLogo()
        {
            string Picture = this.Eval("picture").ToString();
            if (string.IsNullOrEmpty(Picture) || Picture == "nohead.jpg") return "<img src=\"../images/noimg.gif\" width=\"13\" height=\"13\" title=\"未上传个人照片\" />";
            else return "<a href=\"" + FileManage.ShowFaceImage(Picture) + "\" target=_blank><img border=0 src=\"../images/img.gif\" width=\"13\" height=\"13\" title=\"已上传个人照片\" /></a>";
        }
        //判断是否有QQ
        public string RP1_qq()
        {
            string qq = this.Eval("oicq").ToString();
            if (string.IsNullOrEmpty(qq) || qq.Length < 5) return "<span style='color:#3596E3;'>未填写QQ。</span>";
            else return "<a target='blank' href='tencent://message/?uin=" + qq + "&Site=" + Application["PageTitle"] + "&Menu=yes'><img border='0' src='http://wpa.qq.com/pa?p=1:" + qq + ":9'></a>";
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            string newpassword = MyFormatstr(FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox2.Text, "MD5"));
            string sql = "update Person_Login set userpwd = '" + newpassword + "' where username = '" + SqlEscape(Label1.Text) + "'";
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
        //搜索
        protected void searchButton_Click(object sender, EventArgs e)
        {
            Response.Redirect("ProfileSearch.aspx?search=" + Server.UrlEncode(searchText.Text));
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            int id = Convert.ToInt32(q("id"));
            pname = Request["input_pname"];
            string realname = MyFormatstr(TextBox3.Text);
            string Sex = RadioButtonList3.SelectedValue;
            string Year = MyFormatstr(TextBox4.Text);
            string IDcode = TextBox5.Text;
            string Job = RadioButtonList1.SelectedValue;
            string huji = MyFormatstr(TextBox19.Text);
            string xiangjudi = MyFormatstr(TextBox20.Text);
            string Race = MyFormatstr(TextBox6.Text);
            string Polity = MyFormatstr(TextBox7.Text);
            string Study = MyFormatstr(TextBox18.Text);
            string Level = DropDownList1.SelectedValue;
            string addLang = DropDownList2.SelectedItem.Text.Trim();
            string AddLang1 = DropDownList2.SelectedValue;
            string AddLang2 = RadioButtonList2.SelectedValue;
            string School = MyFormatstr(TextBox8_1.Text);
            string Stdyhis = MyFormatstr(TextBox9.Text);
            string worknl = MyFormatstr(TextBox8.Text);
            string Wktime = MyFormatstr(TextBox10.Text);
            string WkHis = Server.HtmlEncode(TextBox11.Text);
            string GeIntro = Server.HtmlEncode(TextBox9_1.Text);
            string Address = MyFormatstr(TextBox12.Text);
            string Zip = MyFormatstr(TextBox13.Text);
            string Tel = MyFormatstr(TextBox14.Text);
            string Mobile = MyFormatstr(TextBox15.Text);
            string QQ = MyFormatstr(TextBox16.Text) == "" ? "0" : MyFormatstr(TextBox16.Text);
            string Email = MyFormatstr(TextBox17.Text);
            string UpdateTime = DateTime.Today.ToShortDateString();
            string shengao = shengao_txt.Value;
            string sql = "update Person_Basemeans set " +
                " realname='" + realname + "',Sex='" + SqlEscape(Sex) + "',[Year]='" + Year + "',Job='" + SqlEscape(Job) + "',huji='" + huji + "'" +
                ",xianjudi='" + xiangjudi + "',Idcode='" + SqlEscape(IDcode) + "',Race='" + Race + "',Polity='" + Polity + "',study='" + Study + "'" +
                ",studylevel='" + SqlEscape(Level) + "',lang='" + SqlEscape(addLang) + "',langid='" + SqlEscape(AddLang1) + "',langlevel='" + SqlEscape(AddLang2) + "',school='" + School + "'" +
                ",studyhis='" + Stdyhis + "',nengli='" + worknl + "',worktime='" + Wktime + "',workhis='" + WkHis + "',personintro='" + GeIntro + "'" +
                ",address='" + Address + "',zip='" + Zip + "',tel='" + Tel + "',mobile='" + Mobile + "',oicq='" + QQ + "',email='" + Email + "' where id='" + id + "';" +
                "update WillJob set psex='" + SqlEscape(Sex) + "', pyear='" + Year + "',pstudy='" + Study + "',pstudylevel='" + SqlEscape(Level) + "',prealname='" + realname + "' where pname='" + SqlEscape(pname) + "'";
            MysqlExecute(sql);
            JsWindows("个人基本资料修改成功", Session["url"].ToString());
        }
        //高级用户审查
        protected void ungent_Yes_Click(object sender, EventArgs e)
        {
            MysqlExecute("update [Person_Basemeans] set [status]=" + (int)Model.Person.Resume.Enums.AccountStatus.Stress + " where id in (" + SqlIdList(s_check) + ")");
            JsWindows("修改成功", Session["url"].ToString());
        }
        //去掉审查
        protected void ungent_No_Click(object sender, EventArgs e)
        {
            MysqlExecute("update [Person_Basemeans] set [status]=" + (int)Model.Person.Resume.Enums.AccountStatus.Common + " where id in (" + SqlIdList(s_check) + ")");
            JsWindows("修改成功", Session["url"].ToString());
        }
        //删除
        protected void del_button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "11")) NoPurview();
            else
            {
                MysqlExecute("delete from [Person_Basemeans] where id in (" + SqlIdList(Request["checkbox"]) + ")");
                JsWindows("删除成功", Session["url"].ToString());
            }
        }

        //转义SQL字符串中的单引号
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        //只允许以逗号分隔的数字
        private static string SqlIdList(string value)
        {
            if (value == null || !Regex.IsMatch(value, @"^\s*-?\d+\s*(,\s*-?\d+\s*)*$")) return "NULL";
            return value;
        }
    }
}
