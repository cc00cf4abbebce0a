/*
 * Handles hunter person SMS signup, login and logout. sendYZM texts a code and keeps "phone|code"
 * in the session. zhuce checks the submitted code against that pair, adds the person as
 * unapproved, signs them in with a 24-hour hunter_person cookie and credits 10 gold in a
 * hunterType 0 ledger row. login checks the image code and password hash and writes a one-day
 * cookie, and out expires the cookie and goes to the root.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Config;
using BrivaNor.Model;
using BrivaNor.BLL;
using System.Data;
using BrivaNor.Code;

namespace BrivaNor.lietou_Person
{
    public class login : System.Web.UI.Page
    {
        private BrivaNor.Model.Hunter_Person model = new BrivaNor.Model.Hunter_Person();
        private BrivaNor.BLL.Hunter_Person bll = new BrivaNor.BLL.Hunter_Person();
        private Class1 c1 = new Class1();
        public BLL.Config.UIConfig UI = new BLL.Config.UIConfig();


        protected void Page_Load(object sender, EventArgs e)
        {
            //发送验证码
            if (Request.QueryString["action"] == "sendYZM")
            {
                if (!(string.IsNullOrEmpty(Request["user_mobile"])))
                {
                    string tel = Request["user_mobile"];
                    // The SMS reply is JSON read below. The code itself is read back from the
                    // outgoing yzm cookie on the next line.
                    string sendRe = Code.SMS.sendSMS(tel, 63219, "&#time#=10");
                    Session["yzm"] = tel + "|" + Response.Cookies["yzm"].Value;//验证码连同手机号留在服务端核对，不交给客户端
                    // Removing yzm from the response keeps the code from being sent to the
                    // browser.
                    Response.Cookies.Remove("yzm");
                    LitJson.JsonData jd = LitJson.JsonMapper.ToObject(sendRe);
                    // error_code 0 means the send succeeded. The session holds the code either
                    // way.
                    int error = int.Parse(jd["error_code"].ToString());
                    if (error != 0)
                    {
                        c1.JsonWrite(-1, "短信发送失败，请稍后重试");
                    }
                    else
                    {
                        c1.JsonWrite(0, "已发送验证到手机，请注意查收");
                    }
                }
                else
                {
                    c1.JsonWrite(-1, "手机号码空的怎么发送短信？");
                }
            }

            //新会员注册
            if (Request.QueryString["action"] == "zhuce")//注册处理
            {
                string yzm = Request.Form["verifyCode"];
                // The phone number doubles as the login, so the same string goes into both fields.
                model.login = model.phone = c1.F("user_mobile");
                model.pwd = c1.md5(Request["user_pwd"]);
                
                //短信验证码
                if (Session["yzm"] != null)
                {
                    string yzmCookie = Session["yzm"].ToString();
                    // The session holds "phone|code", so phone 555 with code 1234 must match
                    // "555|1234" exactly. A code sent to another number fails here.
                    if (model.phone + "|" + yzm != yzmCookie)
                    {
                        c1.JsonWrite(-1, "手机短信验证不对yzm is : " + yzm);
                        return;
                    }
                }
                else
                {
                    c1.JsonWrite(-1, "手机短信验证没收到");
                    return;
                }
                if (!bll.Exists(model.login))
                {
                    model.sure = 0;//未审核
                    // The person is signed in at once: the cookie carries the new id and a key
                    // from Account.FormatCookie for that id.
                    int getID = bll.Add(model);
                    HttpCookie cook = new HttpCookie("hunter_person");
                    cook.Expires = DateTime.Now.AddHours(24);
                    cook["id"] = getID.ToString();
                    cook["key"] = BrivaNor.BLL.Hunter.Account.FormatCookie("hunter_person", cook["id"]);
                    Response.Cookies.Add(cook);

                    //赠送新会员10币
                    Qygoldmanage gold = new Qygoldmanage();
                    gold.qyname = getID.ToString();
                    // The bonus row gives RemainAmount 10 with hunterType 0, whereas the company
                    // pages in this code write type 1.
                    gold.RemainAmount = 10;
                    gold.message = "【新注册猎头】赠送10点金币。";
                    gold.addgoldtime = DateTime.Now;
                    gold.hunterType = 0;
                    gold.IsAddMoney = false;
                    gold.Add();

                    publicClass.KillPhoneCookie();//删除手机验证cookie
                    // Replies here use 1 for success and 0 for an account that already exists,
                    // while validation failures use -1.
                    c1.JsonWrite(1, "注册成功");
                }
                else
                {
                    c1.JsonWrite(0, "账号已经存在");
                }
            }

            //会员登陆
            if (Request.QueryString["action"] == "login")
            {
                string login = c1.MyFormatstr(Request["user_login"]);
                string pwd = Request["user_pwd"];
                // The typed code is lowercased before comparing, so only a lowercase ImgCode can
                // match. A missing cookie fails the same way as a wrong code.
                string imgcode = (Request["yzm_input"] ?? "").ToLower();
                HttpCookie imgCookie = Request.Cookies["yzmCookiestr"];
                if (imgCookie == null || imgcode != imgCookie["ImgCode"])
                {
                    c1.JsonWrite(-1, "验证码过期，请刷新重试");
                }
                else if (bll.Exists(login, c1.md5(pwd)))
                {
                    // The login passes through MyFormatstr again before it is embedded in the
                    // filter.
                    DataTable dt = bll.GetList("login='" + c1.MyFormatstr(login) + "'").Tables[0];
                    HttpCookie cook = new HttpCookie("hunter_person");
                    // Login cookies last one day, the same 24 hours set at registration.
                    cook.Expires = DateTime.Now.AddDays(1);
                    cook["id"] = dt.Rows[0]["id"].ToString();
                    cook["key"] = BrivaNor.BLL.Hunter.Account.FormatCookie("hunter_person", cook["id"]);
                    Response.Cookies.Add(cook);
                    c1.JsonWrite(1, "登陆成功");
                }
                else
                {
                    c1.JsonWrite(0, "用户名或密码错误");
                }


            }

            if (c1.q("action") == "out")
            {
                HttpCookie cook = new HttpCookie("hunter_person");
                // Expiring hunter_person one day back makes the browser drop it.
                cook.Expires = DateTime.Now.AddDays(-1);
                Response.Cookies.Add(cook);
                Response.Redirect("/");
            }


        }
    }
}
