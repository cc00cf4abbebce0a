/*
 * Shows a company account the application records in Person_YPmanage that belong to it and whose
 * CompanyMsg contains 被看中, thirty per page, and lets it write an interview notice onto selected
 * records. First load reads the company's address and contact fields into public fields for the
 * markup, and stops early if no base record exists. Repeater rows call isPast, Credit and phone to
 * render each record. Button1_Click builds the notice from posted form fields and stores it in
 * CompanyMsg of every checked id that the account owns.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrivaNor.Code;
using ClassLibrary1;
using System.Data.SqlClient;

namespace BrivaNor.Company
{
    public class receiverypapp_manage_AG : Class1
    {
        //企业地址
        public string _from = "";
        public string _qylxr = "";
        public string _qylxmobile = "";

        /// <summary>
        /// Today's date in yyyy-MM-dd form, set on first load only.
        /// </summary>
        public string _date = "";

        /// <summary>
        /// Decoded account name from the qyUser cookie. It is set only on first load, so it is
        /// empty during postbacks, and Button1_Click reads the cookie again itself.
        /// </summary>
        private string qy_User = "";

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected Repeater RP1;
        protected HtmlGenericControl paging;
        protected Button Button1;
        protected ascx_PageFooter PageFooter;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();

            if (!IsPostBack)
            {
                _date = System.DateTime.Now.ToString("yyyy-MM-dd");
                qy_User = Server.UrlDecode(Request.Cookies["qyUser"]["name"]);

                using (SqlDataReader Reader = MyDataReader("select qydizhi,qylxr,qylxmobile from [Company_Basemeans] where pname='" + SqlText(qy_User) + "'"))
                {
                    // Without a base record the page alerts and redirects to reg_Basemeans.aspx;
                    // returning here skips both the listing and the delete handling.
                    if (!Reader.Read())
                    {
                        JsWindows("请填写完整您的基本资料", "reg_Basemeans.aspx");
                        return;
                    }
                    else
                    {
                        _from = Reader["qydizhi"].ToString();
                        _qylxr = Reader["qylxr"].ToString();
                        _qylxmobile = Reader["qylxmobile"].ToString();
                    }
                }

                int pagesize = 30;
                int pageCount = 0;
                int recordCount = 0;
                // Convert.ToInt32 turns a missing Page value into 0, which is passed straight to
                // the pager.
                int thispage = Convert.ToInt32(Request.QueryString["Page"]);

                // Filters on the owning account and on CompanyMsg containing 被看中. That text is
                // part of the prefix Button1_Click writes, so a record appears here once a notice
                // has been sent to it.
                RP1.DataSource = Paginator.MyExecutePage("*", "Person_YPmanage", "CompanySessName='" + SqlText(qy_User) + "' and CompanyMsg like '%被看中%'", "id", "id desc", thispage, pagesize, out recordCount, out pageCount);
                RP1.DataBind();
                
                paging.InnerHtml = Paginator.Pagination(thispage, pageCount, recordCount);

                // The delete action runs after the list is bound. TryParse leaves delId at 0 for a
                // bad id, and the CompanySessName condition limits deletion to the account's own
                // records before the redirect.
                if (q("Action") == "Del")
                {
                    string id = q("id");
                    int delId;
                    int.TryParse(id, out delId);
                    MysqlExecute("delete from [Person_YPmanage] where id=" + delId + " and CompanySessName='" + SqlText(qy_User) + "'");
                    Response.Redirect("sendypapp_manage.aspx");
                }
            }
        }

        //"已被查阅"状态
        public string isPast()
        {
            // Maps the row's isPast value: exactly "1" gives the blue label, and anything else,
            // including an empty value, gives the grey one.
            string zz = Eval("isPast").ToString();
            if (zz == "1")
            {
                zz = "<font color='blue'>已被查阅</font>";
            }
            else
            {
                zz = "<font color='666666'>未被查阅</font>";
            }
            return zz;
        }

        //状态结果
        public string Credit()
        {
            // Any PersonMsg that contains 拒绝 anywhere is shown as rejected in red; all other text,
            // including an empty value, gives the plain text.
            string result = Eval("PersonMsg").ToString();
            if (result.Contains("拒绝"))
            {
                result = "<font color='red'>已被对方拒绝</font>";
            }
            else
            {
                result = "未被对方拒绝";
            }
            return result;
        }

        //会员联系手机
        public string phone()
        {
            // Finds the applicant's mobile by matching PersonName against
            // Person_Basemeans.realname. The first match, with hyphens removed, becomes a
            // sendSMS.aspx link carrying the URL-encoded name and job post. With no match the
            // placeholder stays. Each rendered row runs its own query.
            string zz = "[未填写手机]";

            using (SqlDataReader dr = MyDataReader("select mobile from Person_Basemeans where realname='" + SqlText(Convert.ToString(Eval("PersonName"))) + "'"))
            {
                if (dr.Read())
                {
                    zz = "<a href='sendSMS.aspx?phone=" + (dr[0].ToString().Replace("-", "")) + "&n=" + Server.UrlEncode(Eval("PersonName").ToString()) + "&zw=" + Server.UrlEncode(Eval("JobPost").ToString()) + "'>[发短信通知]</a>";
                }
            }
            return zz;
        }

        /// <summary>
        /// 发送面试通知处理
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string Checkbox = Request["Checkbox"];
            string times = Request["times"];
            string times2 = Request["times2"];
            string from = Request["from"];
            string msg = Request["textfield"];

            // Checkbox arrives as a comma-separated id list, such as "12,15".
            if (string.IsNullOrEmpty(Checkbox))
            {
                JsWindows("未选择投递项目"); return;
            }
            // Every part must parse as an int before the list is placed inside the IN clause, and
            // one bad part aborts the whole send.
            foreach (string part in Checkbox.Split(','))
            {
                int checkedId;
                if (!int.TryParse(part.Trim(), out checkedId))
                {
                    JsWindows("未选择投递项目"); return;
                }
            }

            // Joins the two time fields with no separator, then adds the place and the note. The
            // result keeps the 被看中 marker that the list query filters on.
            string itms = "您被看中了：" + times + times2 + "，在 " + from + "需要注意：" + msg;
            MysqlExecute("update Person_YPmanage set CompanyMsg='" + MyFormatstr(itms) + "' where id in (" + Checkbox + ") and CompanySessName='" + SqlText(Server.UrlDecode(Request.Cookies["qyUser"]["name"])) + "'");
            JsWindows("发送面试通知完成");
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL string literal; null stays
        /// null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
