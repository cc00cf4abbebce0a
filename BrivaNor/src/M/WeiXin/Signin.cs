/*
 * Pages for WeChat OAuth sign-in on the mobile site. GoUrl and GoSignin send the browser to the
 * WeChat authorize endpoint with signincallback.aspx as the return address, and GoUrl first skips
 * this for an already signed-in user. SigninCallback trades the returned code for an openid
 * through GetAccessToken and looks up the linked local account. It then signs that account in, or
 * sends the user to CreateAccount with the openid. Config loads the app id and secret into static
 * fields, and each page constructs one before building a URL from them.
 */
using BrivaNor.M.WeiXin.Models;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using BrivaNor.Model.Weixin;
using BrivaNor.BLL.WeiXin;
using BrivaNor.M.WeiXin.BLL;
using BrivaNor.Model.User.Enums;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.M.WeiXin
{
    public class Signin
    {
        
    }

    /// <summary>
    /// Echoes the echostr query value back, HTML-encoded, when one is present. Without it the
    /// response body is empty.
    /// </summary>
    public class CallBack : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["echostr"]))
            {
                Response.Write(HttpUtility.HtmlEncode(Request.QueryString["echostr"]));
            }
        }
    }

    public class Config
    {
        /// <summary>
        /// These are static, so every request shares them. Each Config construction overwrites both
        /// fields, and if the file is missing they keep their earlier values, which start as "".
        /// </summary>
        public static string app_id = "";
        public static string app_secret = "";
        public Config()
        {
            string path = System.Web.HttpContext.Current.Server.MapPath("~/Config/WeixinLogin.config");
            if (System.IO.File.Exists(path))
            {
                System.Xml.XmlDataDocument xmldoc = new System.Xml.XmlDataDocument();
                xmldoc.Load(path);
                // If the Weixin/ID or Weixin/key node is missing, the cast yields null and reading
                // InnerText throws.
                app_id = (xmldoc.SelectSingleNode("Weixin/ID") as XmlNode).InnerText;
                app_secret = (xmldoc.SelectSingleNode("Weixin/key") as XmlNode).InnerText;
            }
        }
    }

    public partial class CreateAccount : System.Web.UI.Page
    {
        public string id = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // id holds the raw id query value, which SigninCallback sets to the openid. It is null
            // when the value is absent.
            id = Request.QueryString["id"];
        }
    }

    public class GoUrl : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Here "code" is a link key for Links.GetUrl, not an OAuth code.
            string to = Request.QueryString["code"];
            if (BrivaNor.BLL.Company.Account.IsLogin() || BrivaNor.BLL.Person.Account.IsLogin())
            {
                // A signed-in user goes straight to the linked page; a key with no link, where
                // GetUrl gives "", falls back to "~/m/".
                string url = BrivaNor.BLL.WeiXin.Links.GetUrl(to);
                if (url == "")
                {
                    url = "~/m/";
                }
                Response.Redirect(url);
            }
            else
            {
                Config weixin_cfg = new Config();
                // The callback always uses http on the current host and port, since Authority
                // includes the port.
                string callBackUrl = "http://" + this.Request.Url.Authority + "/m/weixin/signincallback.aspx";
                // state carries the link key through the round trip. For example, code=abc gives
                // state "get_snsapi_base,abc", which SigninCallback splits on the comma.
                string getDetailUrl = "https://open.weixin.qq.com/connect/oauth2/authorize?appid=" + Config.app_id + "&redirect_uri=" + Server.UrlEncode(callBackUrl) + "&response_type=code&scope=snsapi_base&state=get_snsapi_base," + to;
                Response.Redirect(getDetailUrl);
            }
        }
    }

    public class GoSignin : System.Web.UI.Page
        {
            protected void Page_Load(object sender, EventArgs e)
            {
                Config weixin_cfg = new Config();
                string callBackUrl = "http://" + this.Request.Url.Authority + "/m/weixin/signincallback.aspx";
                // Same request as in GoUrl but without a link key, so the callback uses the
                // default home for the user type.
                string getDetailUrl = "https://open.weixin.qq.com/connect/oauth2/authorize?appid=" + Config.app_id + "&redirect_uri=" + Server.UrlEncode(callBackUrl) + "&response_type=code&scope=snsapi_base&state=get_snsapi_base";
                Response.Redirect(getDetailUrl);
            }
        }



    public class SigninCallback : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing state becomes "", which fails the prefix check, so the page does nothing.
            string state = string.IsNullOrEmpty(Request.QueryString["state"]) ? "" : Request.QueryString["state"].ToString();

            if (state.StartsWith("get_snsapi_base"))
            {
                string gourl = "";
                // For example, "get_snsapi_base,abc" splits to two parts and gourl becomes
                // Links.GetUrl("abc"). Without a comma gourl stays "".
                string[] _agr = state.Split(new[] { ',' });
                if (_agr.Length > 1)
                {
                    gourl = Links.GetUrl(_agr[1]);
                }
                string key = Request.QueryString["code"];
                Get_Access_Token_Result result = new Get_Access_Token_Result();
                Error_Result error_result = new Error_Result();
                // Only a reply without "errcode" continues; an error reply leaves the page doing
                // nothing.
                if (GetAccessToken(key, ref result, ref error_result))
                {
                    Weixin_Login_Model model = BrivaNor.BLL.WeiXin.Login.Get(result.openid);
                    if (model == null)
                    {
                        // On a first visit a bare record holding only the openid is stored before
                        // account creation, so later callbacks find it.
                        model = new Weixin_Login_Model();
                        model.openid = result.openid;
                        BrivaNor.BLL.WeiXin.Login.Add(model);
                        Response.Redirect("CreateAccount.aspx?id=" + result.openid);
                    }
                    else
                    {
                        // A record without UserPname is not yet linked to a local account.
                        if (string.IsNullOrEmpty(model.UserPname))
                        {
                            Response.Redirect("CreateAccount.aspx?id=" + result.openid);
                        }
                        else
                        {
                            // Only Company and Person are handled, each with its own default home.
                            // Any other UserType leaves the page without a redirect.
                            switch (model.UserType)
                            {
                                case UserType.Company:
                                    BrivaNor.BLL.Company.Account.SigninAndGoPage(model.UserPname, gourl == "" ? "~/m/company/" : gourl); break;
                                case UserType.Person:
                                    BrivaNor.BLL.Person.Account.SigninAndGoPage(model.UserPname, gourl == "" ? "~/m/person/" : gourl); break;
                            }
                        }
                    }
                }
                else
                {

                }
            }
            else
            {

            }
        }

        /// <summary>
        /// Builds the token request from Config and the code. Any reply containing "errcode" is
        /// treated as an error. The ref parameters are replaced by deserialized objects, so the
        /// instances the caller passed in are discarded.
        /// </summary>
        private bool GetAccessToken(string code, ref Get_Access_Token_Result ok_result, ref Error_Result error_result)
        {
            Config weixin_cfg = new Config();
            string url = "https://api.weixin.qq.com/sns/oauth2/access_token?appid=" + Config.app_id + "&secret=" + Config.app_secret + "&code=" + code + "&grant_type=authorization_code";
            string re = WebGet.GetWebContent(url);
            if (re.IndexOf("errcode") != -1)
            {
                error_result = JsonConvert.DeserializeObject<Error_Result>(re);
                //获取access_token错误  错误代码： errcode
                return false;
            }
            else
            {
                ok_result = JsonConvert.DeserializeObject<Get_Access_Token_Result>(re);
                return true;
            }
        }
    }
}
