// Stand-in for WeChat's OAuth web sign-in, which can't be reached here. Two addresses, as the mobile sign-in
// pages call them:
//   .../connect/oauth2/authorize?appid=&redirect_uri=&response_type=code&scope=&state=  (the browser is sent here)
//     shows a form where the WeChat user gives the openid to sign in with (what the WeChat app knows); on sending
//     it, a one-time code is made for that openid and the browser goes back to redirect_uri?code=..&state=..
//   .../sns/oauth2/access_token?appid=&secret=&code=&grant_type=authorization_code     (the site asks server-side)
//     answers {"access_token":..,"openid":..} for a code it made, else {"errcode":..,"errmsg":..}.
// The app id and secret it accepts are the site's own (~/Config/WeixinLogin.config, Weixin/ID and Weixin/key).
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Xml;

namespace WeixinLogin
{
    public class StandIn : IHttpHandler
    {
        static readonly Dictionary<string, string> codes = new Dictionary<string, string>();

        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            HttpRequest request = context.Request;
            HttpResponse response = context.Response;
            string path = request.Path.ToLowerInvariant();
            string app_id = "", app_secret = "";
            string config = context.Server.MapPath("~/Config/WeixinLogin.config");
            if (File.Exists(config))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(config);
                app_id = doc.SelectSingleNode("Weixin/ID").InnerText;
                app_secret = doc.SelectSingleNode("Weixin/key").InnerText;
            }

            if (path.EndsWith("/connect/oauth2/authorize"))
            {
                string redirect = request.QueryString["redirect_uri"];
                if (request.QueryString["appid"] != app_id || string.IsNullOrEmpty(redirect) || request.QueryString["response_type"] != "code")
                {
                    response.StatusCode = 400;
                    response.Write("invalid appid or redirect_uri");
                    return;
                }
                string openid = request.Form["openid"];
                if (request.HttpMethod != "POST" || string.IsNullOrEmpty(openid))
                {
                    response.ContentType = "text/html";
                    response.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\" /><title>WeChat</title></head><body>"
                        + "<form method=\"post\" action=\"" + HttpUtility.HtmlAttributeEncode(request.RawUrl) + "\">"
                        + "openid <input type=\"text\" name=\"openid\" /> <input type=\"submit\" value=\"OK\" /></form></body></html>");
                    return;
                }
                string code = Guid.NewGuid().ToString("N");
                lock (codes) codes[code] = openid;
                response.Redirect(redirect + (redirect.Contains("?") ? "&" : "?") + "code=" + code
                    + "&state=" + HttpUtility.UrlEncode(request.QueryString["state"] ?? ""));
                return;
            }

            if (path.EndsWith("/sns/oauth2/access_token"))
            {
                response.ContentType = "application/json";
                string code = request.QueryString["code"] ?? "", found = null;
                if (request.QueryString["appid"] != app_id || request.QueryString["secret"] != app_secret)
                {
                    response.Write("{\"errcode\":40125,\"errmsg\":\"invalid appsecret\"}");
                    return;
                }
                lock (codes)
                {
                    if (codes.TryGetValue(code, out found)) codes.Remove(code);
                }
                if (found == null)
                {
                    response.Write("{\"errcode\":40029,\"errmsg\":\"invalid code\"}");
                    return;
                }
                response.Write("{\"access_token\":\"" + Guid.NewGuid().ToString("N") + "\",\"expires_in\":7200,\"refresh_token\":\""
                    + Guid.NewGuid().ToString("N") + "\",\"openid\":\"" + HttpUtility.JavaScriptStringEncode(found) + "\",\"scope\":\"snsapi_base\"}");
                return;
            }

            response.StatusCode = 404;
        }
    }
}
