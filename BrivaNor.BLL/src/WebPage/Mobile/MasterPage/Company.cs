/*
 * Base classes for mobile company user controls that check login in OnInit: LogedIn runs
 * Account.CheckLogin4Mobile first, and LogedOut sends a company that is already logged in to
 * ~/m/company/.
 */
using System;
using System.Web.UI;

namespace BrivaNor.BLL.WebPage.Mobile.MasterPage.Company
{
    /// <summary>
    /// 手机版企业中心的用户控件基类：需要企业登录，未登录时转到手机版登录页
    /// </summary>
    public class LogedIn : UserControl
    {
        protected override void OnInit(EventArgs e)
        {
            global::BrivaNor.BLL.Company.Account.CheckLogin4Mobile();
            base.OnInit(e);
        }
    }

    /// <summary>
    /// 手机版企业注册等用户控件基类：已登录的企业转到手机版企业中心
    /// </summary>
    public class LogedOut : UserControl
    {
        protected override void OnInit(EventArgs e)
        {
            if (global::BrivaNor.BLL.Company.Account.IsLogin())
            {
                // The true argument ends the response, so base.OnInit is not reached after the
                // redirect.
                Response.Redirect("~/m/company/", true);
            }
            base.OnInit(e);
        }
    }
}
