/*
 * Runs the login check and marks the Money navigation item; nothing is read or bound when the page
 * loads.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace BrivaNor.Company.Money {
    /// <summary>
    /// 充值订单
    /// </summary>
    public partial class CheckOut : Page {

        protected void Page_Load(object sender, EventArgs e) {

            BLL.Company.Account.CheckLogin();

            Nav2.CurrentNavItem = UserControls.NavItem.Money;
        }
    }
}
