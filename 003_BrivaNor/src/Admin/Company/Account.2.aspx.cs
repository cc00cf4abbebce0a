using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using ClassLibrary1;
using ClassLibrary1.strClass;
using BrivaNor.BLL;
using BrivaNor.Code;
namespace BrivaNor.Admin.Company
{
    public class Account : Class1
    {
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();

        string session;
        string s_check;
        string c_sql;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Panel Manage;
        protected TextBox searchText;
        protected Repeater RP1;
        protected Button del_Button;
        protected HtmlGenericControl paging;
        protected Panel EditPwd;
        protected Label Label1;
        protected Label Label2;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected CompareValidator CompareValidator1;
        protected Button Button2;

        public List<dhClass> dh = new List<dhClass>();
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断管理员有没有登陆
            AdminLogin();

            dh.Add(new dhClass("", "所有"));
            dh.Add(new dhClass("1", "一天内"));
            dh.Add(new dhClass("3", "三天内"));
            dh.Add(new dhClass("7", "一周内"));
            dh.Add(new dhClass("30", "一月内"));
            dh.Add(new dhClass("183", "半年内"));
            dh.Add(new dhClass("365", "一年内"));
            dh.Add(new dhClass("366", "一年外"));

            session = Request.Cookies["AdminUser"].Values["name"];
            s_check = Request["checkbox"];

            #region Edit_Password
            if (CA.Exists_Purview(session, "13"))
            {
                NoPurview();
            }
            else
            {
                //修改企业密码
                if (q("Action") == "Edit")
                {
                    if (CA.Exists_Purview(session, "14"))
                    {
                        NoPurview();
                    }
                    else
                    {
                        Manage.Visible = false;
                        EditPwd.Visible = true;
                        DataRow dr = MyDataSet("select * from Company_Login where id='" + SqlText(q("id")) + "'", "editLogin").Tables[0].Rows[0];
                        Label1.Text = dr["id"].ToString();
                        Label2.Text = dr["qyname"].ToString();
                    }
                }
                else
                {
                    if (q("Action") == "Del")
                    {
                        if (CA.Exists_Purview(session, "15"))
                        {
                            NoPurview();
                            return;
                        }
                        BrivaNor.BLL.Company.Account.Delete(Convert.ToInt32(q("id")));
                        JsWindows("删除成功", Session["url"].ToString());
                    }

                    #endregion

                    #region manges
                    String cookie_address;

                    cookie_address = Request.Cookies["pruviewCookie"]["value"];
                    if (cookie_address != "-1")
                    {
                        c_sql = " and qyfromid in (" + SqlIdList(cookie_address) + ")";
                    }
                    int quantity = 20;
                    int Page = Convert.ToInt32(Request.QueryString["Page"]);

                    if (Request.Cookies["key"] != null && !IsPostBack)
                    {
                        searchText.Text = Server.UrlDecode(Request.Cookies["key"]["keyText"]);
                    }
                    if (Request.Cookies["key"] == null || Request.Cookies["key"]["keyText"] != searchText.Text)
                    {
                        HttpCookie cookie = new HttpCookie("key");
                        cookie["keyText"] = searchText.Text;
                        searchText.Text = cookie["keyText"];
                        cookie.Expires = DateTime.Now.AddHours(1);
                        Response.Cookies.Add(cookie);
                    }

                    switch (q("day"))
                    {
                        case "1":
                            c_sql += " and datediff(day,up_time,getdate()) <= 1";
                            break;
                        case "3":
                            c_sql += " and datediff(day,up_time,getdate()) <= 3";
                            break;
                        case "7":
                            c_sql += " and datediff(day,up_time,getdate()) <= 7";
                            break;
                        case "30":
                            c_sql += " and datediff(day,up_time,getdate()) <= 30";
                            break;
                        case "183":
                            c_sql += " and datediff(day,up_time,getdate()) <= 183";
                            break;
                        case "365":
                            c_sql += " and datediff(day,up_time,getdate()) <= 365";
                            break;
                        case "366":
                            c_sql += " and datediff(day,up_time,getdate()) > 365";
                            break;
                        default:
                            c_sql = c_sql ?? "";
                            break;
                    }

                    int RecordCount;
                    int PageCount;
                    RP1.DataSource = Paginator.MyExecutePage("t1.*, t2.up_time, t2.qyemail",
                        "Company_Login t1 left join Company_Basemeans t2 on (t1.qyname = t2.pname)"
                    , "t1.qyname like '%" + SqlText(searchText.Text) + "%'" + c_sql, "t1.id", "t1.id desc", Page, quantity,
                    out RecordCount, out PageCount);
                    RP1.DataBind();
                    paging.InnerHtml = Paginator.wzPagination(Page, PageCount, RecordCount);
                    Session["url"] = Request.Url.ToString();
                }
                #endregion
            }
        }

        public string showsj()
        {
            string qyname = Eval("qyname").ToString();
            string strw = null;
            string MySql = "select pname, qyname from Company_Basemeans where pname='" + SqlText(qyname) + "'";
            DataTable dr = MyDataSet(MySql, "showsj").Tables[0];
            if (dr.Rows.Count > 0)
            {
                strw = "<a href='/companyhome/company.aspx?pn=" + dr.Rows[0]["pname"] + "' target='_blank'>" + dr.Rows[0]["qyname"] + "</a>";
            }
            else
            {
                strw = "<span style='color:blue'>※该企业未填写任何资料※</span>";
            }
            return strw;
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            string pw = TextBox2.Text.Trim();
            if (CA.Exists_Purview(session, "14"))
            {
                NoPurview();
            }
            else
            {
                BrivaNor.BLL.Company.Account.ChangePassword(Convert.ToInt32(q("id")), pw);
                JsWindows("修改成功", Session["url"].ToString());
            }
        }

        protected void del_Button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "15"))
            {
                NoPurview();
            }
            else
            {
                try
                {
                    string[] strArray = s_check.Split(',');
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        BrivaNor.BLL.Company.Account.Delete(Convert.ToInt32(strArray[i]));
                    }
                }
                catch
                {
                    JsWindows("删除成功", Session["url"].ToString());
                }
                finally
                {
                    JsWindows("删除成功", Session["url"].ToString());
                }
            }
        }

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static string SqlIdList(string value)
        {
            if (value == null)
                return null;
            return new string(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(value, ch => (ch >= '0' && ch <= '9') || ch == ',')));
        }
    }
}
