using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ClassLibrary1;
using ClassLibrary1.strClass;
using BrivaNor.BLL.Company;
using BrivaNor.Code;
using BrivaNor.Model.Company;
using BrivaNor.Model.Company.Post.Enums;
namespace BrivaNor.Admin.Company
{
    public class Posts : Class1
    {
        string TB1;
        string TB2;
        string TB3;
        string TB6;

        // 职位类型
        string RB1;
        string RB2;

        string TB4;
        string DDL2;
        string DDL3;
        string DDL4;
        string DDL4ID;
        string RB3;
        string DDL5;
        string TB5;
        string DDL7;
        string TB7;
        string TB8;
        string TB9;
        string TB10;
        string TB11;
        string s_check;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Panel Manage;
        protected TextBox searchText;
        protected Button searchButton;
        protected Repeater RP1;
        protected Button ungent_Yes;
        protected Button ungent_No;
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

        public List<dhClass> dh = new List<dhClass>();
        public List<dhClass> day = new List<dhClass>();

        protected void Page_Load(object sender, EventArgs e)
        {
            //判断管理员有没有登陆
            AdminLogin();

            dh.Add(new dhClass("", "所有企业"));
            dh.Add(new dhClass("2", "紧急招聘"));
            dh.Add(new dhClass("1", "待审核的紧急招聘"));

            day.Add(new dhClass("", "所有"));
            day.Add(new dhClass("1", "一天内"));
            day.Add(new dhClass("3", "三天内"));
            day.Add(new dhClass("7", "一周内"));
            day.Add(new dhClass("30", "一月内"));
            day.Add(new dhClass("183", "半年内"));
            day.Add(new dhClass("365", "一年内"));

            day.Add(new dhClass("366", "一年外"));

            BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
            string session = Request.Cookies["AdminUser"]["name"];


            s_check = Request["checkbox"];

            #region select
            if (q("Action") == "Del")
            {
                if (CA.Exists_Purview(session, "15"))
                {
                    NoPurview();
                    return;
                }
                string id = q("id");
                BrivaNor.BLL.Company.Posts.Delete(Convert.ToInt32(id));
                Response.Redirect("Posts.aspx", true);
            }

            if (q("Action") == "Edit")
            {
                if (CA.Exists_Purview(session, "14"))
                {
                    NoPurview();
                    return;
                }
                int postid = Convert.ToInt32(q("postid"));
                string pname = q("pname");
                BrivaNor.BLL.Company.Account.SigninAndGoPage(pname, "~/company/post/edit.aspx?id=" + postid);
            }
            #endregion

            #region add
            else if (q("Action") == "urgent")
            {
                if (CA.Exists_Purview(session, "16"))
                {
                    NoPurview();
                    return;
                }

                DateTime? overTime = null;
                UrgentJobStatus? lastStatus = null;
                using (SqlDataReader reader = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select overtime,urgent from invite_info where id=@id", new SqlParameter("@id", q("id") ?? "")))
                {
                    if (reader.Read())
                    {
                        overTime = Convert.ToDateTime(reader["overtime"]);
                        lastStatus = (UrgentJobStatus)(int)reader["urgent"];
                    }
                }
                //判断是否过期
                if (overTime <= DateTime.Now)
                {
                    JsWindows("该职位已到期，不能转换为紧急职位。", "");
                    //如果该职位当前状态是待审核或者已审核，则该职位将转为“✘”，不可再转换。
                    if (lastStatus == UrgentJobStatus.Waiting_for_Approve || lastStatus == UrgentJobStatus.Agree_successful)
                        BrivaNor.BLL.Company.Posts.ChangeUrgentJobStatus_Clear(Convert.ToInt32(q("id")));
                }
                else
                {
                    if (q("Sure") == "1")
                    {
                        BrivaNor.BLL.Company.Posts.ChangeUrgentJobStatus_Agree(Convert.ToInt32(q("id")));
                    }
                    else
                    {
                        BrivaNor.BLL.Company.Posts.ChangeUrgentJobStatus_Clear(Convert.ToInt32(q("id")));
                    }
                    JsWindows("修改成功", Session["url"].ToString());
                }
            }
            else if (q("Action") == "Hot")     //HOTJOB处理备注：状态将由“审核”或“等待审核”直接转变为“取消”或“审核”状态。
            {
                if (q("Sure") == "1")
                {
                    BrivaNor.BLL.Company.Posts.ChangeHotJobStatus_Agree(Convert.ToInt32(q("id")));
                }
                else
                {
                    BrivaNor.BLL.Company.Posts.ChangeHotJobStatus_Clear(Convert.ToInt32(q("id")));
                }
                JsWindows("修改成功", Session["url"].ToString());
            }
            else if (q("Action") == "Height")   //HighLihgt职位处理 备注：状态将由“审核”或“等待审核”直接转变为“取消”或“审核”状态。  
            {
                if (q("Sure") == "1")
                {
                    BrivaNor.BLL.Company.Posts.ChangeHeightJobStatus_Agree(Convert.ToInt32(q("id")));
                }
                else
                {
                    BrivaNor.BLL.Company.Posts.ChangeHeightJobStatus_Clear(Convert.ToInt32(q("id")));
                }
                JsWindows("修改成功", Session["url"].ToString());
            }
            #endregion
            else
            {
                #region 职位管理
                String cookie_address = null;
                String type = null;
                cookie_address = Request.Cookies["pruviewCookie"]["value"];//权限地区

                if (CA.Exists_Purview(session, "13"))
                {
                    NoPurview();
                }
                else
                {
                    int quantity = 30;
                    int Page = Convert.ToInt32(Request.QueryString["Page"]);

                    switch (q("type"))
                    {
                        case "1":
                            type = "urgent=" + 1 + " ";
                            break;
                        case "2":
                            type = "urgent=" + 2 + " and a.overtime>getdate()";
                            break;
                        case "3":
                            type = "hot=" + 2 + " ";
                            break;
                        case "4":
                            type = "height=" + 2 + " ";
                            break;
                        case "5":
                            type = "height=" + 1 + " ";
                            break;
                        case "6":
                            type = "hot=" + 1 + " ";
                            break;
                        default:
                            type = "zpzwid <> ''";
                            break;
                    }

                    if (cookie_address != "-1")
                    {
                        type = type + " and zpfromID in (" + SqlIdList(cookie_address) + ")";
                    }

                    switch (q("day"))
                    {
                        case "1":
                            type += " and datediff(day,a.uptime,getdate()) <= 1";
                            break;
                        case "3":
                            type += " and datediff(day,a.uptime,getdate()) <= 3";
                            break;
                        case "7":
                            type += " and datediff(day,a.uptime,getdate()) <= 7";
                            break;
                        case "30":
                            type += " and datediff(day,a.uptime,getdate()) <= 30";
                            break;
                        case "183":
                            type += " and datediff(day,a.uptime,getdate()) <= 183";
                            break;
                        case "365":
                            type += " and datediff(day,a.uptime,getdate()) <= 365";
                            break;
                        case "366":
                            type += " and datediff(day,a.uptime,getdate()) > 365";
                            break;
                        default:
                            type = type ?? "";
                            break;
                    }

                    //猎头的职位不属于普通企业职位，因此获取值管理。
                    type += " and a.Hunter<1 ";
                    int RecordCount;
                    int PageCount;
                    RP1.DataSource = Paginator.MyExecutePage("c.qyname as CompanyName,a.qyname as CompanyPName,a.* ", "Invite_Info a left join Company_Basemeans c on c.pname=a.qyname"
                    , type, "a.id", "a.id desc", Page, quantity, out RecordCount, out PageCount).DefaultView;
                    RP1.DataBind();
                    paging.InnerHtml = Paginator.wzPagination(Page, PageCount, RecordCount);
                    Session["url"] = Request.Url.ToString();
                }
                #endregion
            }
        }
        public string urgentHtml()
        {
            UrgentJobStatus status = (UrgentJobStatus)Convert.ToInt32(Eval("urgent"));
            switch (status)
            {
                case UrgentJobStatus.Waiting_for_Approve:
                    return "？";
                case UrgentJobStatus.Agree_successful:
                    return "<span style='color:#04A320;'><strong>√</strong></span>";
                default:
                    return  "<span style='color:red;'><strong>×</strong></span>";
            }
        }
        public string hotHtml()
        {
            HotJobStatus status = (HotJobStatus)Convert.ToInt32(Eval("Hot"));
            switch (status)
            {
                case HotJobStatus.Waiting_for_Approve:
                    return "？";
                case HotJobStatus.Agree_successful:
                    return "<span style='color:#04A320;'><strong>√</strong></span>";
                default:
                    return "<span style='color:red;'><strong>×</strong></span>";
            }
        }
        public string HeightHtml()
        {
            HeightJobStatus status = (HeightJobStatus)Convert.ToInt32(Eval("Height"));
            switch (status)
            {
                case HeightJobStatus.Waiting_for_Approve:
                    return "？";
                case HeightJobStatus.Agree_successful:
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
            DDL4 = DropDownList4.SelectedItem.Text.Trim();
            RB3 = RadioButtonList3.SelectedItem.Text;
            DDL5 = DropDownList5.SelectedItem.Text;
            TB5 = TextBox5.Text;
            DDL7 = DropDownList7.SelectedItem.Text.Trim();
            TB6 = TextBox6.Text;
            TB7 = MyFormatstr(TextBox7.Text);
            TB8 = TextBox8.Text;
            TB9 = TextBox9.Text;
            TB10 = TextBox10.Text;
            TB11 = TextBox11.Text;

            string id = q("id");
            string MySql = "update [invite_info] set gztype='" + SqlText(RB1) + "',zprs='" + SqlText(TB1) + "',zpsex='" + SqlText(RB2) + "',zpminyear='" + SqlText(TB2) + "',zpmaxyear='"
                + SqlText(TB3) + "',zpzy='" + SqlText(TB4) + "',zpxl='" + SqlText(DDL2) + "',gzyear='" + SqlText(DDL3) + "',langid='" + SqlText(DDL4ID) + "',lang='" + SqlText(DDL4)
                + "',langlevel='" + SqlText(RB3) + "',zpzz='" + SqlText(DDL5) + "',zphk='" + SqlText(TB5) + "',zpmoney='" + SqlText(DDL7) + "',zpday='" + SqlText(TB6)
                + "',zpother='" + TB7 + "',zpman='" + SqlText(TB8) + "',zpmobile='" + SqlText(TB9) + "',zpemail='" + SqlText(TB10) + "',qylxfs='" + SqlText(TB11)
                + "' where id=" + SqlIdList(id);
            MysqlExecute(MySql);

            JsWindows("修改成功！", Session["url"].ToString());
        }

        //搜索
        protected void searchButton_Click(object sender, EventArgs e)
        {
            Response.Redirect("PostsSearch.aspx?search=" + searchText.Text ?? "");
        }

        protected void ungent_Yes_Click(object sender, EventArgs e)
        {
            string MySql = "update [invite_info] set urgent=" + 2 + ", uptime=getdate() where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(MySql);
            JsWindows("修改成功！", Session["url"].ToString());
        }

        protected void ungent_No_Click(object sender, EventArgs e)
        {
            string MySql = "update [invite_info] set urgent=" + 0 + " where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(MySql);
            JsWindows("修改成功！", Session["url"].ToString());
        }

        protected void del_button_Click(object sender, EventArgs e)
        {
            string MySql = "delete from invite_info where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(MySql);
            JsWindows("删除成功！", "Admin_Company_info.aspx");
        }

        protected void height_Yes_Click(object sender, EventArgs e)
        {
            string MySql = "update [invite_info] set Height=" + 2 + " where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(MySql);
            JsWindows("修改成功！", Session["url"].ToString());
        }

        protected void height_No_Click(object sender, EventArgs e)
        {
            string MySql = "update [invite_info] set Height=" + 0 + " where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(MySql);
            JsWindows("修改成功！", Session["url"].ToString());
        }
        protected void hot_Yes_Click(object sender, EventArgs e)
        {
            string MySql = "update [invite_info] set hot=" + 2 + " where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(MySql);
            JsWindows("修改成功！", Session["url"].ToString());
        }

        protected void hot_No_Click(object sender, EventArgs e)
        {
            string MySql = "update [invite_info] set hot=" + 0 + " where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(MySql);
            JsWindows("修改成功！", Session["url"].ToString());
        }

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static string SqlIdList(string value)
        {
            if (value == null)
                return null;
            return new string(value.Where(ch => (ch >= '0' && ch <= '9') || ch == ',').ToArray());
        }
    }
}
