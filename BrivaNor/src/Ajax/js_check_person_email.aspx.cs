/*
 * Validates a registration email for an Ajax caller and writes one plain-text reply: the literal
 * ok when the email passes, otherwise the message of the first check that fails.
 */
using System;
using System.Web;
using BrivaNor.BLL.CommonFunction.Str;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace BrivaNor.Ajax
{
    public partial class js_check_person_email : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string r = "";
            string email = string.IsNullOrEmpty(Request.QueryString["email"]) ? "" : Request.QueryString["email"].ToString().ToLower().Trim();

            // The checks run in this order and stop at the first hit: blank input, a blocked
            // client address, Chinese characters, then an existing account.
            if (email == "")
            {
                r = "请填写Email";
            }
            else if (ClassLibrary1.strClass.ReplaceIP(System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"]))//IP是禁止用户名
            {
                r = "您已经被禁止注册";
            }
            else if (ClassLibrary1.strClass.IsChina(email))
            {
                r = "Email不能包含中文";
            }
            else if (BrivaNor.BLL.Person.Account.IsEmailExist(email))//email存在
            {
                r = "Email已经存在，请更换其它Email！";
            }
            else
            {
                r = "ok";//Email不存在
            }

            // Clear drops any page markup and End stops the request, so the body holds only the
            // reply text.
            Response.Clear();
            Response.Write(r);
            Response.End();
        }
    }
}
