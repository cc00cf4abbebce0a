/*
 * Starts rebinding a QQ account. It reads the client id from the QQLogin config file and stores a
 * new random state value in the session. It then redirects to the QQ authorize endpoint, asking
 * for an authorization code to be returned to UpdateQQ1.aspx on the same host.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;

namespace BrivaNor.Person
{
    public partial class updateQQ : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(Server.MapPath("~/Config/QQLogin.config"));
            string str_response_type = "code";
            string str_client_id = xmldoc.SelectSingleNode("QQ/ID").InnerText;
            string str_redirect_uri = "http://" + Request.Url.Host + "/Person/updateQQ1.aspx";     //返回地址
            // The callback page compares the returned state with this value and stops unless they
            // are equal.
            Session["QQState"] = Guid.NewGuid().ToString("N");//回调时核对，确认是本人发起的绑定
            string url = "https://graph.qq.com/oauth2.0/authorize?response_type=" + str_response_type + "&client_id=" + str_client_id + "&redirect_uri=" + str_redirect_uri + "&state=" + Session["QQState"] + "" ?? "";
            // Passing true ends this response immediately after the redirect.
            Response.Redirect(url, true);
        }
    }
}
