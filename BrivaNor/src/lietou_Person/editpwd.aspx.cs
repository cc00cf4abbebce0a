/*
 * Handles account security for a logged-in hunter. Page_Load always reloads model for the cookie
 * id. The action value then selects an email change, sending an SMS code, or a phone change. The
 * password button handler runs later in the page life cycle and works on that same loaded model.
 * Passwords are compared as c1.md5 hashes, either directly against the stored pwd or through
 * bll.Exists with the login name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Model;
using BrivaNor.BLL;
using BrivaNor.Code;
using ClassLibrary1;

namespace BrivaNor.lietou_Person
{
    public partial class editpwd : System.Web.UI.Page
    {
        public BrivaNor.Model.Hunter_Person model = new BrivaNor.Model.Hunter_Person();
        private BrivaNor.BLL.Hunter_Person bll = new BrivaNor.BLL.Hunter_Person();
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            int hID = int.Parse(Request.Cookies["hunter_person"]["id"]);

            model = bll.GetModel(hID);

            //修改邮箱
            if (Request.QueryString["action"] == "edit_email")
            {
                // The entered password's hash is set on model first so that bll.Exists can check
                // it together with model.login. Update then stores the new email, and the password
                // is unchanged when the check passed.
                model.pwd = c1.md5(Request["user_pwd"]);
                model.email = c1.MyFormatstr(Request["newemail"]);

                string verifycode = Request["verifycode"];

                // The image code is compared without regard to case against the ImgCode value of
                // the yzmCookiestr cookie. The null test guards that cookie lookup.
                if (Request.Cookies["yzmCookiestr"] == null || (verifycode.ToLower() != Request.Cookies["yzmCookiestr"]["ImgCode"].ToString().ToLower()))
                {
                    c1.JsonWrite(-1, "验证码不对");
                }

                if (bll.Exists(model.login, model.pwd))
                {
                    bll.Update(model);
                    c1.JsonWrite(1, "修改完成");
                }
                else
                {
                    c1.JsonWrite(0, "密码错误");
                }
            }

            //发送验证码
            if (Request.QueryString["action"] == "sendyzm")
            {
                string phone = Request["newtel"];
                string code = Code.SMS.sendSMS(phone, 63219, "");
                Session["yzm"] = phone + "|" + Response.Cookies["yzm"].Value;//验证码连同手机号留在服务端核对，不交给客户端
                Response.Cookies.Remove("yzm");
                // The SMS helper's return value becomes the response body, and Response.End stops
                // processing, so neither the later branches nor the page render run.
                Response.Write(code);
                Response.End();

            }

            //修改手机
            if (Request.QueryString["action"] == "editphone")
            {
                string pwd = c1.md5(Request["pwd"]);
                string vCode = Request["verifyCode"];

                // The Session value has the form phone|code, so the check passes only when the
                // same number is sent back with its code, for example phone|1234. An empty session
                // compares as null and fails.
                if (Request["newtel"] + "|" + vCode != Session["yzm"] as string)
                {
                    c1.JsonWrite(-1, "手机验证码不对");
                }
                else if (model.pwd == pwd)
                {
                    string phone = Request["newtel"];
                    model.phone = phone;
                    bll.Update(model);

                    c1.JsonWrite(0, "修改完成");
                }
                else
                {
                    c1.JsonWrite(-1, "修改失败，请检查密码是否正确");
                }
            }

        }

        protected void editPwdButton_Click(object sender, EventArgs e)
        {
            // 密码
            string hPwOld = c1.md5(Request["oldpwd"]);
            string hPwdOne = c1.md5(Request["user_pwd"]);
            string hPwdTwo = c1.md5(Request["ok_new_password"]);

            // ASP.NET runs Page_Load before a button's click handler, so model already holds the
            // stored row and pwd is its hash.
            if (hPwOld != model.pwd)
            {
                c1.LayUIJsWindows(this, "密码错误");
                return;
            }
            // Both new entries are hashed before they are compared. Equal inputs give equal
            // hashes, so a typing mismatch is still caught.
            if (hPwdOne != hPwdTwo)
            {
                c1.LayUIJsWindows(this, "密码不同");
                return;
            }
            model.pwd = hPwdOne;

            bll.Update(model);

            c1.LayUIJsWindows(this, "修改完成");
        }

        private Class1 c1 = new Class1();
    }
}
