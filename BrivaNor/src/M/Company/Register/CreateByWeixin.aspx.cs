/*
 * Registers a new company account from the mobile WeChat flow and binds the WeChat login record
 * named by the id query value to it. Page_Load and the register handler both redirect to the
 * mobile login page when that record is missing. The handler checks each field in turn and stops
 * at the first failure with a mobile alert. Only after Register succeeds does it pass the licence
 * path to FileManage.MoveTempBusinessLicense2Live, save the company details and bind the record.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.WeiXin;
using BrivaNor.BLL.Company;
using BrivaNor.Model.User.Enums;
using BrivaNor.Model.Weixin;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using System.Text.RegularExpressions;

namespace BrivaNor.M.Company.Register
{
    using Login = BrivaNor.BLL.WeiXin.Login;
    public partial class CreateByWeixin : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Weixin_Login_Model weixinModel = Login.Get(Request.QueryString["id"]);
                if (weixinModel == null)
                {
                    Response.Redirect("~/m/login.aspx");
                }
            }
        }

        #region 企业账户注册
        protected void btn_register_Click1(object sender, EventArgs e)
        {
            // Each field is trimmed and passed through StrEncode.FormatStr before validation, so
            // the checks and the stored values both see the formatted text.
            string name = StrEncode.FormatStr(t_Username.Text.Trim());
            string pwd = StrEncode.FormatStr(t_Pwd.Text.Trim());
            string pwd2 = StrEncode.FormatStr(t_Pwd2.Text.Trim());
            string qyname = StrEncode.FormatStr(t_CompanyName.Text.Trim());
            string qylxr = StrEncode.FormatStr(t_qylxr.Text.Trim());
            string qylxmobile = StrEncode.FormatStr(t_qylxmobile.Text.Trim());

            if (string.IsNullOrEmpty(name))
            {
                Js.JsWindows4Mobile(this, "请填写用户名");
                return;
            }
            // The account name passed to Register must be an email address.
            if (!RegexUtil.IsEmail(name))
            {
                Js.JsWindows4Mobile(this, "email格式不正确");
                return;
            }

            if (string.IsNullOrEmpty(pwd))
            {
                Js.JsWindows4Mobile(this, "请填写密码");
                return;
            }
            if (pwd != pwd2)
            {
                Js.JsWindows4Mobile(this, "验证密码填写不正确");
                return;
            }
            if (string.IsNullOrEmpty(qyname))
            {
                Js.JsWindows4Mobile(this, "请填写公司名称");
                return;
            }

            if (string.IsNullOrEmpty(qylxr))
            {
                Js.JsWindows4Mobile(this, "请填写联系人");
                return;
            }

            if (string.IsNullOrEmpty(qylxmobile))
            {
                Js.JsWindows4Mobile(this, "请填写联系人手机");
                return;
            }
            //正则验证
            bool isPhone = Regex.IsMatch(qylxmobile, "^1[358]\\d{9}$");
            // The pattern accepts 11 digits that start with 1 followed by 3, 5 or 8. For example,
            // 13812345678 passes, while 12812345678 and any 10-digit number fail.
            if (!isPhone)
            {
                Js.JsWindows4Mobile(this, "联系人手机号码格式不正确！");
                return;
            }

            string msg = "";
            // The record is loaded again at submit because Page_Load kept it only in a local
            // variable. A missing record ends the request with a redirect before any account is
            // created.
            Weixin_Login_Model weixinModel = Login.Get(Request.QueryString["id"]);
            if (weixinModel == null)
            {
                Response.Redirect("~/m/login.aspx");
                return;
            }
            if (BrivaNor.BLL.Company.Account.Register(name, pwd, ref msg))
            {
                //注册成功
                //保存营业执照
                string yyzz_physicalPath = t_yyzz_msg.Text.Trim();
                // t_yyzz_msg holds the uploaded licence path, and the same path is then stored
                // with the company details.
                FileManage.MoveTempBusinessLicense2Live(yyzz_physicalPath);

                //更新企业信息
                BLL.Company.Company.UpdateDetails4Register(name, qyname, qylxr, qylxmobile, yyzz_physicalPath);

                //绑定微信用户ID
                weixinModel.UserType = UserType.Company;
                weixinModel.UserPname = name;
                Login.Update(weixinModel);

                Response.Redirect("~/m/company/");
            }
            else
            {
                Js.JsWindows4Mobile(this, msg);
            }
        }
        #endregion
    }
}
