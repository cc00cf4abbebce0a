/*
 * Lists the Person_YPmanage rows that companies sent to the logged-in person, 30 per page, and
 * handles two actions: deleting one row through Action=Del&id=, and attaching a rejection message
 * to the checked rows. The user name comes from the name entry of the User cookie, and each query
 * and update is limited to rows whose PersonSessName equals it. isPast and PersonMsg are called
 * per bound row to turn column values into display HTML.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ClassLibrary1;
namespace BrivaNor
{
    public partial class Person_sendypapp_manage : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MyUserLogin();
            // The User cookie has to exist with a name entry. Its value is URL-decoded before
            // being used in SQL.
            string sSession = Server.UrlDecode(Request.Cookies["User"]["name"]);
            //用户名
            if (!IsPostBack)
            {
                //发送日记
                int pagesize = 30, pagecount=0,recordcount=0;
                int pageindex = Convert.ToInt32(Request.QueryString["Page"]);
                // recordcount and pagecount come back from this call and feed the pager on the
                // next lines.
                RP1.DataSource = Paginator.MyExecutePage("*", "Person_YPmanage", "PersonSessName='" + SqlEscape(sSession) + "' and whosend='Company'", "id", "id desc", pageindex, pagesize,out recordcount,out pagecount);
                RP1.DataBind();
                paging.InnerHtml = Paginator.Pagination(pageindex, pagecount, recordcount);

                //删除
                if (q("Action") == "Del")
                {
                    int zzid;
                    // Only a numeric id is deleted, and only when the row belongs to this user.
                    // The list above was bound before the delete, so the redirect is what makes
                    // the removed row disappear.
                    if (int.TryParse(q("id"), out zzid))
                    {
                        MysqlExecute("delete from [Person_YPmanage] where id=" + zzid + " and PersonSessName='" + SqlEscape(sSession) + "'");
                    }
                    Response.Redirect("sendypapp_manage.aspx");
                }
            }
        }

        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Called per bound row: an isPast value of 1 gives the blue read label, and any other
        /// value gives the grey unread label.
        /// </summary>
        public string isPast()
        {
            string ispast = this.Eval("isPast").ToString();
            if (ispast == "1")
            {
                ispast = "<font color='blue'>已查阅</font>";
            }
            else
            {
                ispast = "<font color='666666'>未查阅</font>";
            }
            return ispast;
        }
        /// <summary>
        /// Reads CompanyMsg of the bound row. Any text containing 拒绝 gives the red refused label,
        /// and anything else gives the plain label.
        /// </summary>
        public string PersonMsg()
        {
            string ispast = this.Eval("CompanyMsg").ToString();
            if (ispast.Contains("拒绝"))
            {
                ispast = "<font color='red'>已被对方拒绝</font>";
            }
            else
            {
                ispast = "未被对方拒绝";
            }
            return ispast;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            //判断选取的简历
            string inputvalue = Request["Checkbox"];
            // Checkboxes that share the name Checkbox post their checked values joined by commas.
            // When none is checked, the field is absent and null.
            if(inputvalue==null ){
                JsWindows("请选择需要发送的职位");
                return;
            }
            string qXueyuan = "您被拒绝了：" + Request["jujueText"];

            string[] ids = inputvalue.Split(',');
            for (int i = 0; i < ids.Length; i++)
            {
                // Each id is parsed and turned back into text, so only integers reach the in list.
                // For example, 3, 7 becomes 3,7. A non-numeric entry throws FormatException before
                // any update runs.
                ids[i] = int.Parse(ids[i].Trim()).ToString();
            }
            // The message is the fixed prefix followed by jujueText, passed through MyFormatstr.
            // The row filter repeats the cookie-owner check used by the delete.
            MysqlExecute("update Person_YPmanage set PersonMsg='" + MyFormatstr(qXueyuan) + "' where id in (" + string.Join(",", ids) + ") and PersonSessName='" + SqlEscape(Server.UrlDecode(Request.Cookies["User"]["name"])) + "'");
            JsWindows("发送拒绝通知完成");
        }
    }
}
