/*
 * Shows a company the applications in Person_YPmanage whose CompanyMsg contains the refused text,
 * and lets it delete one or send interview notices in bulk. Page_Load binds the paged list on
 * first load. The repeater template can call isPast, Credit and phone for each row, and these read
 * the current item through Eval. Button1_Click writes one notice text into every checked row that
 * belongs to the company.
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

namespace BrivaNor.Company
{
    public class receiverypapp_manage_NoAG : Class1
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected Repeater RP1;
        protected HtmlGenericControl paging;
        protected ascx_PageFooter PageFooter;

        private string qy_User;

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();
            if (!IsPostBack)
            {
                // The name is URL-decoded here, and the same decoded name limits both the list and
                // the delete.
                qy_User = Server.UrlDecode(Request.Cookies["qyUser"]["name"]);
                int pageSize = 30, pageCount = 0, recordCount = 0;
                int page = Convert.ToInt32(Request.QueryString["Page"]);//读取传来的页数
                RP1.DataSource = Paginator.MyExecutePage("*", "Person_YPmanage", "CompanySessName='" + SqlText(qy_User) + "' and CompanyMsg like '%被拒绝%'", "id", "id desc", page, pageSize, out recordCount, out pageCount);
                RP1.DataBind();
                paging.InnerHtml = Paginator.Pagination(page, pageCount, recordCount);
                // The delete is checked after binding and ends in a redirect, so the bound list is
                // not shown for that request. The company-name condition keeps the delete to this
                // company's own rows.
                if (q("Action") == "Del")
                {
                    string q_id = q("id");
                    MysqlExecute("delete from [Person_YPmanage] where id='" + SqlText(q_id) + "' and CompanySessName='" + SqlText(qy_User) + "'");
                    Response.Redirect("sendypapp_manage.aspx");
                }
            }
        }

        public string isPast()
        {
            // Only the string 1 reads as viewed; any other value, including an empty one, reads as
            // not viewed.
            string s = Eval("isPast").ToString();
            if (s == "1")
            {
                s = "<font color='blue'>已被查阅</font>";
            }
            else
            {
                s = "<font color='666666'>未被查阅</font>";
            }
            return s;
        }
        public string Credit()
        {
            string s = Eval("PersonMsg").ToString();
            // Any PersonMsg containing the refusal word counts as refused. A database null becomes
            // an empty string and so counts as not refused.
            if (s.Contains("拒绝"))
            {
                s = "<font color='red'>已被对方拒绝</font>";
            }
            else
            {
                s = "未被对方拒绝";
            }
            return s;
        }
        public string phone()
        {
            string phone = "[未填写手机]";
            // Looks the applicant up by real name and uses the first match; with no match, the
            // placeholder text is returned.
            using (SqlDataReader dr = MyDataReader("select mobile from Person_Basemeans where realname='" + SqlText(Convert.ToString(Eval("PersonName"))) + "'"))
            {
                if (dr.Read())
                {
                    // Dashes are stripped from the number, and the name and job title are
                    // URL-encoded so they survive as query values.
                    phone = "<a href='sendSMS.aspx?phone=" + dr[0].ToString().Replace("-", "") + "&n=" + Server.UrlEncode(Eval("PersonName").ToString()) + "&zw=" + Server.UrlEncode(Eval("JobPost").ToString()) + "'>[发短信通知]</a>";
                }
            }
            return phone;
        }


        protected void Button1_Click(object sender, EventArgs e)//一键发起面试通知
        {
            string id = Request["Checkbox"];
            if (!string.IsNullOrEmpty(id))
            {
                string[] ids = id.Split(',');
                for (int i = 0; i < ids.Length; i++)
                {
                    int n;
                    // Each checked id is reduced to an integer, and anything that cannot be parsed
                    // becomes 0. For example, "5, x,7" becomes "5,0,7".
                    ids[i] = int.TryParse(ids[i].Trim(), out n) ? n.ToString() : "0";
                }
                id = string.Join(",", ids);
                string time = Request["times"] + Request["times2"];
                string address = Request["from"];
                string linkman = Request["textfield"];
                string str = "您被看中了：" + time + "，在 " + address + "需要注意：" + linkman;
                MysqlExecute("update Person_YPmanage set CompanyMsg='" + MyFormatstr(str) + "' where id in (" + id + ") and CompanySessName='" + SqlText(Server.UrlDecode(Request.Cookies["qyUser"]["name"])) + "'");
                JsWindows("发送面试通知完成，等待求职者回复");
            }
            else
            {
                JsWindows("未选择投递项目");
            }
        }

    }
}
