/*
 * Handles the QQ authorization callback. It first requires the returned state to match the one
 * stored in the session. It exchanges the code for an access token using the client id and secret
 * from config, then asks the QQ /me endpoint for the user's openid. The openid is stored as the
 * current user's token in Person_Login. The user is then alerted and pointed to the dashboard with
 * that value as "token", the parameter Default.aspx uses to sign a user in.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net;
using System.Xml;
using System.IO;
using BrivaNor.Code;
using ClassLibrary1;
using BrivaNor.BLL.Person;

namespace BrivaNor.Person
{
    public partial class UpdateQQ1 : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(Server.MapPath("~/Config/QQLogin.config"));
            string str_grant_type = "authorization_code";
            string str_client_id = xmldoc.SelectSingleNode("QQ/ID").InnerText;
            string str_client_secret = xmldoc.SelectSingleNode("QQ/key").InnerText;
            // This dashboard URL is sent in the token request and is also the target passed with
            // the success alert.
            string str_redirect_uri = "http://" + Request.Url.Host + "/Person/Default.aspx";     //返回地址
            string str_code = Request.QueryString["code"];
            string str_state = Session["QQState"] as string;
            // A missing or different state ends the handler with no request to QQ and no database
            // change.
            if (str_state == null || str_state != Request.QueryString["state"]) return;//不是本人发起的绑定
            string url = "https://graph.qq.com/oauth2.0/token?grant_type=" + str_grant_type + "&client_id=" + str_client_id + "&client_secret=" + str_client_secret + "&code=" + str_code + "&redirect_uri=" + str_redirect_uri+"" ?? "";

            using (WebClient wc=new WebClient())       //引用System.Net
            {
            Stream objstream = null;
            objstream = wc.OpenRead(url);
            StreamReader objsr = new StreamReader(objstream, System.Text.Encoding.Default);
            string str_strresponse;
            using (objsr) str_strresponse = objsr.ReadToEnd();

            // Any response containing "error" is skipped, and the page returns with no message.
            if (!str_strresponse.Contains("error"))
            {
                // The access token is cut from the response at a fixed offset with a fixed length
                // of 32 characters. A shorter response throws here, outside the try below.
                string token = str_strresponse.Substring(13, 32);
                str_strresponse = token;

                objstream = wc.OpenRead("https://graph.qq.com/oauth2.0/me?access_token=" + str_strresponse+"" ?? "");
                objsr = new StreamReader(objstream, System.Text.Encoding.Default);
                using (objsr) str_strresponse = objsr.ReadToEnd();
                string strSign = "\"openid\":\"";
                // The last "openid":" marker is located, and the 32 characters after it are taken
                // as the openid.
                int nAtsignPos = str_strresponse.LastIndexOf(strSign);

                token = str_strresponse.Substring(nAtsignPos + strSign.Length, 32);


                try
                {
                    // The parameterized update stores the openid in the token column; this is the
                    // value Default.aspx later looks up to find the username.
                    DbHelper.ExecuteNonQuery(CommandType.Text, "update Person_Login set token=@token where username=@username",
                        new SqlParameter("@token", token),
                        new SqlParameter("@username", (object)Account.GetCurrentUserUsername() ?? ""));
                    JsWindows("重新绑定QQ成功",str_redirect_uri+"?token="+token+"" ?? "");
                }
                catch(Exception ex)
                {
                    // A failed update is reported in an alert that includes the exception message.
                    JsWindows("出现异常：" + ex.Message);
                }
            }
            }
        }
    }
}
