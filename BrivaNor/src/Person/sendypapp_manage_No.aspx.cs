/*
 * Lists the logged-in person's Person_YPmanage rows whose CompanyMsg contains 被拒绝, thirty per
 * page, and lets the user delete one row or send a notice to several. Page_Load binds the repeater
 * through Paginator and handles an Action=Del query on first load. The two button handlers write a
 * composed message into PersonMsg for the checked ids. Every delete and update is limited to rows
 * whose PersonSessName equals the cookie name. isPast and PersonMsg turn bound columns into
 * display text for the repeater.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using ClassLibrary1;
namespace BrivaNor.Person
{
    public partial class sendypapp_manage_No : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MyUserLogin();
            string sessname = Request.Cookies["User"]["name"];
            if (!IsPostBack)
            {
                int pagesize = 30; //每页30条，
                int currency_count;
                int count;
                // A missing Page parameter converts to 0, while non-numeric text throws
                // FormatException.
                int CurrPage = Convert.ToInt32(Request.QueryString["Page"]);
                // The filter keeps this user's rows with 被拒绝 in CompanyMsg, ordered by id
                // descending. The two out values are then handed to Paginator.Pagination to build
                // the pager markup.
                RP1.DataSource = Paginator.MyExecutePage("*"
                                                       , "Person_YPmanage"
                                                       , "PersonSessName='" + SqlText(sessname) + "' and CompanyMsg like '%被拒绝%'"
                                                       , "id"
                                                       , "id desc"
                                                       , CurrPage
                        , pagesize, out count, out currency_count);
                RP1.DataBind();
                paging.InnerHtml = Paginator.Pagination(CurrPage, currency_count, count);

                // The delete runs after binding and only on a non-postback request. The redirect
                // goes to sendypapp_manage.aspx rather than back to this page, and it happens even
                // when id is not a number.
                if (q("Action") == "Del") //用户删除
                {
                    int statid;
                    if (int.TryParse(q("id"), out statid))
                    {
                        MysqlExecute("delete from [Person_YPmanage] where id=" + statid + " and PersonSessName='" + SqlText(sessname) + "'");
                    }
                    Response.Redirect("sendypapp_manage.aspx");
                }
            }
        }

        /// <summary>
        /// 是否已查看
        /// </summary>
        /// <returns>"<font color='blue'>已查阅</font>"或"<font color='666666'>未查阅</font>"</returns>
        public string isPast()
        {
            // Only the exact text 1 counts as read. Any other value, including the empty text of
            // DBNull, shows as unread.
            string s = this.Eval("isPast").ToString();
            if (s == "1") s = "<font color='blue'>已查阅</font>";
            else s = "<font color='666666'>未查阅</font>";
            return s;
        }

        public string PersonMsg()
        {
            string s = this.Eval("CompanyMsg").ToString();
            // Matches 拒绝 anywhere in CompanyMsg. The list filter already requires 被拒绝, so every
            // bound row takes the red branch.
            if (s.Contains("拒绝")) s = "<font color='red'>已被对方拒绝</font>";
            else s = "未被对方拒绝";
            return s;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string Checkbox = Request["Checkbox"];
            // Checkbox arrives as the comma-joined values of the checked boxes. It is placed into
            // the IN list as is, and only after IsIdList has confirmed that every part is an
            // integer.
            if (Checkbox == null || !IsIdList(Checkbox))
            {
                JsWindows("请选择需要发送的职位");
                return;
            }
            string cpsqlman;
            // The text from jujueText is appended to a fixed prefix, and the whole message goes
            // through MyFormatstr before it is stored in PersonMsg.
            cpsqlman = "您被拒绝了："+ Request["jujueText"];
            MysqlExecute("update Person_YPmanage set PersonMsg='" + MyFormatstr(cpsqlman) + "' where id in (" + Checkbox + ") and PersonSessName='" + SqlText(Request.Cookies["User"]["name"]) + "'");
            JsWindows("发送拒绝通知完成");
            
        }
        
        protected void Button1_Click1(object sender, EventArgs e)
        {
            
            string Checkbox = Request["Checkbox"];
            if (Checkbox == null || !IsIdList(Checkbox))
            {
                JsWindows("请选择需要发送的职位");
                return;
            }
            // Joins times, times2, from and textfield in that order. A missing field adds nothing,
            // because concatenating a null string contributes no text.
            string cpsqlman = "您被看中了：" + Request["times"] + Request["times2"] + "，在 " + Request["from"] + "需要注意：" + Request["textfield"];
            MysqlExecute("update Person_YPmanage set PersonMsg='" + MyFormatstr(cpsqlman) + "' where id in (" + Checkbox + ") and PersonSessName='" + SqlText(Request.Cookies["User"]["name"]) + "'");
            JsWindows("发送面试通知完成，等待求职者回复");
            
        }

        /// <summary>
        /// Accepts spaces around items but rejects any empty item, since TryParse fails on blank
        /// text. For example, '3, 7' passes while '3;7', '' and '1,,2' fail.
        /// </summary>
        private static bool IsIdList(string ids)
        {
            foreach (string part in ids.Split(','))
            {
                int value;
                if (!int.TryParse(part.Trim(), out value)) return false;
            }
            return true;
        }

        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
    }
}
