/*
 * Shows, thirty per page, the Person_YPmanage rows with whosend 'Company' whose CompanySessName
 * matches the qyUser cookie name. It deletes one of them when Action is Del. isPast, PersonMsg and
 * phone call Eval on the current repeater item, so they only work inside data-binding expressions,
 * where each returns an HTML fragment for that row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
 

namespace BrivaNor
{
    public class Company_sendypapp_manage : Class1
    {
        protected HtmlForm form1;
        protected BrivaNor.ascx_PageTop2 PageTop2;
        protected BrivaNor.Company.LeftDH LeftPage;
        protected Repeater RP1;
        protected HtmlGenericControl paging;
        protected BrivaNor.ascx_PageFooter PageFooter;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.MyqyLogin();
            DataSet MyData;
            MyData = new DataSet();
            string n_user;
            n_user = this.Server.UrlDecode(this.Request.Cookies["qyUser"].Values["name"]);
            int PageSize = 30;
            int pcount, recordCount;
            int ToPage = Convert.ToInt32(Request.QueryString["Page"]);
            // The out values arrive as pcount then recordCount and go to Pagination as
            // recordCount, pcount. These are the same positions buman.cs uses for its recordCount
            // and pageCount, so the names here are swapped relative to their values.
            RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "Person_YPmanage", "CompanySessName='" + EscapeSql(n_user) + "' and whosend='Company'", "id", "id", ToPage, PageSize, out pcount, out recordCount);
            RP1.DataBind();
            paging.InnerHtml = ClassLibrary1.Paginator.Pagination(ToPage, recordCount, pcount);
            // The delete runs after the list has been bound. It shows up through the redirect,
            // which reloads the page without the Action value.
            if ((this.q("Action") == "Del"))
            {
                string del_id;
                del_id = this.q("id");
                this.MysqlExecute("delete from [Person_YPmanage] where id='" + EscapeSql(del_id) + "' and CompanySessName='" + EscapeSql(n_user) + "'");
                Response.Redirect("sendypapp_manage.aspx");
            }
        }
        public string isPast()
        {
            // A value of "1" shows as read in blue; any other value, including an empty one, shows
            // as unread.
            string isPast_str = this.Eval("isPast").ToString();
            if (isPast_str == "1")
            {
                isPast_str = "<font color='blue'>已被查阅</font>";
            }
            else
            {
                isPast_str = "<font color='666666'>未被查阅</font>";
            }
            return isPast_str;
        }
        public string PersonMsg()
        {
            string isPast_str = this.Eval("CompanyMsg").ToString();
            // Any CompanyMsg containing the checked word is shown in red as refused; all other
            // text, including empty, gets the not-refused label.
            if (isPast_str.Contains("拒绝"))
            {
                isPast_str = "<font color='red'>已被对方拒绝</font>";
            }
            else
            {
                isPast_str = "未被对方拒绝";
            }
            return isPast_str;
        }

        public string phone()
        {
            string empPhone = "[未填写手机]";
            // The mobile number is found by matching realname to PersonName. When several people
            // share the name, the first row read is used.
            using (SqlDataReader dr = MyDataReader("select mobile from Person_Basemeans where realname='" + EscapeSql(Convert.ToString(this.Eval("PersonName"))) + "'"))
            {
                if (dr.Read())
                {
                    // Dashes are removed from the number and every query value is URL-encoded.
                    // Without a matching row, the placeholder text is returned.
                    empPhone = "<a href='sendSMS.aspx?phone=" + Server.UrlEncode(dr[0].ToString().Replace("-", "")) + "&n=" + Server.UrlEncode(this.Eval("PersonName").ToString()) + "&zw=" + Server.UrlEncode(this.Eval("JobPost").ToString()) + "'>[发短信通知]</a>";
                }
            }
            return empPhone;
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
