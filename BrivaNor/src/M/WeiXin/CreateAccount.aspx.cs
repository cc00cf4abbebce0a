/*
 * Keeps the id query value, which is the openid that SigninCallback passes, in a public field.
 */
using System;

namespace BrivaNor.M.WeiXin
{
    public class CreateAccount : System.Web.UI.Page
    {
        public string id = "";

        protected void Page_Load(object sender, EventArgs e)
        {
           id = Request.QueryString["id"];
        }
    }
}
