/*
 * Handles the QQ OAuth callback: once the returned state matches the session value, it exchanges
 * the code for an access token, asks the /oauth2.0/me endpoint for the openid, and redirects to
 * /Person/Default.aspx with that openid as the token parameter. A state mismatch, an error reply
 * or a missing openid returns without redirecting.
 */
using System;
using System.Xml;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net;
using System.IO;


using BrivaNor.BLL.Person;

using BrivaNor.Model.Person.Resume;
using BrivaNor.BLL.Person;

using BrivaNor.Model.SubSite;
using BrivaNor.BLL.SubSites;
using Model = BrivaNor.Model.Company.Company.Model;

namespace BrivaNor
{
    public class InterLogin1 : Class1
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Server.MapPath("~/Config/QQLogin.config")); 
            //xml文件的位置
            string grant_type = "authorization_code";
            string APPID = doc.SelectSingleNode("QQ/ID").InnerText;
            string key = doc.SelectSingleNode("QQ/key").InnerText;
            //申请的APP表示
            string redirect_uri =  "http://" + Request.Url.Authority +"/Person/Default.aspx" ;
            //回调地址
            string qcode = Request.QueryString["code"];
            string state = Session["QQState"] as string;
            if (state == null || state != Request.QueryString["state"]) return;//不是本人发起的登录
            // The token request is a plain GET whose query carries the app id, the secret from the
            // key node and the received code.
            string myurl = doc.SelectSingleNode("QQ/Url").InnerText + "/oauth2.0/token?grant_type=" + grant_type + "&client_id=" + APPID + "&client_secret=" + key + "&code=" + qcode + "&redirect_uri=" + redirect_uri;
            WebClient myWebClient = new WebClient();
            // Encoding.Default is the server's system code page, used to decode both replies.
            StreamReader sr = new StreamReader(myWebClient.OpenRead(myurl), System.Text.Encoding.Default);
            //注意这方法只能返回GET方法的url
            string strHtml = sr.ReadToEnd();
            sr.Close();
            if (strHtml.Contains("error"))
            {
                return;
            }
            // Takes 32 characters from index 13, the length of access_token=, so the reply must
            // start with that name and hold at least 32 more characters, or Substring throws.
            strHtml = strHtml.Substring(13, 32);
            StreamReader openid = new StreamReader(myWebClient.OpenRead(doc.SelectSingleNode("QQ/Url").InnerText + "/oauth2.0/me?access_token=" + strHtml), System.Text.Encoding.Default);
            //注意这方法只能返回GET方法的url
            strHtml = openid.ReadToEnd();
            openid.Close();
            string Strsub = "\"openid\":\"";
            // LastIndexOf finds the "openid":" marker in the /me reply; the 32 characters after
            // its 10 characters are taken as the openid.
            int length = strHtml.LastIndexOf(Strsub);
            if (length < 0)
            {
                return;
            }
            strHtml = strHtml.Substring(length + Strsub.Length, 32);
            Response.Redirect(redirect_uri + "?token=" + strHtml);
        }

    }
}
