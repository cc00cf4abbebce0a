/*
 * Completes the QQ rebinding started by updateQQ. It checks the returned state against the one
 * kept in session and trades the authorization code for an access token. It then uses that token
 * to read the user's openid, writes the openid into Person_Login.token for the signed-in user, and
 * shows a message before redirecting with it.
 */
using System;
using System.Data;
using System.Net;
using System.Text;

using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Data.Common;
using System.Data.SqlClient;
namespace BrivaNor.Person
{
    public class UpdateQQ1 : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            
            XmlDocument xd = new XmlDocument();
            // QQ/ID, QQ/key and QQ/Url must all exist in this file; a missing node makes
            // SelectSingleNode return null, and reading its InnerText then throws.
            xd.Load(Server.MapPath("~/Config/QQLogin.config"));
            string grant_type = "authorization_code";
            string client_id = xd.SelectSingleNode("QQ/ID").InnerText; ; //你自己申请的AppId
            string client_secret = xd.SelectSingleNode("QQ/key").InnerText; //你自己申请的appkey
            //登录成功后回调的地址，及自己申请appkey时填的“网站回调域”
            string redirect_uri = "http://" + Request.Url.Authority + "/Person/Default.aspx";
            string code = Request.QueryString["code"];//QQ服务器返还的code
            string state = Session["QQState"] as string;
            // Ends the page before any network call when the session holds no state or the query's
            // state differs from it.
            if (state == null || state != Request.QueryString["state"]) return;//不是本人发起的绑定
            string token_url = xd.SelectSingleNode("QQ/Url").InnerText + "/oauth2.0/token?grant_type=" + grant_type + "&client_id=" + client_id + "&client_secret=" + client_secret + "&code=" + code + "&redirect_uri=" + redirect_uri;
            //向token_url发送  //https请求，QQ服务器返回token
           

            using (WebClient webClient = new WebClient())
            {
            StreamReader MyReader = new StreamReader(webClient.OpenRead(token_url), System.Text.Encoding.Default);
            string strHtml;
            using (MyReader) strHtml = MyReader.ReadToEnd();

            // Any response that contains "error" skips the rest, so the user sees nothing and no
            // row changes.
            if (!strHtml.Contains("error"))
            {
                // The token is taken as the 32 characters starting at offset 13, so a response
                // shorter than 45 characters throws here, outside the try block.
                string token = strHtml.Substring(13, 32);  //QQ服务器返回的token


                strHtml = token;
                //向openid_url发送https请求，QQ服务器回返回openid
                string openid_url = xd.SelectSingleNode("QQ/Url").InnerText + "/oauth2.0/me?access_token=" + strHtml;
                MyReader = new StreamReader(webClient.OpenRead(openid_url), System.Text.Encoding.Default);
                using (MyReader) strHtml = MyReader.ReadToEnd();

                string src = "\"openid\":\"";
                int strat = strHtml.LastIndexOf(src);  //QQ服务器返回的openid
                // From here token holds the openid, not the access token; the openid is what the
                // update stores and what the redirect carries.
                token = strHtml.Substring(strat + src.Length, 32);

                
                try
                {
                    BrivaNor.Code.DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, "update Person_Login set token=@token where username=@username", new DbParameter[] { new SqlParameter("@token", token), new SqlParameter("@username", (object)BrivaNor.BLL.Person.Account.GetCurrentUserUsername() ?? string.Empty) });
                    JsWindows("重新绑定QQ成功", redirect_uri  + "?token=" + token);
                }
                catch (Exception ex)
                {
                    JsWindows("出现异常：" + ex.Message);
                }
            }
            }
        }
    }
}
