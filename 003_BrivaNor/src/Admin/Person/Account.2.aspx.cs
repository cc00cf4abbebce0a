using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Code;
using SQLDAL = BrivaNor.DAL;
using ClassLibrary1;
using ClassLibrary1.strClass;

namespace BrivaNor.Admin.Person
{
    public partial class Account : Class1
    {

        private Code.Admin CA = new Code.Admin();

        private string session;
        private string Pruview;
        private string s_check;



        public List<dhClass> dh = new List<dhClass>();
        public List<dhClass> dh2 = new List<dhClass>();

        protected void Page_Load(object sender, EventArgs e)
        {


            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            Pruview = Request.Cookies["pruviewCookie"]["value"];
            if (CA.Exists_Purview(session, "09"))
                NoPurview();

            else
            {
                s_check = Request["checkbox"];
                if (q("Action") == "Edit")//修改
                {
                    if (CA.Exists_Purview(session, "10"))
                        NoPurview();
                    else
                    {
                        Manage.Visible = false;
                        EditPwd.Visible = true;
                        int editId;
                        int.TryParse(q("id"), out editId);
                        DataRow dr = MyDataSet("select * from Person_Login where id='" + editId + "'", "editLogin").Tables[0].Rows[0];
                        Label1.Text = dr["id"].ToString();
                        Label2.Text = dr["username"].ToString();
                    }
                }
                else
                {
                    if (q("Action") == "Del")//删除
                    {
                        if (CA.Exists_Purview(session, "11"))
                        {
                            NoPurview();
                            return;
                        }
                        Int32 pageId = Convert.ToInt32(q("id"));
                        BrivaNor.BLL.Person.Account.Delete(pageId);//删除会员
                        JsWindows("删除成功");

                    }
                    BindCtrls();
                }

            }
        }

        private void BindCtrls()
        {
            dh.Add(new dhClass("", "所有注册信息用户"));
            dh.Add(new dhClass("n", "未填写信息用户"));
            dh.Add(new dhClass("y", "已填写信息用户"));


            dh2.Add(new dhClass("", "所有"));
            dh2.Add(new dhClass("1", "一天内"));
            dh2.Add(new dhClass("3", "三天内"));
            dh2.Add(new dhClass("7", "一周内"));
            dh2.Add(new dhClass("30", "一月内"));
            dh2.Add(new dhClass("183", "半年内"));
            dh2.Add(new dhClass("365", "一年内"));
            dh2.Add(new dhClass("366", "一年外"));

            Int32 pageSize = 20, pageLine = Convert.ToInt32(Request.QueryString["Page"]), rowCount, PageCount;
            if (Request.Cookies["key"] != null && IsPostBack == false)
            {
                searchText.Text = Request.Cookies["key"]["keyText"];
            }
            if (Request.Cookies["key"] == null || Request.Cookies["key"]["keyText"] != searchText.Text)
            {
                HttpCookie cookieKeys = new HttpCookie("key");
                cookieKeys["keyText"] = searchText.Text;
                searchText.Text = cookieKeys["keyText"];
                cookieKeys.Expires = DateTime.Now.AddMinutes(10);
                Response.Cookies.Add(cookieKeys);
            }

            string selectCondi = null;

            if (Pruview != "-1")
            {
                selectCondi = " and HostClass in (" + CityIdList(Pruview) + ")";
            }
            if (q("Action") == "n")
            {
                selectCondi += " and t2.realname = ''";
            }
            if (q("Action") == "y")
            {
                selectCondi += " and t2.realname <> ''";
            }
            switch (q("day"))
            {

                case "1":
                    selectCondi += " and datediff(day,LoginTime,getdate()) <= 1";
                    break;
                case "3":
                    selectCondi += " and datediff(day,LoginTime,getdate()) <= 3";
                    break;
                case "7":
                    selectCondi += " and datediff(day,LoginTime,getdate()) <= 7";
                    break;
                case "30":
                    selectCondi += " and datediff(day,LoginTime,getdate()) <= 30";
                    break;
                case "183":
                    selectCondi += " and datediff(day,LoginTime,getdate()) <= 183";
                    break;
                case "365":
                    selectCondi += " and datediff(day,LoginTime,getdate()) <= 365";
                    break;
                case "366":
                    selectCondi += " and datediff(day,LoginTime,getdate()) > 365";
                    break;
                default:
                    selectCondi = selectCondi ?? "";
                    break;
            }

            RP1.DataSource = Paginator.MyExecutePage("*"
    , "Person_Login t1 left join Person_Basemeans t2 on (t1.username=t2.pname)",
    "t1.username like '%" + searchText.Text.Replace("'", "''") + "%'" + selectCondi, "t1.id", "t1.id desc", pageLine
    , pageSize, out rowCount, out PageCount);
            RP1.DataBind();
            paging.InnerHtml = Paginator.wzPagination(pageLine, PageCount, rowCount);
            Session["url"] = Request.Url.ToString();
        }
        /// <summary>
        /// 只保留整数编号，以逗号连接
        /// </summary>
        private static string CityIdList(string ids)
        {
            if (ids == null)
                return ids;
            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int value;
                if (int.TryParse(part.Trim(), out value))
                    list.Add(value.ToString());
            }
            return string.Join(",", list.ToArray());
        }

        #region 修改密码
        protected void Button2_Click(object sender, EventArgs e)
        {

            String TextBox2Value = TextBox2.Text.Trim();

            if (CA.Exists_Purview(session, "10"))
                NoPurview();
            else
            {
                BrivaNor.BLL.Person.Account.ChangePassword(Convert.ToInt32(q("id")),TextBox2Value);
                JsWindows("修改成功", Session["url"].ToString());
            }

        }
        #endregion

        public string showsj()
        {
            string pname = Eval("username").ToString();
            string isspend = null;
            string sql = "select * from Person_Basemeans where pname='" + pname.Replace("'", "''") + "'";
            DataTable myTable = MyDataSet(sql, "showsj").Tables[0];
            if (myTable.Rows.Count > 0)
            {
                isspend = "<a href='/PersonHome/Resume.aspx?pname=" + myTable.Rows[0]["pname"].ToString() + "' target='_blank'>资料：" + myTable.Rows[0]["realname"].ToString() + "," + myTable.Rows[0]["sex"].ToString() + ", " + (myTable.Rows[0]["Birthday"] is System.DBNull ? "" : ((DateTime.Now.Year - Convert.ToDateTime(myTable.Rows[0]["Birthday"]).Year) + "岁,")) + "现居:" + myTable.Rows[0]["xianjudi"].ToString() + "</a>";
            }
            else
            {
                isspend = "<span style='color:blue'>※该会员未填写任何资料※</span>";
            }
            return isspend;
        }

        protected void del_button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "11"))
                NoPurview();
            else
            {

                try
                {
                    string[] number = s_check.Split(',');
                    foreach (string n in number)
                    {
                        try
                        {
                            Int32 pageId = Convert.ToInt32(n);

                            BrivaNor.BLL.Person.Account.Delete(pageId);


                        }
                        catch (Exception)
                        { }
                    }
                }
                catch { JsWindows("删除成功", Session["url"].ToString()); }
                finally { JsWindows("删除成功", Session["url"].ToString()); }
                BindCtrls();
            }

        }

    }
}
