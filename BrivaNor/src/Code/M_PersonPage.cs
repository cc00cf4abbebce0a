/*
 * Base page for mobile pages that runs the person login check before the normal Load handling of
 * any page derived from it.
 */
using System;
using System.Web.UI;

namespace BrivaNor.M
{
    /// <summary>
    /// 手机版个人会员页面基类：须个人会员登录
    /// </summary>
    public class M_PersonPage : Page
    {
        protected override void OnLoad(EventArgs e)
        {
            BrivaNor.BLL.Person.Account.CheckLogin4Mobile();
            base.OnLoad(e);
        }
    }
}
