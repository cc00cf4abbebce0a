/*
 * Registers a new personal account and links it to the WeChat login record named by the id query
 * string. The first load redirects to the mobile login page when no such record exists. After a
 * successful registration, the record gets the personal user type and the new username, and the
 * user goes to the person area.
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
    public partial class CreateByWeixin : BrivaNor.M.Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string s_ProxyName = Request.QueryString["id"];
                var user = BrivaNor.BLL.WeiXin.Login.Get(s_ProxyName);
                if (user == null)
                {
                    Response.Redirect("~/m/login.aspx");
                }
            }
        }

        protected void btn_register_Click1(object sender, EventArgs e)
        {
            string requestResult = "";
            // The username is trimmed the same way when it is stored on the login record, so the
            // account and the link hold the same value; on failure the message Register returned
            // through ref is shown.
            if (BrivaNor.BLL.Person.Account.Register(t_Username.Text.Trim(), t_Pwd.Text.Trim(), T_Email.Text.Trim(), ref requestResult))
            {
                var user = BrivaNor.BLL.WeiXin.Login.Get(Request.QueryString["id"]);
                user.UserType = BrivaNor.Model.User.Enums.UserType.personal;
                user.UserPname = t_Username.Text.Trim();
                BrivaNor.BLL.WeiXin.Login.Update(user);
                Response.Redirect("~/m/person/");
            }
            else
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, requestResult);
            }
        }
    }
}
