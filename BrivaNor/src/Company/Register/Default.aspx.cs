/*
 * Handles company sign-up. A request with action=sendYZM in the query string sends an SMS code to
 * the T_mobile value and answers through c1.JsonWrite. The register button checks that t_yyzz_msg
 * holds an uploaded licence path, cleans and validates the form fields in order, creates the
 * account, moves the licence from temporary to live storage, saves the company details and
 * redirects to successfully.aspx. Each failed check shows a message and stops there.
 */
using System;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.CommonFunction.WebPage;
using System.Data.SqlClient;
using LitJson;
using BrivaNor.BLL.Company;
using System.Web;
using BrivaNor.Code;
namespace BrivaNor.Company.Register
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Request.QueryString["action"] == "sendYZM")
            {

                if (!string.IsNullOrEmpty(Request["T_mobile"]))
                {
                    // The second '|'-separated part of the application's "sitekey" value is parsed
                    // as an int and passed to sendSMS, so that value needs at least one '|'
                    // followed by an integer. The reply is parsed as JSON with LitJson.
                    JsonData json = LitJson.JsonMapper.ToObject(BrivaNor.Code.SMS.sendSMS(Request["T_mobile"], int.Parse(HttpContext.Current.Application["sitekey"].ToString().Split('|')[1]), ""));
                    // An error_code of 0 counts as sent; any other code shows the reply's reason
                    // field.
                    if (int.Parse(json["error_code"].ToString()) == 0)
                    {
                        c1.JsonWrite(0, "已发送验证到手机，请注意查收");
                    }
                    else
                    {
                        c1.JsonWrite(-1, json["reason"].ToString());
                    }
                }
                else
                {
                    c1.JsonWrite(-1, "手机号码空的怎么发送短信？");
                }
                
            }

           


        }

        protected void btn_register_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (t_yyzz_msg.Text.Trim() == "")
            {
                Js.JsWindows("请首先上传营业执照");
                return; 
            }
            // Each field is trimmed and then passed through StrEncode.FormatStr, and the checks
            // below test the formatted values, so the two passwords are compared after formatting.
            string username = StrEncode.FormatStr(t_Username.Text.Trim());
            string pwd = StrEncode.FormatStr(t_Pwd.Text.Trim());
            string pwd2 = StrEncode.FormatStr(t_Pwd2.Text.Trim());
            string companyName = StrEncode.FormatStr(t_CompanyName.Text.Trim());
            string qylxr=StrEncode.FormatStr(t_qylxr.Text.Trim());
            string qylxmobile = StrEncode.FormatStr(t_qylxmobile.Text.Trim());
         
            if (string.IsNullOrEmpty(username) )
            {
                Js.JsWindows("请填写email");
                return;
            }
          
            if (!RegexUtil.IsEmail(username))
            {
                Js.JsWindows("email格式不正确");
                return;
            }
          
            if (string.IsNullOrEmpty(pwd) )
            {
                Js.JsWindows("请填写密码");
                return;
            }
            if (pwd != pwd2)
            {
                Js.JsWindows("验证密码填写不正确");
                return;
            }
            if (string.IsNullOrEmpty(companyName) )
            {
                Js.JsWindows("请填写公司名称");
                return;
            }
            if (string.IsNullOrEmpty(qylxr) )
            {
                Js.JsWindows("请填写联系人");
                return;
            }
            if (string.IsNullOrEmpty(qylxmobile))
            {
                Js.JsWindows("请填写联系人手机");
                return;
            }

            // Needs exactly 11 digits, starting with 1 and then 3, 5, 6 or 8, e.g. "15912345678".
            if (!System.Text.RegularExpressions.Regex.IsMatch(qylxmobile, @"^1[3568]\d{9}$"))
            {
                Js.RichJsWindows(this, "联系人手机号码格式不正确！");
                return;
            }

            //检验用户名是否已经存在
            string error_msg = "";
            // error_msg is filled by Register on failure and shown to the user. The licence move
            // and the detail update run only after the account has been created.
            if (BLL.Company.Account.Register(username, pwd,ref error_msg))
            {
                string file_url = t_yyzz_msg.Text.Trim();
                FileManage.MoveTempBusinessLicense2Live(file_url);
               
                BLL.Company.Company.UpdateDetails4Register(username,  companyName, qylxr,qylxmobile,file_url);

                Response.Redirect("successfully.aspx");
               
            }
            else
            {
                Js.JsWindows(error_msg);
            }
        }

        Class1 c1 = new Class1();
    }
}
