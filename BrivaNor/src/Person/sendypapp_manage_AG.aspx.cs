/*
 * Shows the signed-in person's Person_YPmanage rows whose CompanyMsg contains 被看中, 30 per page,
 * with isPast and PersonMsg formatting each row's status. The Del action deletes one of the
 * person's rows, and Button1_Click writes a refusal message into each checked row. Both limit
 * their SQL to rows whose PersonSessName is the User cookie name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassLibrary1;

namespace BrivaNor.Person
{
    public partial class sendypapp_manage_AG : ClassLibrary1.Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MyUserLogin();
            string myname = Request.Cookies["User"]["name"];
            if (!IsPostBack)
            {
                int PageSize = 30;//设置每页的容量
                int PageCount = 0;  //存放分页的页数
                int TotalCount = 0;  //存放记录总数

                // Falls to 0 when the Page parameter is absent.
                int page = System.Convert.ToInt32(Request.QueryString["Page"]);//当前页数
                RP1.DataSource = Paginator.MyExecutePage("*", "Person_YPmanage", "PersonSessName='" + SqlText(myname) + "' and CompanyMsg like '%被看中%'", "id", "id desc", page, PageSize, out TotalCount, out PageCount);
                RP1.DataBind();
                paging.InnerHtml = Paginator.Pagination(page, PageCount, TotalCount);
                // Handled only on first load, after the list is bound; the redirect then goes to
                // sendypapp_manage.aspx whether or not a row was deleted.
                if (q("Action") == "Del")
                {
                    string id = q("id");
                    int delId;
                    // A non-numeric id skips the delete, since the id goes into the SQL without
                    // quotes.
                    if (int.TryParse(id, out delId))
                    {
                        MysqlExecute("delete from [Person_YPmanage] where id=" + delId + " and PersonSessName='" + SqlText(myname) + "'");
                    }
                    Response.Redirect("sendypapp_manage.aspx");
                }
            }
        }

        public string isPast()
        {
            // Only "1" counts as read; an empty or any other value shows as unread.
            string isPast = this.Eval("isPast").ToString();
            if (isPast == "1")
            {
                isPast = "<font color='blue'>对方已查阅</font>";
            }
            else
                isPast = "<font color='666666'>对方未查阅</font>";
            return isPast;
        }

        public string PersonMsg()
        {
            string PersonMsg = this.Eval("CompanyMsg").ToString();
            // The word anywhere in the company message counts as a refusal.
            if (PersonMsg.Contains("拒绝"))
            {
                PersonMsg = "<font color='red'>已被对方拒绝</font>";
            }
            else
                PersonMsg = "未被对方拒绝";
            return PersonMsg;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string ypid = Request["Checkbox"];
            // The ids go straight into the in list, so only a comma-separated list of integers is
            // accepted; with no box checked the value is null.
            if (ypid == null || !IsIdList(ypid))
            {
                JsWindows("请选择需要拒绝的职位");
                return;
            }
            // The stored message is the fixed prefix followed by the user's text, passed through
            // MyFormatstr.
            string xSql = "您被拒绝了：" + Request["jujueText"];
            string sql = "update Person_YPmanage set PersonMsg='" + MyFormatstr(xSql) + "' where id in (" + ypid + ") and PersonSessName='" + SqlText(Request.Cookies["User"]["name"]) + "'";
            MysqlExecute(sql);
            JsWindows("发送拒绝通知完成");
        }

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Each comma part must parse as an integer after trimming, so an empty string or "3,,5"
        /// fails; null is handled by the caller.
        /// </summary>
        private static bool IsIdList(string value)
        {
            foreach (string part in value.Split(','))
            {
                int id;
                if (!int.TryParse(part.Trim(), out id))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
