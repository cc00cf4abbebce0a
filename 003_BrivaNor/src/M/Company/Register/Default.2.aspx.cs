using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;


namespace BrivaNor.M.Company.Register
{
    public partial class Default : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
               
            }
        }
        protected void btn_register_Click1(object sender, EventArgs e)
        {
            //***验证码 Start***
            string inputvcode = ucode.Text.ToLower();
            if (Request.Cookies["yzmCookiestr"] == null || inputvcode != Request.Cookies["yzmCookiestr"]["ImgCode"].ToString())
            {
                l_vcode.Text = "验证码错误！";
                return;
            }
            //***验证码 End***

            //***检查营业执照 Start***
            if (t_yyzz_msg.Text.Trim() == "")
            {
                Js.JsWindows4Mobile(this, "请首先上传营业执照");
                return;
            }
            if (!IsPlainFileName(t_yyzz_msg.Text.Trim()))
            {
                Js.JsWindows4Mobile(this, "请首先上传营业执照");
                return;
            }
            //***检查营业执照 End***

            string username = StrEncode.FormatStr(t_Username.Text.Trim());
            string pwd = StrEncode.FormatStr(t_Pwd.Text.Trim());
            string pwd2 = StrEncode.FormatStr(t_Pwd2.Text.Trim());
            string companyname = StrEncode.FormatStr(t_CompanyName.Text.Trim());
            string lxr = StrEncode.FormatStr(t_qylxr.Text.Trim());
            string lxrmobile = StrEncode.FormatStr(t_qylxmobile.Text.Trim());

            if (string.IsNullOrEmpty(username))
            {
                Js.JsWindows4Mobile(this, "请填写用户名");
                return;
            }
            if (!RegexUtil.IsEmail(username))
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

            if (string.IsNullOrEmpty(companyname))
            {
                Js.JsWindows4Mobile(this, "请填写公司名称");
                return;
            }

            if (string.IsNullOrEmpty(lxr))
            {
                Js.JsWindows4Mobile(this, "请填写联系人");
                return;
            }
            if (string.IsNullOrEmpty(lxrmobile))
            {
                Js.JsWindows4Mobile(this, "请填写联系人手机");
                return;
            }

            if (!System.Text.RegularExpressions.Regex.IsMatch(lxrmobile, @"^[1]+[3,5,8]+\d{9}"))
            {
                Js.JsWindows4Mobile(this, "联系人手机号码格式不正确！");
                return;
            }

            //检查通过，准备注册
            string message = "";
            if (BLL.Company.Account.Register(username, pwd, ref message))
            {   //注册成功
                //***转存营业执照 Start***
                string filename = t_yyzz_msg.Text.Trim();
                BrivaNor.BLL.Company.FileManage.MoveTempBusinessLicense2Live(filename);
                //***转存营业执照 End***

                BLL.Company.Company.UpdateDetails4Register(username, companyname, lxr, lxrmobile, filename);

                Response.Redirect("~/m/company/");
                return;
            }
            else
            {
                Js.JsWindows4Mobile(this, message);
                return;
            }
        }

        private static bool IsPlainFileName(string name)
        {
            return name != "." && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
