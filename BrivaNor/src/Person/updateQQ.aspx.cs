/*
 * Starts rebinding the account to QQ. It stores a fresh random state in session and builds the
 * authorization URL, whose callback is the updateQQ1.aspx page, then redirects the browser to it
 * and ends this response.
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
    public class updateQQ : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            XmlDocument xd = new XmlDocument();
            xd.Load(Server.MapPath("~/Config/QQLogin.config"));
            // client_id holds "code" and is sent as response_type, while client_secret holds the
            // QQ/ID value and is sent as client_id.
            string client_id = "code";
            string client_secret = xd.SelectSingleNode("QQ/ID").InnerText; 
            //你注册时的appID
            string redirect_uri = "http://" + Request.Url.Authority + "/Person/updateQQ1.aspx";

            Session["QQState"] = Guid.NewGuid().ToString("N");//回调时核对，确认是本人发起的绑定
            string url = xd.SelectSingleNode("QQ/Url").InnerText + "/oauth2.0/authorize?response_type=" + client_id + "&client_id=" + client_secret + "&redirect_uri=" + redirect_uri + "&state=" + Session["QQState"];

            Response.Redirect(url, true);
        }
    }
}
