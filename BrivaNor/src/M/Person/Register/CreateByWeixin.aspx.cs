/*
 * Registers a new seeker account and ties it to the WeChat login record given by the "id" query
 * value. On first load the visitor is sent to the login page when no record matches. After a
 * successful Register, the record is loaded again, marked as a person, given the new username and
 * saved, and the user goes to the seeker home page. A failure shows the message Register returned.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person;

namespace BrivaNor.M.Person.Register
{
    public class CreateByWeixin : Class1 // System.Web.UI.Page
    {
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox t_Username;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected TextBox T_Email;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox t_Pwd;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected CompareValidator CompareValidator2;
        protected TextBox t_Pwd2;
        protected Button btn_register;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.IsPostBack == false)
            {
                Model.Weixin.Weixin_Login_Model model = BLL.WeiXin.Login.Get(this.Request.QueryString["id"]);
                if (model == null)
                {
                    this.Response.Redirect("~/m/login.aspx");
                }
            }
        }
        /// <summary>
        /// 注册
        /// </summary>
        protected void btn_register_Click1(object sender, EventArgs e)
        {
            // Register fills pError by reference when it returns false.
            string pError = "";
            Model.Weixin.Weixin_Login_Model model = BLL.WeiXin.Login.Get(this.Request.QueryString["id"]);
            if (model == null)
            {
                this.Response.Redirect("~/m/login.aspx");
                return;
            }
            //注册账户
            if (BrivaNor.BLL.Person.Account.Register(t_Username.Text.Trim(), t_Pwd.Text.Trim(), T_Email.Text.Trim(), ref pError, null, ""))
            {
                //保存关系
                model.UserType = Model.User.Enums.UserType.Person;
                // Stores the same trimmed username that was passed to Register, so the link names
                // the account just created.
                model.UserPname = t_Username.Text.Trim();
                BLL.WeiXin.Login.Update(model);

                Response.Redirect("~/m/person/");
            }
            else
            {
                Js.JsWindows4Mobile(this, pError);
            }
        }
    }
}
