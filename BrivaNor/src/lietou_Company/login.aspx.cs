/*
 * Signs hunter companies in and out. The login action hashes the password and checks it with the
 * login. On success it writes the hunter_gs id cookie plus a hunter_gs_key companion from
 * Account.FormatCookie, with a lifetime of 24 or 1 depending on the remember box. The out action
 * expires hunter_gs and redirects to the site root.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BrivaNor.BLL.Config;

namespace BrivaNor.lietou_Company
{
    public class login : System.Web.UI.Page
    {
        Class1 c1 = new Class1();
        private BrivaNor.Model.Hunter_gs_Basemeans m = new BrivaNor.Model.Hunter_gs_Basemeans();
        private BrivaNor.BLL.Hunter_gs_Basemeans b = new BrivaNor.BLL.Hunter_gs_Basemeans();
        public UIConfig UI=new UIConfig();


        protected void Page_Load(object sender, EventArgs e)
        {
            if (c1.q("action") == "login")//登陆处理
            {
                string login = c1.MyFormatstr(Request["user_login"]);
                string pwd = c1.md5(Request["user_pwd"]);
                string rember = Request["chk_remember_pwd"];


                if (b.Exists(login, pwd))
                {
                    // Exists has just matched login and hash, so row 0 of this lookup by the same
                    // formatted login is taken as the account.
                    DataTable dt = b.GetList("login='" + login + "'").Tables[0];
                    // Browsers send "on" for a ticked checkbox that has no value. Remembering
                    // passes 24 instead of 1 to WriteCookie.
                    if (rember == "on")
                    {
                        c1.WriteCookie("hunter_gs", dt.Rows[0]["id"].ToString(), 24);
                        c1.WriteCookie("hunter_gs_key", BrivaNor.BLL.Hunter.Account.FormatCookie("hunter_gs", dt.Rows[0]["id"].ToString()), 24);
                    }
                    else
                    {
                        c1.WriteCookie("hunter_gs", dt.Rows[0]["id"].ToString(), 1);
                        c1.WriteCookie("hunter_gs_key", BrivaNor.BLL.Hunter.Account.FormatCookie("hunter_gs", dt.Rows[0]["id"].ToString()), 1);
                    }

                    c1.JsonWrite(0, "success");
                }
                else
                {
                    c1.JsonWrite(-1, "登录失败");
                }
            }

            if (c1.q("action") == "out")
            {
                // Only hunter_gs is expired: an empty cookie dated 30 days back makes the browser
                // drop it.
                HttpCookie cook = new HttpCookie("hunter_gs");
                cook.Expires = DateTime.Now.AddDays(-30);
                Response.Cookies.Add(cook);
                Response.Redirect("/");
            }


        }
    }
}
