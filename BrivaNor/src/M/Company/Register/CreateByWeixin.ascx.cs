/*
 * Registers a new company account for a visitor who arrived through a WeChat login record named by
 * the id query value. Page_Load sends the visitor to the mobile login page when that record is
 * absent. The register handler normalises and checks the form fields in order and creates the
 * account. It then moves the uploaded business licence from temporary to live storage, saves the
 * company details and binds the WeChat record to the new company user before redirecting to the
 * company home.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.M.Company.Register
{
    public partial class CreateByWeixin : BLL.WebPage.Mobile.MasterPage.Company.LogedOut
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (BLL.WeiXin.Login.Get(Request.QueryString["id"])==null)
                {
                    Response.Redirect("~/m/login.aspx");
                }
            }
        }
        protected void btn_register_Click1(object sender, EventArgs e)
        {
            // Every field passes through FormatStr before the checks, so the password comparison
            // below is made on the formatted values.
            string username = BLL.CommonFunction.Str.StrEncode.FormatStr(t_Username.Text.Trim());//用户名
            string password = BLL.CommonFunction.Str.StrEncode.FormatStr(t_Pwd.Text.Trim());
            string password2 = BLL.CommonFunction.Str.StrEncode.FormatStr(t_Pwd2.Text.Trim());

            string companyname = BLL.CommonFunction.Str.StrEncode.FormatStr(t_CompanyName.Text.Trim());//公司名
            string qylxr = BLL.CommonFunction.Str.StrEncode.FormatStr(t_qylxr.Text.Trim());
            string qylxmobile = BLL.CommonFunction.Str.StrEncode.FormatStr(t_qylxmobile.Text.Trim());

            if (string.IsNullOrEmpty(username))
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请填写用户名");
                return;
            }
            if (!BLL.CommonFunction.Str.RegexUtil.IsEmail(username))
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "email格式不正确");
                return;
            }
            if (string.IsNullOrEmpty(password))
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请填写密码");
                return;
            }
            if (password != password2)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "验证密码填写不正确");
                return;
            }
            if (string.IsNullOrEmpty(companyname))
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请填写公司名称");
                return;
            }
            if (string.IsNullOrEmpty(qylxr))
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请填写联系人");
                return;
            }
            if (string.IsNullOrEmpty(qylxmobile))
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请填写联系人手机");
                return;
            }
            // Accepts 11 digits starting with 1 followed by 3, 5 or 8, e.g. 13812345678; a number
            // starting with 17 fails here.
            if (!System.Text.RegularExpressions.Regex.IsMatch(qylxmobile, "^1[358]\\d{9}$"))
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "联系人手机号码格式不正确！");
                return;
            }
            
            string msg = "";
            // The WeChat record is looked up again on submit, because Page_Load checks it only on
            // the first request.
            var v = BLL.WeiXin.Login.Get(Request.QueryString["id"]);
            if (v == null)
            {
                Response.Redirect("~/m/login.aspx");
                return;
            }
            if (BLL.Company.Account.Register(username, password, ref msg))
            {
                // The value in t_yyzz_msg identifies the temporarily stored licence; it is moved
                // to live storage and then passed to UpdateDetails4Register.
                string qylogo = t_yyzz_msg.Text.Trim();
                BLL.Company.FileManage.MoveTempBusinessLicense2Live(qylogo);
                BLL.Company.Company.UpdateDetails4Register(username, companyname, qylxr, qylxmobile, qylogo);
                //授权登录
                v.UserType = Model.User.Enums.UserType.Company;
                v.UserPname = username;
                BLL.WeiXin.Login.Update(v);

                Response.Redirect("~/m/company/");
            }
            else
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, msg);
            }
            
        }

        
    }
}
