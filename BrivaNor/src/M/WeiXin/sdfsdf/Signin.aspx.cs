/*
 * Runs the whole WeChat OAuth exchange on each load. It trades the code query value for an access
 * token and openid, then requests the user profile in zh_CN and stores it in user_info. If either
 * reply contains "errcode", the raw reply is written with a prefix naming the step and the
 * response is ended.
 */
using System;
using BrivaNor.M.WeiXin.Models;
using Newtonsoft.Json;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BrivaNor.M.WeiXin.BLL;
namespace BrivaNor.M.WeiXin.sdfsdf
{
    public partial class Signin : System.Web.UI.Page
    {
        /// <summary>
        /// Starts as an empty object, so it is non-null even when the profile never arrives.
        /// </summary>
        public Get_UserInfo_Result user_info { get; set; }
        protected void Page_Load(object sender, EventArgs e)
        {
            Config weixin_cfg = new Config();
            user_info = new Get_UserInfo_Result();
            string key = Request.QueryString["code"];
            string url = "https://api.weixin.qq.com/sns/oauth2/access_token?appid=" + Config.app_id + "&secret=" + Config.app_secret + "&code=" + key + "&grant_type=authorization_code";
            string re = WebGet.GetWebContent(url);
            if (re.IndexOf("errcode") != -1)
            {
                Error_Result error_result = JsonConvert.DeserializeObject<Error_Result>(re);
                //获取access_token错误  错误代码： errcode
                Response.Write("get_access_token_error:" + re);
                // Response.End stops the request here, so the profile call never runs after a
                // token error.
                Response.End();
            }
            else
            {
                Get_Access_Token_Result ok_result = JsonConvert.DeserializeObject<Get_Access_Token_Result>(re);
                // The second call uses the access token and openid from the first reply.
                url = "https://api.weixin.qq.com/sns/userinfo?access_token=" + ok_result.access_token + "&openid=" + ok_result.openid + "&lang=zh_CN";
                re = WebGet.GetWebContent(url);
                if (re.IndexOf("errcode") != -1)
                {
                    Error_Result error_result = JsonConvert.DeserializeObject<Error_Result>(re);
                    Response.Write("get_userinfo_error:" + re);
                    Response.End();
                }
                else
                {
                    // user_info is filled only when the profile reply has no "errcode".
                    user_info = JsonConvert.DeserializeObject<Get_UserInfo_Result>(re);
                }
            }
        }
    }
}
