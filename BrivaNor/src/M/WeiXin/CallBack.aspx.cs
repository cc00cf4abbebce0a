/*
 * Answers WeChat's server URL check by echoing the echostr query value as plain text; a request
 * without it gets an empty response.
 */
using System;

namespace BrivaNor.M.WeiXin
{
    public class CallBack : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["echostr"]))
            {
                Response.ContentType = "text/plain";
                // nosniff stops browsers from reading the echoed text as another content type.
                Response.AddHeader("X-Content-Type-Options", "nosniff");
                Response.Write(Request.QueryString["echostr"]);
            }
        }
    }
}
