/*
 * Registers a new company account from the mobile form. The handler first checks the image code
 * against a cookie and requires an uploaded licence file name. It then formats and validates each
 * field and creates the login. Only after registration succeeds does it move the licence file to
 * its live location and save the company details.
 */
using System;
using System.Web;
using System.Security.Cryptography;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Company;

namespace BrivaNor.M.Company.Register
{
    public partial class Default : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }
        }
        protected void btn_register_Click1(object sender, EventArgs e)
        {


            #region


            // The input is lower-cased and then compared exactly with the ImgCode subkey of the
            // yzmCookiestr cookie. A missing cookie counts as a mismatch.
            string code = ucode.Text.ToLower();

            if (Request.Cookies["yzmCookiestr"] == null ||
                code != Request.Cookies["yzmCookiestr"]["ImgCode"].ToString())
            {
                // This error goes into the l_vcode label instead of a popup, and it stops all
                // further checks.
                l_vcode.Text = "验证码错误！";
                return;
            }

            // t_yyzz_msg holds the name of the uploaded licence file. An empty value means nothing
            // was uploaded.
            if (t_yyzz_msg.Text.Trim() == "")
            {
                Js.JsWindows4Mobile(this, "请首先上传营业执照");
                return;
            }
            #endregion



            // Every field is trimmed and passed through StrEncode.FormatStr before validation, so
            // the checks below see the formatted values.
            string UserName = StrEncode.FormatStr(t_Username.Text.Trim());
            string Pwd = StrEncode.FormatStr(t_Pwd.Text.Trim());
            string Pwd2 = StrEncode.FormatStr(t_Pwd2.Text.Trim());
            string CompanyName = StrEncode.FormatStr(t_CompanyName.Text.Trim());
            string Linkperson = StrEncode.FormatStr(t_qylxr.Text.Trim());
            string tel = StrEncode.FormatStr(t_qylxmobile.Text.Trim());
            if (string.IsNullOrEmpty(UserName))
            {
                Js.JsWindows4Mobile(this, "请填写用户名");
                return;
            }
            // The username must be an email address.
            if (!RegexUtil.IsEmail(UserName))
            {
                Js.JsWindows4Mobile(this, "email格式不正确");
                return;
            }
            if (string.IsNullOrEmpty(Pwd))
            {
                Js.JsWindows4Mobile(this, "请填写密码");
                return;
            }
            // The two passwords are compared after formatting, not as typed.
            if (Pwd != Pwd2)
            {
                Js.JsWindows4Mobile(this, "验证密码填写不正确");
                return;
            }
            if (string.IsNullOrEmpty(CompanyName))
            {
                Js.JsWindows4Mobile(this, "请填写公司名称");
                return;
            }
            if (string.IsNullOrEmpty(Linkperson))
            {
                Js.JsWindows4Mobile(this, "请填写联系人");
                return;
            }
            if (string.IsNullOrEmpty(tel))
            {
                Js.JsWindows4Mobile(this, "请填写联系人手机");
                return;
            }

            // The pattern needs exactly 11 digits starting with 1 followed by 3, 5 or 8. For
            // example, 13812345678 passes and 14712345678 fails.
            if (!System.Text.RegularExpressions.Regex.IsMatch(tel, @"^1[358]\d{9}$"))
            {
                Js.JsWindows4Mobile(this, "联系人手机号码格式不正确！");
                return;
            }
            string returnMess = "";
            // On failure, returnMess receives the reason, and the else branch shows it.
            if (BrivaNor.BLL.Company.Account.Register(UserName, Pwd, ref returnMess))
            {
                // The licence is moved and the details are saved only after the account exists. A
                // failed registration therefore leaves the temporary file where it was.
                string uploadedBusinessFileName = t_yyzz_msg.Text.Trim();

                // 移动文件
                BrivaNor.BLL.Company.FileManage.MoveTempBusinessLicense2Live(uploadedBusinessFileName);

                // The same file name is stored with the details, so it must match the name the
                // file was moved under.
                BrivaNor.BLL.Company.Company.UpdateDetails4Register(UserName, CompanyName, Linkperson, tel, uploadedBusinessFileName);
                Response.Redirect("~/m/company/");
            }
            else
            {
                Js.JsWindows4Mobile(this, returnMess);
            }
        }
    }
}
