/*
 * Finishes WeChat OAuth sign-in, handling only requests whose state starts with get_snsapi_base.
 * It resolves an optional target link from the state and exchanges the code for an openid with
 * GetAccessToken, then looks that openid up in the WeChat login records. An unknown openid is
 * recorded and sent to CreateAccount.aspx, and so is a record with no linked user name. A linked
 * job seeker or company is signed in and taken to the target link, or to its mobile home. If the
 * token exchange fails, no redirect happens.
 */
using System;
using BrivaNor.BLL.WeiXin;
using BrivaNor.M.WeiXin.BLL;
using BrivaNor.M.WeiXin.Models;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.Person;
using BrivaNor.Model.User.Enums;

namespace BrivaNor.M.WeiXin
{
    public class SigninCallback : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            string state = string.IsNullOrEmpty(Request.QueryString["state"]) ? "" : Request.QueryString["state"].ToString();
             
             if (state.StartsWith("get_snsapi_base"))
             {
                 var url = "";

                 // A state of get_snsapi_base,12 gives states[1] = "12", which Links.GetUrl
                 // resolves. A bare get_snsapi_base leaves url empty, so the default home pages
                 // are used.
                 var states = state.Split(',');

                 if (states.Length > 1)
                 {

                     url = Links.GetUrl(states[1]);
                 }

               

                string code = Request.QueryString["code"];
                 
                var ok_result = new Get_Access_Token_Result();

                var error_result = new Error_Result();

                if (GetAccessToken(code, ref ok_result, ref error_result))
                {
                    var login_model = BrivaNor.BLL.WeiXin.Login.Get(ok_result.openid);

                    if (login_model == null)
                    {
                        // The openid is stored before the redirect, so the next callback finds a
                        // record and goes on to the UserPname check.
                        BrivaNor.BLL.WeiXin.Login.Add(new Model.Weixin.Weixin_Login_Model
                        {
                            openid = ok_result.openid
                        });

                        Response.Redirect("CreateAccount.aspx?id=" + ok_result.openid);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(login_model.UserPname))
                        {
                            Response.Redirect("CreateAccount.aspx?id=" + ok_result.openid);
                            return;

                        }

                        // User types other than 个人用户 and 企业用户 match no case and get no redirect.
                        switch (login_model.UserType)
                        {
                            case UserType.个人用户:
                                BrivaNor.BLL.Person.Account.SigninAndGoPage(login_model.UserPname, url=="" ?"~/m/person/": url);
                                break;

                            case UserType.企业用户:
                                BrivaNor.BLL.Company.Account.SigninAndGoPage(login_model.UserPname, url == "" ? "~/m/company/" : url); break;


                        }
                    }
                }

            }

          
            
        }

        /// <summary>
        /// Returns true and fills ok_result when the reply has no "errcode"; otherwise it fills
        /// error_result and returns false.
        /// </summary>
        private bool GetAccessToken(string code, ref Get_Access_Token_Result ok_result, ref Error_Result error_result)
        {
          

            var c = new BrivaNor.BLL.WeiXin.Config();

            var content = WebGet.GetWebContent(c.api_host + "/sns/oauth2/access_token?appid=" + c.app_id + "&secret=" + c.app_secret + "&code=" + code + "&grant_type=authorization_code");

            // 微信文档中说：如果获取到access_token失败，返回错误码

            if (content.IndexOf("errcode") != -1)
            {
                error_result = (Error_Result)Newtonsoft.Json.JsonConvert.DeserializeObject(content, typeof(Error_Result));

                return false;
            }
            else
            {
                ok_result = (Get_Access_Token_Result)Newtonsoft.Json.JsonConvert.DeserializeObject(content, typeof(Get_Access_Token_Result));

                return true;
            }
        }

      
       // https://open.weixin.qq.com/connect/oauth2/authorize?appid=APPID&redirect_uri=REDIRECT_URI&response_type=code&scope=SCOPE&state=STATE#wechat_redirect
    }
}
