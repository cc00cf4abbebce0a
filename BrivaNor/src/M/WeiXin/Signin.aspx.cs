/*
 * Exchanges a WeChat OAuth code for an access token and openid, then fetches that user's profile
 * into the public user_info property. Both calls use WeChat's sns APIs with the configured app id
 * and secret. A reply counts as an error when its text contains "errcode"; the raw JSON is then
 * written out with a prefix and the response ends. The Signin class in BrivaNor.M.WeiXin has no
 * members.
 */
using System;
using Newtonsoft.Json;
using BrivaNor.M.WeiXin.Models;

namespace BrivaNor.M.WeiXin
{
    public class Signin
    {
    }
}

namespace BrivaNor.M.WeiXin.sdfsdf
{
    public class Signin : System.Web.UI.Page
    {

        /// <summary>
        /// Starts as an empty object, so it is not null even when a request fails.
        /// </summary>
        public Get_UserInfo_Result user_info { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            var c = new BrivaNor.BLL.WeiXin.Config();

            user_info = new Get_UserInfo_Result();

            //得到CODE
            string code = Request.QueryString["code"];

            //使用CODE，AppID ,AppSecret 获取JSON格式的AccessToken
            string webJson = BLL.WebGet.GetWebContent("https://api.weixin.qq.com/sns/oauth2/access_token?appid=" + c.app_id +
                "&secret=" + c.app_secret +
                "&code=" + code + "&grant_type=authorization_code");

            if (webJson.IndexOf("errcode") != -1)
            {
                // 微信文档中说：如果获取到access_token失败，返回错误码

                var e1 = (Error_Result)Newtonsoft.Json.JsonConvert.DeserializeObject(webJson, typeof(Error_Result));
                // Response.End stops the page here, so the profile request is never made after a
                // token failure.
                Response.Write("get_access_token_error:" +webJson);
                //errcode : 41008 ， errmsg : miss code hint:  missing_code from code
                Response.End();
            }
            else
            {
                // The profile request needs two values from the token reply: access_token and
                // openid.
                Get_Access_Token_Result token_result = (Get_Access_Token_Result)Newtonsoft.Json.JsonConvert.DeserializeObject(webJson, typeof(Get_Access_Token_Result));

                // 获取微信用户的信息，通过scope=snsapi_base 即OAUTH2验证方式，只能获取信息，不发生VIEW
                webJson = BLL.WebGet.GetWebContent("https://api.weixin.qq.com/sns/userinfo?access_token=" + token_result.access_token +
                "&openid=" +token_result.openid +"&lang=zh_CN");

                if (webJson.IndexOf("errcode") != -1)
                {
                    var e1 = (Error_Result)Newtonsoft.Json.JsonConvert.DeserializeObject(webJson, typeof(Error_Result));

                    Response.Write("get_userinfo_error:" +webJson);

                    Response.End();

                }
                else
                {
                    user_info = (Get_UserInfo_Result)Newtonsoft.Json.JsonConvert.DeserializeObject(webJson, typeof(Get_UserInfo_Result));
                }
            }
        }
    }
}
