/*
 * Lets a visitor who arrives with a WeiXin login record id in the query string bind that record to
 * an existing company account. Page_Load sends the visitor to the mobile login page when no record
 * matches the id. The login button checks the typed credentials, stamps the record with the
 * company user type and username, saves it, and then signs the user in.
 */
using BrivaNor.BLL;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.WeiXin;
using BrivaNor.Model.User.Enums;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.M.Company.Register
{
    using Account = BrivaNor.BLL.Company.Account;
    public partial class BindByWeixin : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The id comes only from the query string, so the same lookup is repeated on
                // postback.
                var model = BrivaNor.BLL.WeiXin.Login.Get(Request.QueryString["id"]);
                if (model == null)
                {
                    // Response.Redirect with one argument ends the current response, so nothing
                    // after it runs.
                    Response.Redirect("~/m/login.aspx");
                }
            }
        }

        protected void btn_login_click(object sender, EventArgs e)
        {
            string username = t_Username.Text.Trim();
            string pwd = t_Pwd.Text.Trim();
            if (username == "")
            {
                // An empty username or password stops the handler before any credential check.
                Js.JsWindows4Mobile(this, "请填写用户名");
                return;
            }
            if (pwd == "")
            {
                Js.JsWindows4Mobile(this, "请填写密码");
                return;
            }

            string message = "";
            // On failure the method fills message, and that text is shown to the user in the else
            // branch.
            if (Account.CheckUserNameAndPassword(username, pwd, ref message))
            {
                // The record is fetched again here because it may have disappeared since the page
                // first loaded.
                var model = BrivaNor.BLL.WeiXin.Login.Get(Request.QueryString["id"]);
                if (model == null)
                {
                    Response.Redirect("~/m/login.aspx");
                    return;
                }
                model.UserType = UserType.Company;
                model.UserPname = username;
                BrivaNor.BLL.WeiXin.Login.Update(model);

                // Signing in happens only after the binding is saved, so the bound record already
                // names this user.
                Account.SigninAndGoPage(username, "~/m/company/");
            }
            else
            {
                Js.JsWindows4Mobile(this, message);
            }
        }
    }
}
