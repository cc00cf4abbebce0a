/*
 * Registers new hunter companies and checks whether a name is free. The add action requires the
 * image code cookie to match rand and the two passwords to agree. It then inserts the company only
 * if neither its login nor its company name is taken, and gives it a starting hunterType 1 ledger
 * row. jcname tests one value against both login and company name and answers in JSON.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Code;
using System.Data;
using BrivaNor.Model;
using BrivaNor.BLL.Config;
using BrivaNor.BLL;

namespace BrivaNor.lietou_Company
{
    public class reg : Class1
    {
        private BLL.Hunter_gs_Basemeans bll = new BLL.Hunter_gs_Basemeans();
        private BrivaNor.Model.Hunter_gs_Basemeans model = new BrivaNor.Model.Hunter_gs_Basemeans();
        public BLL.Config.UIConfig UI=new BLL.Config.UIConfig();
        protected BrivaNor.ascx.LPFooter LPFooter;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (q("action") == "add")
            {
                if (Request.Cookies["yzmCookiestr"] == null)
                {
                    JsonWrite(-1, "请刷新验证码");
                    return;
                }

                string yzm = Request.Cookies["yzmCookiestr"]["ImgCode"];
                // Compares against ImgCode in the yzmCookiestr cookie; a missing cookie is caught
                // just above.
                if (yzm != Request["rand"])
                {
                    JsonWrite(-1, "验证码过期，请刷新验证码重新输入");
                    return;
                }

                string pwd = Request["user_pwd"];
                string relpwd= Request["repassword"];
                if (pwd != relpwd)
                {
                    JsonWrite(-1, "2次密码不一样哦");
                    return;
                }

                model.login = F("user_login");
                // The password is hashed first, and the hash then passes through MyFormatstr.
                model.pwd = MyFormatstr(md5(pwd));
                model.CompanyName = F("hcomp_name");

                // One query covers both uniqueness rules: a match on either login or company name
                // blocks the insert.
                DataTable dt = bll.GetList("login='" + (model.login ?? "").Replace("'", "''") + "' or CompanyName='" + (model.CompanyName ?? "").Replace("'", "''") +"'").Tables[0];
                if (dt.Rows.Count == 0)
                {
                    int getid = bll.Add(model);
                    //注册赠送的金币记录表
                    Qygoldmanage gold = new Qygoldmanage();
                    // The starting ledger row sets only message, type and owner id; accounts.aspx
                    // reads the newest hunterType 1 row per company.
                    gold.message = "新猎头公司注册";
                    gold.hunterType = 1;
                    gold.qyname = getid.ToString();
                    gold.Add(); 

                    JsonWrite(0, "success");
                }
                else
                {
                    JsonWrite(-1, "用户名或公司名被注册过，请换一个");
                }


            }




            if (q("action") == "jcname")
            {
                // The same name is tested as a login and as a company name. Each hit sends its own
                // -1 reply, and "success" goes out only when neither matches.
                string name = F("name");
                DataTable dt = bll.GetList("login='" + (name ?? "").Replace("'", "''") + "'").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    JsonWrite(-1, "登录名已被使用，请换个注册");
                }

                DataTable dt2 = bll.GetList("CompanyName='" + (name ?? "").Replace("'", "''") + "'").Tables[0];
                if (dt2.Rows.Count > 0)
                {
                    JsonWrite(-1, "猎头公司名称已被使用，请换个注册");
                }

                if (dt.Rows.Count < 1 && dt2.Rows.Count < 1) 
                {
                    JsonWrite(0, "success");
                }
            }
        }
    }
}
