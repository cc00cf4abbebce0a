/*
 * Backs an admin page that lists promote rows joined to their Person_Login account, 20 per page.
 * Only rows whose tixianMsg is set are listed, optionally narrowed to status 0 or 1 by the Action
 * query value. Page_Load checks the admin against the personPromote purview code, loads
 * promote.txt into logTxt and then builds the list. Helpers called during binding add a per-row
 * profile summary and a value from promote. Button2_Click changes the password of the account
 * whose id is in the query string.
 */
using System;
using System.Collections.Generic;
using ClassLibrary1;
using BrivaNor.Code;

namespace BrivaNor.Admin.Person
{
    public partial class tixianPromote : ActionPage
    {
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        private string session;
        private string Pruview;
        public List<strClass.dhClass> dh = new List<strClass.dhClass>();
        string s_check;

        public string promoteNum;
        public string logTxt;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            Pruview = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
            // A true result ends the request through NoPurview before the file read and the list.
            if (CA.Exists_Purview(session, "personPromote"))
            {
                NoPurview();
                return;
            }
            s_check = Request["checkbox"];
            // Read on every request, postbacks included, from a path resolved against the
            // application root.
            logTxt = Maticsoft.Common.TextFile.ReadAll(Server.MapPath("~/admin/person/promote.txt"));
            BindCtrls();
        }
        private void BindCtrls()
        {
            dh.Add(new strClass.dhClass("", "所有"));
            dh.Add(new strClass.dhClass("0", "申请提现"));
            dh.Add(new strClass.dhClass("1", "已提现"));            

            //列表
            int PageSize = 20;
            int currentPage = Convert.ToInt32(Request.QueryString["Page"]);
            int totalItems;
            int totalPages;
            // Starts as null, and a leftover null adds nothing when concatenated. Action=1 gives
            // "tixianMsg is not null  and p.status='1' ", while any other Action lists every row
            // whose tixianMsg is set.
            string condition = null;
            if (q("Action") == "0")
            {
                condition += "  and p.status='" + (0).ToString() + "' ";
            }

            if (q("Action") == "1")
            {
                condition += "  and p.status='" + (1).ToString() + "' ";
            }

            // Binds the DataTable itself, ordered newest id first.
            System.Data.DataTable myDataView = Paginator.MyExecutePage("p.*, pl.username as username", "promote p join Person_Login pl on (p.pid=pl.id)", "tixianMsg is not null "+ condition, "p.id", "p.id desc", currentPage, PageSize, out totalItems, out totalPages);

            RP1.DataSource = myDataView;
            RP1.DataBind();

            paging.InnerHtml = Paginator.wzPagination(currentPage, totalPages, totalItems);
            Session["url"] = Request.Url.ToString();
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            string password = TextBox2.Text.Trim();
            //判断是否有修改权限
            if (CA.Exists_Purview(session, "10"))
            {
                NoPurview();
                return;
            }
            BrivaNor.BLL.Person.Account.ChangePassword(Convert.ToInt32(q("id")), password);
            JsWindows("修改成功", Session["url"].ToString());
        }

        //获取数据绑定
        public string showsj()
        {
            // Runs once per bound row and issues its own query each time; the username is matched
            // against pname with single quotes doubled.
            string bindusername = Eval("username").ToString();
            string show = null;
            string sql = "select * from Person_Basemeans where pname='" + bindusername.Replace("'", "''") + "'";
            System.Data.DataTable dt = MyDataSet(sql, "showsj").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Database values are HTML-encoded, and pname is also URL-encoded for the link.
                // Age is the difference of the year numbers only, and a null Birthday drops the
                // age part.
                show = "<a href='/PersonHome/Resume.aspx?pname=" + Server.HtmlEncode(Server.UrlEncode(dt.Rows[0]["pname"].ToString())) + "' target='_blank'>资料：" + Server.HtmlEncode(dt.Rows[0]["realname"].ToString()) + "," + Server.HtmlEncode(dt.Rows[0]["sex"].ToString()) + ", " + (dt.Rows[0]["Birthday"] is DBNull ? "" : (DateTime.Now.Year - Convert.ToDateTime(dt.Rows[0]["Birthday"]).Year) + "岁,") + "现居:" + Server.HtmlEncode(dt.Rows[0]["xianjudi"].ToString()) + "</a>";
            }
            else
            {
                show = "<span style='color:blue'>※该会员未填写任何资料※</span>";
            }
            return show;
        }

        public int intergral()
        {
            // int.Parse throws if pid is empty or not numeric; the same uid goes to both the
            // promote constructor and integral.
            int uid = int.Parse(Eval("pid").ToString());
            BrivaNor.Code.promote msg=new Code.promote(uid);
            return msg.integral(uid);
        }
    }
}
