/*
 * Starts a QQ OAuth 2.0 sign-in by reading the client ID from the config XML and storing a fresh
 * state value in the session. It then redirects the browser to the QQ authorize endpoint, asking
 * for a code and a callback to InterLogin1.aspx on the same host.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
namespace BrivaNor
{
    public class InterLogin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Server.MapPath("~/Config/QQLogin.config"));
            string strResponseType = "code";
            string strClientID = xmlDoc.SelectSingleNode("QQ/ID").InnerText;

            string strHostUrl = "http://" + Request.Url.Host + "/InterLogin1.aspx";//获取主机地址、域名

            // The "N" format gives 32 hex digits with no hyphens, and InterLogin1 compares this
            // value with the returned state.
            Session["QQState"] = Guid.NewGuid().ToString("N");//回调时核对，确认是本人发起的登录
            string strTargetUrl = "https://graph.qq.com/oauth2.0/authorize?response_type=" + strResponseType + "&client_id=" + strClientID + "&redirect_uri=" + strHostUrl + "&state=" + Session["QQState"] ?? "";
            // Passing true ends the response, so no later page processing runs.
            Response.Redirect(strTargetUrl, true);

        }
    }
}
