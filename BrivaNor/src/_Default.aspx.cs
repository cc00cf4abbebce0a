/*
 * Looks for a passed interBank row for Alipay on page load; if one exists, the Alipay
 * configuration's display URL and name are copied into page fields, otherwise a notice is shown
 * and the user is sent to the site root.
 */
using System;
using System.Collections.Generic; using BrivaNor;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using  BrivaNor.BLL.Company;
using System.Data.SqlClient;

public class _Default :Class1
{
    protected string show_url="";
    protected string mainname = "";
    protected void Page_Load(object sender, EventArgs e)
    {

        using (SqlDataReader dr = MyDataReader("select * from interBank where BankName='支付宝' and Passed='1'"))
        {
            if (dr.Read())
            {
                AlipayClass.AlipayConfig m = new AlipayClass.AlipayConfig();
                show_url = m.Show_url;
                mainname = m.Mainname;
            }
            else
            {
                JsWindows("管理员还未设置支付宝交易。", "/");
            }
        }

    }
}
