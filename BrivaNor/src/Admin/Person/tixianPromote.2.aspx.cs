/*
 * Lists promoter withdrawal requests for administrators. Page_Load checks login and permission,
 * reads promote.txt into logTxt, and then BindCtrls pages through promote rows joined to
 * Person_Login for the username, optionally narrowed to one status. While the repeater binds,
 * showsj and intergral run for each row through Eval to add a profile summary and a points total.
 * Button2_Click sets a member's password and sends the browser back to the list URL saved in
 * session.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using BrivaNor.Code;
using Maticsoft.Common;

/// <summary>
///提现
/// </summary>
namespace BrivaNor.Admin.Person
{
    public class tixianPromote : Class1
    {
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        private string session;
        private string Pruview;
        private string s_check;
        public string promoteNum;
        public string logTxt;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Panel Manage;
        protected System.Web.UI.WebControls.Repeater RP1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected System.Web.UI.WebControls.Panel EditPwd;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.Button Button2;
        /// <summary>
        /// 提现状态
        /// </summary>
        public List<ClassLibrary1.strClass.dhClass> dh = new List<ClassLibrary1.strClass.dhClass>();
        #region 显示
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            Pruview = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);       //判断是否有权限
            // When Exists_Purview returns true for "personPromote", the page stops here, before
            // any data is read or bound.
            if (CA.Exists_Purview(session, "personPromote"))
            {
                NoPurview();
                return;
            }
            /*****是否有权限end****/

            s_check = Request["checkbox"];
            logTxt = TextFile.ReadAll(Server.MapPath("~/admin/person/promote.txt"));
            BindCtrls();
        }

        private void BindCtrls()
        {
            // Fills the status choices offered by the page: an empty code for all rows, then the
            // apply and success codes as their integer strings, "0" and "1".
            dh.Add(new ClassLibrary1.strClass.dhClass("", "所有"));
            dh.Add(new ClassLibrary1.strClass.dhClass(((int)BrivaNor.Code.promote.Enum_status.apply).ToString(), "申请提现"));
            dh.Add(new ClassLibrary1.strClass.dhClass(((int)BrivaNor.Code.promote.Enum_status.success).ToString(), "已提现"));
            int pagesize = 20;
            // A missing Page value converts to 0, because Convert.ToInt32 maps a null string to 0.
            int page = Convert.ToInt32(Request.QueryString["Page"]);

            int pagecout, totalcount;
            // Starts as null so that, when Action matches neither status, the concatenation below
            // adds nothing and the filter is just "tixianMsg is not null".
            string strWhere = null;
            if (q("Action") == ((int)BrivaNor.Code.promote.Enum_status.apply).ToString())
            {
                strWhere = strWhere + "  and p.status='" + (int)BrivaNor.Code.promote.Enum_status.apply + "' ";
            }
            if (q("Action") == ((int)BrivaNor.Code.promote.Enum_status.success).ToString())
            {
                strWhere = strWhere + "  and p.status='" + (int)BrivaNor.Code.promote.Enum_status.success + "' ";
            }
            // Only promote rows with a withdrawal message are listed, newest id first, 20 per
            // page. For example, Action=1 gives the filter tixianMsg is not null and p.status='1'.
            // The out counts feed the pager below.
            RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("p.*, pl.username as username", "promote p join Person_Login pl on (p.pid=pl.id)", "tixianMsg is not null " + strWhere, "p.id", "p.id desc", page, pagesize, out totalcount, out pagecout);
            RP1.DataBind();
            paging.InnerHtml = ClassLibrary1.Paginator.wzPagination(page, pagecout, totalcount);
            Session["url"] = Request.Url.ToString();
        }
        #endregion
        #region 修改密码
        protected void Button2_Click(object sender, EventArgs e)
        {
            string passwordNew = TextBox2.Text.Trim();
            if (CA.Exists_Purview(session, "10"))
            {
                NoPurview();
                return;
            }
            // The target account comes from the id parameter. Page_Load runs before this handler
            // on a postback, so if its permission check passed, BindCtrls has already stored the
            // Session["url"] used next.
            BrivaNor.BLL.Person.Account.ChangePassword(Convert.ToInt32(q("id")), passwordNew);
            JsWindows("修改成功", Session["url"].ToString());
        }
        #endregion

        public string showsj()
        {
            // Must run inside repeater data binding, where Eval reads the current row's username.
            string pname = Eval("username").ToString();
            string sj = null;
            // Single quotes are doubled so that a username containing one stays inside the SQL
            // string literal.
            string sqstr = "select * from Person_Basemeans where pname='" + pname.Replace("'", "''") + "'";
            DataTable pb = MyDataSet(sqstr, "showsj").Tables[0];
            if (pb.Rows.Count > 0)
            {
                // Only the first matching profile row is shown. The age is the current year minus
                // the birth year, ignoring month and day, and is left out when Birthday is NULL.
                // Text fields are HTML-encoded, and the link's pname is URL-encoded first.
                sj = "<a href='/PersonHome/Resume.aspx?pname=" + HttpUtility.HtmlEncode(HttpUtility.UrlEncode(pb.Rows[0]["pname"].ToString())) + "' target='_blank'>资料：" + HttpUtility.HtmlEncode(pb.Rows[0]["realname"].ToString()) + "," + HttpUtility.HtmlEncode(pb.Rows[0]["sex"].ToString()) + ", " + ((pb.Rows[0]["Birthday"] is System.DBNull) ? "" : (System.DateTime.Now.Year - Convert.ToDateTime(pb.Rows[0]["Birthday"]).Year).ToString() + "岁,") + "现居:" + HttpUtility.HtmlEncode(pb.Rows[0]["xianjudi"].ToString()) + "</a>";
            }
            else
            {
                sj = "<span style='color:blue'>※该会员未填写任何资料※</span>";
            }
            return sj;
        }
        public int intergral()
        {
            int pid = int.Parse(Eval("pid").ToString());
            // The constructor loads the promoter's newest promote row, while integral runs its own
            // query for the same pid to total the points.
            BrivaNor.Code.promote promoteCode = new Code.promote(pid);
            int integral = promoteCode.integral(pid);
            return integral;
        }
    }
}
