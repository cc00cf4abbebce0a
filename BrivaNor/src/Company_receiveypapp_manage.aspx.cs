/*
 * Lists the interview applications that people have sent to the company named in the qyUser
 * cookie. The company can delete one row, or stamp an interview notice or a refusal onto the
 * checked rows. On first load the page requires the company's base record and then binds the
 * repeater, whose row templates call isPast, Credit and phone. Every select, delete and update
 * here filters on CompanySessName, so these statements only reach that company's rows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;
using ClassLibrary1;

namespace BrivaNor
{
    public partial class Company_receiveypapp_manage : Class1
    {
        /// <summary>
        /// These are filled only in the first-load branch of Page_Load, so on a postback they stay
        /// null.
        /// </summary>
        public string _from;
        public string _qylxr;
        public string _qylxmobile;
        public string _date;
        /// <summary>
        /// This holds the decoded cookie name only during first load, which is why the button
        /// handlers read the cookie again through CompanyNameSql.
        /// </summary>
        private string qy_User;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();
            if (!IsPostBack)
            {
                _date = DateTime.Now.ToString("yyyy-MM-dd");
                qy_User = Server.UrlDecode(Request.Cookies["qyUser"]["name"]);
                // Doubling single quotes lets the name sit inside the quoted SQL literals below. A
                // null name concatenates as an empty string.
                string qyUserSql = qy_User == null ? null : qy_User.Replace("'", "''");
                using (SqlDataReader danread = MyDataReader("select qydizhi,qylxr,qylxmobile from [Company_Basemeans] where pname='" + qyUserSql + "'"))
                {
                    // Without a base record the user is sent on to reg_Basemeans.aspx, and the
                    // return means the list is never bound.
                    if (!danread.Read())
                    {
                        JsWindows("请填写完整您的基本资料", "reg_Basemeans.aspx");
                        return;
                    }
                    _from = danread["qydizhi"].ToString();
                    _qylxr = danread["qylxr"].ToString();
                    _qylxmobile = danread["qylxmobile"].ToString();
                }
                int pageRecord = 30;
                // A missing Page value converts to 0, and non-numeric text makes Convert.ToInt32
                // throw.
                int totalCount = 0, totalPageCount = 0, current = Convert.ToInt32(Request.QueryString["Page"]);
                // Only rows this company received from the person side (whosend='Person') are
                // paged, 30 at a time, highest id first.
                RP1.DataSource = Paginator.MyExecutePage("*", "Person_YPmanage", "CompanySessName='" + qyUserSql + "' and whosend='Person'", "id", "id desc", current, pageRecord, out totalPageCount, out totalCount);
                RP1.DataBind();
                paging.InnerHtml = Paginator.Pagination(current, totalCount, totalPageCount);
                // The delete runs after the list was already bound, so the redirect to the bare
                // page URL shows the list without the row and drops the Del action from the
                // address. A non-numeric id parses to 0.
                if (q("Action") == "Del")
                {
                    int ids;
                    int.TryParse(q("id"), out ids);
                    MysqlExecute("delete from [Person_YPmanage] where id=" + ids + " and CompanySessName='" + qyUserSql + "'");
                    Response.Redirect("receiveypapp_manage.aspx");
                }
            }
        }
        /// <summary>
        /// This is called per repeater row. An isPast value of exactly "1" gives the blue viewed
        /// label, and any other value, including empty, gives the grey one.
        /// </summary>
        public string isPast()
        {
            string isPast = this.Eval("isPast").ToString();
            if (isPast == "1")
            {
                isPast = "<font color='blue'>已被查阅</font>";
            }
            else
            {
                isPast = "<font color='666666'>未被查阅</font>";
            }
            return isPast;
        }
        /// <summary>
        /// The row is flagged in red when the person's reply text contains 拒绝 anywhere; otherwise
        /// it gets plain text.
        /// </summary>
        public string Credit()
        {
            string isPast = this.Eval("PersonMsg").ToString();
            if (isPast.Contains("拒绝"))
            {
                isPast = "<font color='red'>已被对方拒绝</font>";
            }
            else
            {
                isPast = "未被对方拒绝";
            }
            return isPast;
        }
        /// <summary>
        /// This runs one query per row and matches the person by real name, so when several people
        /// share a name the first row read supplies the number. Hyphens are stripped and each value
        /// is URL-encoded into the sendSMS.aspx link. With no match the placeholder text is
        /// returned.
        /// </summary>
        public string phone()
        {
            string phone = "[未填写手机]";
            using (SqlDataReader dr = MyDataReader("select mobile from Person_Basemeans where realname='" + Convert.ToString(this.Eval("PersonName")).Replace("'", "''") + "'"))
            {
                if (dr.Read())
                {
                    phone = "<a href='sendSMS.aspx?phone=" + Server.UrlEncode(dr[0].ToString().Replace("-", "")) + "&n=" + Server.UrlEncode(this.Eval("PersonName").ToString()) + "&zw=" + Server.UrlEncode(this.Eval("JobPost").ToString()) + "'>[发短信通知]</a>";
                }
            }
            return phone;
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Several checked boxes that share the name Checkbox arrive as one comma-joined
            // string. If none is checked the value is null.
            string ids = Request["Checkbox"];
            if (ids==null)
            {
                JsWindows("请选择需要发送的职位");
                return;
            }
            ids = IdList(ids);
            // The notice joins the two time fields, the place and the note, and the same text is
            // written to every selected row.
            string getContent = "您被看中了：" + Request["times"] + Request["times2"] + "，在 " + Request["from"] + "需要注意：" + Request["textfield"];
            string mysql = "update Person_YPmanage set CompanyMsg='" + MyFormatstr(getContent) + "' where id in (" + ids + ") and CompanySessName='" + CompanyNameSql() + "'";
            MysqlExecute(mysql);
            JsWindows("发送面试通知完成，等待求职者回复");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            string ids = Request["Checkbox"];
            if (ids == null)
            {
                JsWindows("请选择需要拒绝的职位");
                return;
            }
            ids = IdList(ids);
            // The refusal reason from jujueText is appended, and each selected row of this company
            // gets the same CompanyMsg.
            string getContent = "您被拒绝了：" + Request["jujueText"];
            string mysql = "update Person_YPmanage set CompanyMsg='" + MyFormatstr(getContent) + "' where id in (" + ids + ") and CompanySessName='" + CompanyNameSql() + "'";
            MysqlExecute(mysql);
            JsWindows("发送拒绝通知完成");
        }

        /// <summary>
        /// This reads the cookie again on each call because qy_User is not set on postbacks.
        /// </summary>
        private string CompanyNameSql()
        {
            string name = Server.UrlDecode(Request.Cookies["qyUser"]["name"]);
            return name == null ? null : name.Replace("'", "''");
        }

        /// <summary>
        /// Only tokens that parse as int are kept and joined again, so "12, 15,x" becomes "12,15"
        /// and only numbers reach the in (...) list.
        /// </summary>
        private static string IdList(string ids)
        {
            List<string> list = new List<string>();
            foreach (string id in ids.Split(','))
            {
                int value;
                if (int.TryParse(id.Trim(), out value))
                {
                    list.Add(value.ToString());
                }
            }
            return string.Join(",", list.ToArray());
        }
    }
}
