/*
 * Finishes the QQ sign-in that InterLogin starts. It checks the returned state against the
 * session, trades the authorization code for an access token, and then asks QQ for the user's
 * openid with that token. Both calls share one WebClient and read replies with the system default
 * encoding. The page redirects to /Person/Default.aspx carrying the openid only when the state
 * matches and the openid marker is found; otherwise it returns without redirecting.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Net;
using System.IO;
namespace BrivaNor
{
    public class InterLogin1 : Class1
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Server.MapPath("~/Config/QQLogin.config"));
            string strGrantType = "authorization_code";
            string strClientID = xmlDoc.SelectSingleNode("QQ/ID").InnerText;
            string strClientSecret = xmlDoc.SelectSingleNode("QQ/key").InnerText;
            string strHostUrl = "http://" + Request.Url.Host + "/Person/Default.aspx";
            string strCode = Request.QueryString["code"];
            string state = Session["QQState"] as string;
            // A missing session value or a different state ends the request here, before any call
            // to QQ.
            if (state == null || state != Request.QueryString["state"]) return;//不是本人发起的登录
            string strTargetUrl = "https://graph.qq.com/oauth2.0/token?grant_type=" + strGrantType + "&client_id=" + strClientID + "&client_secret=" + strClientSecret + "&code=" + strCode + "&redirect_uri=" + strHostUrl ?? "";

            //1.Get Access Token
            WebClient WebClientObj = new WebClient();
            Stream sout = null;

            sout = WebClientObj.OpenRead(strTargetUrl); //在线

            StreamReader readerObj = new StreamReader(sout, System.Text.Encoding.Default);
            string accesstoken = readerObj.ReadToEnd();
            readerObj.Close();

            if (accesstoken.Contains("error") == false)
            {
                // "access_token=" is 13 characters, so this takes the 32 characters that follow
                // it; a reply shorter than 45 characters throws ArgumentOutOfRangeException.
                string subos = accesstoken.Substring(13, 32);
                accesstoken = subos;
            }

            //2.Get OpenID
            sout = WebClientObj.OpenRead("https://graph.qq.com/oauth2.0/me?access_token=" + accesstoken ?? ""); //在线
            readerObj = new StreamReader(sout, System.Text.Encoding.Default);
            accesstoken = readerObj.ReadToEnd();
            readerObj.Close();

            string StrForwardFlag = "\"openid\":\"";
            // The marker is 10 characters long, so if it sits at index 40 the openid is read from
            // index 50 for 32 characters.
            int m = accesstoken.LastIndexOf(StrForwardFlag);
            if (m < 0)
            {
                return;
            }
            accesstoken = accesstoken.Substring(m + StrForwardFlag.Length, 32);
            // The token query parameter carries the openid, not the access token.
            Response.Redirect(strHostUrl + "?token=" + accesstoken ?? "");

        }


    }
}
