/*
 * Opens a link identified by the code query value, signing the visitor in through WeChat first if
 * needed. Signed-in users go straight to the URL that Links.GetUrl resolves, or to ~/m/ when it
 * resolves to empty. Everyone else is sent through WeChat OAuth with the code carried in the
 * state.
 */
using System;

namespace BrivaNor.M.WeiXin
{
    public class GoUrl : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //code是显示跳转到的网页地址的ID
            var code = Request.QueryString["code"];

           

            if (BrivaNor.BLL.Company.Account.IsLogin()||BrivaNor.BLL.Person.Account.IsLogin())
            {
                //如果已登陆，直接跳转显示页面
                var url = BrivaNor.BLL.WeiXin.Links.GetUrl(code);

                if (url == "")
                {
                    url = "~/m/";
                }

                Response.Redirect(url);
            }
           else
            {
                //未登陆则发起跳转到对方服务器网页的请求，由对方验证微信的CODE
                //注 CODE 在跳转的时候会被带到跳转的网页的QUERY中
                var c = new BrivaNor.BLL.WeiXin.Config();

                var call_back_url = "http://" + Request.Url.Authority + "/m/weixin/signincallback.aspx";

                //https://open.weixin.qq.com/connect/oauth2/authorize? appid=APPID&redirect_uri=REDIRECT_URI&response_type=code&scope=SCOPE&state=STATE#wechat_redirect
                var url =
                    c.open_host + "/connect/oauth2/authorize?appid=" + c.app_id
                    + "&redirect_uri=" + Server.UrlEncode(call_back_url)
                    + "&response_type=code&scope=snsapi_base"
                    + "&state=get_snsapi_base," + code;

                // The state becomes get_snsapi_base,<code>, for example get_snsapi_base,12.
                // SigninCallback splits it on the comma and resolves states[1] after sign-in.
                Response.Redirect(url);
            }

          



        }

    }
}
