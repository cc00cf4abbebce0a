/*
 * Starts WeChat OAuth sign-in with the snsapi_base scope. It sends the browser to WeChat's
 * authorize page, with signincallback.aspx on this host as the return address; that address always
 * uses http. SigninCallback acts only when the state starts with get_snsapi_base, which is the
 * value set here.
 */
using System;

namespace BrivaNor.M.WeiXin
{
    public class GoSignin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            var c = new BrivaNor.BLL.WeiXin.Config();

           var call_back_url = "http://" + Request.Url.Authority + "/m/weixin/signincallback.aspx";

            //https://open.weixin.qq.com/connect/oauth2/authorize? appid=APPID&redirect_uri=REDIRECT_URI&response_type=code&scope=SCOPE#wechat_redirect
            var url =
                c.open_host + "/connect/oauth2/authorize?appid=" + c.app_id
                + "&redirect_uri=" + Server.UrlEncode(call_back_url)
                + "&response_type=code&scope=snsapi_base"
                + "&state=get_snsapi_base";

            Response.Redirect(url);
        }

    }
}
