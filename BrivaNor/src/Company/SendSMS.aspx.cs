/*
 * Company page that pre-fills an SMS inviting a candidate and sends it to the phone given in the
 * request. The text is built from q("n"), q("zw") and the company's name, looked up by the login
 * name in the qyUser cookie. Page_Load also reads the remaining SMS count. Button1_Click sends the
 * message only when that count is positive and HHLimit.SMS.GetResponse replies "ok".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using ClassLibrary1;
using SMS;
namespace BrivaNor.Company
{
    public class sendSMS : Class1
    {
        /// <summary>
        /// _phone and smssyCount are set on every Page_Load, so Button1_Click, which runs
        /// afterwards, uses the current request's values.
        /// </summary>
        public string session, qyname, _phone; public int smssyCount;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected TextBox TextBox2;
        protected Button Button1;
        protected ascx_PageFooter PageFooter;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();
            session = Request.Cookies["qyUser"]["name"];
            _phone = q("phone");
            smssyCount = BrivaNor.Code.Company_Class.qySMSCount(session);
            if (!IsPostBack)
            {
                string n = q("n"), zw = q("zw");
                // Quotes in the login name are doubled before it is placed in the SQL text, and a
                // null name concatenates as empty.
                using (dr = MyDataReader("select qyname from Company_Basemeans where pname='" + (session == null ? null : session.Replace("'", "''")) + "'"))//查询出公司名称
                {
                    if (dr.Read()) qyname = dr[0].ToString();
                }
                // The placeholders {0}, {1} and {2} take the candidate name, the company name and
                // the position, and the site address is joined in from Application["PageUrl"].
                TextBox2.Text = string.Format("{0} (先生/女士)您好，您在 {1} 应聘的 {2} 职位，我们公司有兴趣想和您进一步了解沟通，请尽快登录 " + Application["PageUrl"] + " 联系我们公司，共同发展。", n, qyname, zw);
            }
        }
        SqlDataReader dr;
        protected void Button1_Click(object sender, EventArgs e)
        {
      
                string s = TextBox2.Text.Trim();

                Collection c = new Collection();
                c.Coding = "UTF-8";
                if (smssyCount > 0)
                {
                    // The request passes the login name and SMS.Class1.smsCount of the text. Only
                    // a reply of exactly "ok" leads to PrivaZa_MT.
                    string value = HHLimit.SMS.GetResponse(Request.Cookies["qyUser"]["name"], SMS.Class1.smsCount(s), "", "");
                    PrivaZaSMS wy = new PrivaZaSMS();
                    if (value == "ok")
                    {
                        wy.PrivaZa_MT(_phone, s);
                    }
                }
        }
    }
}
