/*
 * Handles the company sign-up form. The button handler checks the image code against a cookie and
 * requires a business licence file name. It then checks each field in order, stopping at the first
 * failure with a browser alert. When userRegister succeeds, the licence file is moved from
 * temporary to live storage and recorded with the company details, a phone cookie is cleared and a
 * templated email is sent. The flow then continues to Profile.aspx.
 */
using System;
using System.Runtime;
using System.Runtime.Remoting;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;
using CommonFunction = BrivaNor.BLL.CommonFunction;
using ClassLibrary1;
using System.Web.Mail;

namespace BrivaNor.Company.Register
{
    public partial class Register : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                
            }
        }

        protected void btn_register_Click(object sender, ImageClickEventArgs e)
        {
            // The typed code is lowercased and compared exactly with the ImgCode value in the
            // yzmCookiestr cookie; a missing cookie counts as a wrong code.
            string uCodeTmp = ucode.Text.ToLower();//验证码文字
            if (Request.Cookies["yzmCookiestr"] == null || uCodeTmp != Request.Cookies["yzmCookiestr"]["ImgCode"].ToString())
            {
                l_vcode.Text = "验证码错误！";
                CommonFunction.WebPage.Js.JsWindows("验证码错误");
                return;
            }
            // t_yyzz_msg must be non-empty, because its trimmed text is used after registration as
            // the licence file name to move and store.
            if (t_yyzz_msg.Text.Trim() == "")
            {
                CommonFunction.WebPage.Js.JsWindows("请首先上传营业执照");
                return;
            }

            

            // Every input is trimmed and passed through FormatStr before any check, so emptiness,
            // email, mobile and password comparisons all apply to the formatted values.
            string username = CommonFunction.Str.StrEncode.FormatStr(t_Username.Text.Trim());
            string email = CommonFunction.Str.StrEncode.FormatStr(T_Email.Text.Trim());
            string pwd = CommonFunction.Str.StrEncode.FormatStr(t_Pwd.Text.Trim());
            string pwd2 = CommonFunction.Str.StrEncode.FormatStr(t_Pwd2.Text.Trim());
            string CompanyName = CommonFunction.Str.StrEncode.FormatStr(t_CompanyName.Text.Trim());
            string Contect = CommonFunction.Str.StrEncode.FormatStr(t_qylxr.Text.Trim());
            string Mobile = CommonFunction.Str.StrEncode.FormatStr(t_qylxmobile.Text.Trim());

            if (string.IsNullOrEmpty(username))
            {
                CommonFunction.WebPage.Js.JsWindows("请填写登录账号");
                return;
            }
            if (string.IsNullOrEmpty(email))
            {
                CommonFunction.WebPage.Js.JsWindows("请填写email");
                return;
            }
            else
            {
                if (!CommonFunction.Str.RegexUtil.IsEmail(email))
                {
                    CommonFunction.WebPage.Js.JsWindows("email格式不正确");
                    return;
                }
            }
            if (string.IsNullOrEmpty(pwd))
            {
                CommonFunction.WebPage.Js.JsWindows("请填写密码");
                return;
            }
            if (pwd != pwd2)
            {
                CommonFunction.WebPage.Js.JsWindows("验证密码填写不正确");
                return;
            }
            if (string.IsNullOrEmpty(CompanyName))
            {
                CommonFunction.WebPage.Js.JsWindows("请填写公司名称");
                return;
            }
            if (string.IsNullOrEmpty(Contect))
            {
                CommonFunction.WebPage.Js.JsWindows("请填写联系人");
                return;
            }
            if (string.IsNullOrEmpty(Mobile))
            {
                CommonFunction.WebPage.Js.JsWindows("请填写联系人手机");
                return;
            }
            else
            {
               
                // Here the mobile number must be exactly 11 digits, with any leading digit. A
                // number that passes is then rejected if PhoneExist already finds it registered.
                if (!System.Text.RegularExpressions.Regex.IsMatch(Mobile, @"^[0-9]{11,11}$"))
                {
                    CommonFunction.WebPage.Js.RichJsWindows(this, "联系人手机号码格式不正确！");
                    return;
                }
                if (DAL.Company.Account.PhoneExist(Mobile))
                {
                    CommonFunction.WebPage.Js.JsWindows("手机已被注册，请换一个吧");
                    return;
                }
            }

            string errmsg = "";
            // When userRegister fails, it reports the reason through errmsg, which the else branch
            // shows as an alert.
            bool Register_Result = BLL.Company.Account.userRegister(
                username, pwd, Mobile, CompanyName, Contect, email,ref errmsg);
            if (Register_Result)
            {
                // The licence is moved and stored only after the account exists, so a failed
                // registration leaves the file where the upload put it.
                string live_yyzz = t_yyzz_msg.Text.Trim();

                //把企业的营业执照挪到正式文件夹
                BLL.Company.FileManage.MoveTempBusinessLicense2Live(live_yyzz);

                //把营业执照写到数据库
                BLL.Company.Company.UpdateDetails4Register(username,CompanyName,Contect, Mobile,live_yyzz);
                Code.publicClass.KillPhoneCookie();
                //发送邮件
                BrivaNor.BLL.Email.EmailConfig emailconfig = new BrivaNor.BLL.Email.EmailConfig();
                // LoadXML is called before Emailtext_C is read as the body template. The
                // template's {User}, {PageName}, {PageUrl}, {Pass} and {time} placeholders are
                // then filled, with the page name and URL taken from Application state.
                emailconfig.LoadXML();
                emailconfig.Title = "【新用户注册】";
                string mailbody = emailconfig.Emailtext_C;
                mailbody = mailbody.Replace("{User}", username).Replace("{PageName}", Application["PageTitleF"].ToString()).Replace("{PageUrl}", Application["PageUrl"].ToString()).Replace("{Pass}", pwd2).Replace("{time}", DateTime.Now.ToString());
                emailconfig.Body = mailbody;
                // The result of sendEmail is stored but not checked, so the redirect happens
                // whether or not the mail was sent.
                string kk = emailconfig.sendEmail(email);

                Response.Redirect("Profile.aspx");
            }
            else
            {
                CommonFunction.WebPage.Js.JsWindows(errmsg);
            }
           
        }
    }
}
