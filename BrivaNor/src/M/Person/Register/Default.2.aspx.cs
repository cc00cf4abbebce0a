/*
 * Mobile registration page that checks an image verification code before calling Register and
 * redirects to the person area on success.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.M.Person.Register
{
    public partial class Default : BrivaNor.M.Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            }
        }

        protected void btn_register_Click1(object sender, EventArgs e)
        {
            // The input is lowercased but not trimmed before it is compared with the ImgCode value
            // of the yzmCookiestr cookie, so a match needs that value in lowercase. A missing
            // cookie counts as a wrong code.
            string id = ucode.Text.ToLower();
            if ((Request.Cookies["yzmCookiestr"] == null) || (id != Request.Cookies["yzmCookiestr"]["ImgCode"].ToString()))
            {
                this.l_vcode.Text = "验证码错误！";
            }
            else
            {
                string requestResult = "";
                if (BrivaNor.BLL.Person.Account.Register(t_Username.Text.Trim(), t_Pwd.Text.Trim(), T_Email.Text.Trim(), ref requestResult))
                {
                    Response.Redirect("~/m/person/");
                }
                else
                {
                    // Register reports its reason through requestResult, which is shown in a
                    // mobile alert.
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, requestResult);
                }
            }
        }
    }
}
