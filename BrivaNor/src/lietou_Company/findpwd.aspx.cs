/*
 * Handles the first two steps of hunter company password recovery as JSON actions. gostep2 checks
 * the image code cookie, finds a company matching both login and company name, and returns its
 * email masked after four characters. sendMail builds a link to findpwd2.aspx carrying the login
 * and an hour-bound md5 code, mails it to the account's stored address, and sets a find2 cookie
 * that lasts an hour.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Config;
using BrivaNor.BLL;
using BrivaNor.Code;
using System.Data;
using ClassLibrary1;

namespace BrivaNor.lietou_Company
{
    public class findpwd : Class1
    {
        private BrivaNor.Model.Hunter_gs_Basemeans model = new BrivaNor.Model.Hunter_gs_Basemeans();
        private BrivaNor.BLL.Hunter_gs_Basemeans bll = new BLL.Hunter_gs_Basemeans();
        public BLL.Config.UIConfig UI = new BLL.Config.UIConfig();
        /// <summary>
        /// Holds the masked address from the gostep2 lookup; it is null until then.
        /// </summary>
        public string _email = null;
        protected BrivaNor.ascx.LPFooter LPFooter;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (q("action") == "gostep2")
            {
                if (Request.Cookies["yzmCookiestr"] == null)
                {
                    JsonWrite(-1, "请刷新验证码");
                    return;
                }

                // The expected code is ImgCode inside the yzmCookiestr cookie. The string
                // comparison is exact and case-sensitive.
                string yzm = Request.Cookies["yzmCookiestr"]["ImgCode"];
                if (yzm != Request["rand"])
                {
                    JsonWrite(-1, "验证码不对");
                    return;
                }

                string login_name = F("login_name");//登陆名
                string company_name = F("company_name");//公司名

                // Single quotes are doubled before embedding, and login and company name must both
                // match the same row.
                DataTable dt = bll.GetList("login='" + (login_name ?? "").Replace("'", "''") + "' and CompanyName='" + (company_name ?? "").Replace("'", "''") + "'").Tables[0];
                if (dt.Rows.Count > 0)//登录名和公司名匹配上了
                {
                    _email = dt.Rows[0]["email"].ToString();
                    if (_email.Length >= 4) { _email = _email.Substring(0, 4) + "****"; }
                    JsonWrite(0, _email);
                }
                else
                {
                    JsonWrite(-1, "登录名和公司名不对应");
                }
            }

            if (q("action") == "sendMail")
            {
                // The code hashes the site key, the current hour (0–23) and the login. findpwd2
                // rebuilds it from the same parts for this hour and the previous one, so a link
                // works until the end of the next clock hour: sent at 14:50, it works until 15:59.
                string md5url = md5(Application["sitekey"].ToString() + System.DateTime.Now.Hour + "|" + F("n"));
                BrivaNor.BLL.Email.EmailConfig ec = new BrivaNor.BLL.Email.EmailConfig();
                ec.LoadXML();
                ec.Title = "【猎头公司密码找回服务】";
                string body = string.Format(@"
                    本邮件1小时内有效，是由{0}发出的【猎头公司密码找回服务】<br />
                    请点击 {1} 地址进入猎头公司的修改密码页面。
                ", Application["PageTitleF"], Application["PageUrl"] + "/lietou_Company/findpwd2.aspx?n=" + HttpUtility.UrlEncode(F("n")) + "&Code=" + md5url ?? "");
                ec.Body = body;

                DataTable dt = bll.GetList("login='" + (F("n") ?? "").Replace("'", "''") + "'").Tables[0];
                // The mail is composed before this check, but nothing is sent when the login is
                // unknown.
                if (dt.Rows.Count == 0)
                {
                    JsonWrite(-1, "登录名不存在");
                    return;
                }
                string email = dt.Rows[0]["email"].ToString();
                string str = ec.sendEmail(email);
                // sendEmail returning an empty string is treated as success; any other text counts
                // as a failed send.
                if (str == "")
                {
                    JsonWrite(0, "邮件已发送");

                    // find2 holds the login and expires one hour from now.
                    HttpCookie cook = new HttpCookie("find2");
                    cook.Value = F("n");
                    cook.Expires = System.DateTime.Now.AddHours(1);
                    Response.Cookies.Add(cook);
                }
                else
                {

                    JsonWrite(-1, "邮件发送异常，请联系网站管理员人工找回密码");
                }
            }

        }
    }
}
