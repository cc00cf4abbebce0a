/*
 * Fills two hidden inputs with a merchant number and key from the interBank table, but only for a
 * visitor whose company username is not empty; anyone else gets the not-logged-in message and
 * /login.aspx passed to JsWindows.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace BrivaNor
{
    public partial class InternetBank : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(BrivaNor.BLL.Company.Account.GetCurrentUserUsername()))
            {
                JsWindows("您未登录本站，或不是本站企业会员，不能进行在线充值功能。", "/login.aspx");
            }
            else
            {
                using (SqlDataReader myreader = MyDataReader("select * from interBank where BankName='网银在线' and Passed='1'"))
                {
                    // Only the first passed row for that bank name is read. With no such row,
                    // JsWindows gets the not-configured message and default.aspx, and the return
                    // skips any further work.
                    if (myreader.Read())
                    {
                        v_mid.Value = myreader["BankSH"].ToString();
                        v_key.Value = myreader["BankMS"].ToString();

                    }
                    else
                    {
                        JsWindows("管理员还未设置网银在线交易。", "default.aspx");
                        return;
                    }
                }
            }
        }
    }
}
