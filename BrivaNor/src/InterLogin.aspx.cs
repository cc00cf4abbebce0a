/*
 * Starts QQ OAuth login: reads the app id and service base URL from ~/Config/QQLogin.config and
 * redirects the browser to the authorization endpoint, naming InterLogin1.aspx on this host as the
 * callback.
 */
using System;
using System.Xml;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor
{
    public class InterLogin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Server.MapPath("~/Config/QQLogin.config"));
            //xml文件的位置
            string response_type = "code";
            string APPID = doc.SelectSingleNode("QQ/ID").InnerText;
            //申请的APP表示
            string redirect_uri = "http://" + Request.Url.Authority + "/InterLogin1.aspx";
            //回调地址
            Session["QQState"] = Guid.NewGuid().ToString("N");//回调时核对，确认是本人发起的登录
            // The state sent here is the 32-hex-digit GUID just stored in the session, which
            // InterLogin1 compares with the state returned in the query string.
            string url = doc.SelectSingleNode("QQ/Url").InnerText + "/oauth2.0/authorize?response_type=" + response_type + "&client_id=" + APPID + "&redirect_uri=" + redirect_uri + "&state=" + Session["QQState"];
            //获取QQ授权用户的url 
            Response.Redirect(url);
        }

    }
}
