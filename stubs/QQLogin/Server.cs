// Stand-in for QQ's sign-in service (OAuth 2.0 as the site's QQ pages call it), on 127.0.0.1:
//   GET /oauth2.0/authorize?response_type=code&client_id=..&redirect_uri=..[&state=..]  -> a form asking the QQ number (uin);
//       with &uin=.. it sends the browser to redirect_uri?code=<code>, and &state=.. as it was given
//   GET /oauth2.0/token?grant_type=authorization_code&client_id=..&client_secret=..&code=..&redirect_uri=..
//       -> "access_token=<32 hex>&expires_in=7776000&refresh_token=<32 hex>", or "callback( {"error":100019,...} );"
//   GET /oauth2.0/me?access_token=..  -> "callback( {"client_id":"..","openid":"<32 hex>"} );"
// A QQ number always gets the same openid; codes and tokens are kept in memory while it runs.
using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace QQLogin;

public static class Server
{
    static readonly ConcurrentDictionary<string, (string uin, string client)> codes = new(), tokens = new();

    /// <summary>Serves on http://127.0.0.1:<paramref name="port"/>/ until the listener is stopped.</summary>
    public static HttpListener Start(int port)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task.Run(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch { break; }
                try { Answer(context); } catch { context.Response.StatusCode = 500; }
                context.Response.Close();
            }
        });
        return listener;
    }

    static void Answer(HttpListenerContext context)
    {
        var q = context.Request.QueryString;
        string body;
        switch (context.Request.Url.AbsolutePath.ToLowerInvariant())
        {
            case "/oauth2.0/authorize":
                if (string.IsNullOrEmpty(q["uin"]))
                {
                    body = "<form method=\"get\"><input type=\"hidden\" name=\"response_type\" value=\"" + WebUtility.HtmlEncode(q["response_type"]) + "\" />"
                         + "<input type=\"hidden\" name=\"client_id\" value=\"" + WebUtility.HtmlEncode(q["client_id"]) + "\" />"
                         + "<input type=\"hidden\" name=\"redirect_uri\" value=\"" + WebUtility.HtmlEncode(q["redirect_uri"]) + "\" />"
                         + (q["state"] == null ? "" : "<input type=\"hidden\" name=\"state\" value=\"" + WebUtility.HtmlEncode(q["state"]) + "\" />")
                         + "QQ: <input name=\"uin\" /><input type=\"submit\" value=\"授权并登录\" /></form>";
                    break;
                }
                string code = Hex();
                codes[code] = (q["uin"], q["client_id"]);
                string back = q["redirect_uri"] ?? "";
                context.Response.Redirect(back + (back.Contains('?') ? "&" : "?") + "code=" + code + (q["state"] == null ? "" : "&state=" + Uri.EscapeDataString(q["state"])));
                return;
            case "/oauth2.0/token":
                if (q["code"] != null && codes.TryRemove(q["code"], out var user) && user.client == q["client_id"])
                {
                    string token = Hex();
                    tokens[token] = user;
                    body = "access_token=" + token + "&expires_in=7776000&refresh_token=" + Hex();
                }
                else
                {
                    body = "callback( {\"error\":100019,\"error_description\":\"code to access token error\"} );";
                }
                break;
            case "/oauth2.0/me":
                body = q["access_token"] != null && tokens.TryGetValue(q["access_token"], out var owner)
                    ? "callback( {\"client_id\":\"" + owner.client + "\",\"openid\":\"" + OpenId(owner.uin) + "\"} );"
                    : "callback( {\"error\":100016,\"error_description\":\"access token check failed\"} );";
                break;
            default:
                context.Response.StatusCode = 404;
                return;
        }
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        context.Response.ContentType = "text/html; charset=utf-8";
        context.Response.OutputStream.Write(bytes);
    }

    static string Hex() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16));

    /// <summary>The openid of a QQ number: 32 hex characters, the same each time.</summary>
    public static string OpenId(string uin) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("qq:" + uin)));
}

static class Program
{
    /// <summary>dotnet QQLogin.dll [port]: serves until Ctrl-C (port 8090 when none is given).</summary>
    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
        Server.Start(port);
        Console.WriteLine("QQ sign-in stand-in on http://127.0.0.1:" + port + "/");
        Thread.Sleep(Timeout.Infinite);
    }
}
