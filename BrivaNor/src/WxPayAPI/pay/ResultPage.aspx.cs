/*
 * Handles the payment result notification. ResultNotify parses and checks it, and on "SUCCESS" the
 * matching recharge record is found by its attach value and marked as credited. Any failure in
 * that lookup or update is logged together with the notification data. In every case the processed
 * data is written back as XML.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WxPayAPI;
using System.Xml;
using Maticsoft.Common;

namespace WxPayAPI.pay
{
    public partial class ResultPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ResultNotify resultNotify = new ResultNotify(this);
            //把微信结果进行计算处理并返回
            WxPayData data = resultNotify.ProcessNotify2();
            BrivaNor.Qygoldmanage Goldmanage = new BrivaNor.Qygoldmanage();
            BrivaNor.Code.Company_Basemeans Basemeans = new BrivaNor.Code.Company_Basemeans();
            string username = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null; 
                if (data.GetValue("return_code").ToString() == "SUCCESS")
                {
                    // Finds the first record whose message contains the attach value, doubling
                    // single quotes for the SQL literal. If no row matches, Rows[0] throws and the
                    // catch below logs it.
                    DataRow dr = Goldmanage.GetList("message like '%" + data.GetValue("attach")?.ToString().Replace("'", "''") + "%'").Tables[0].Rows[0];
                    var model = Goldmanage.GetModel(int.Parse(dr["id"].ToString()));

                    //更新 Qygoldmanage 表  更新金币余额
                    Goldmanage.IsAddMoney = true;
                    Goldmanage.message = "微信订单号：" + data.GetValue("attach")?.ToString() + "，成功充值" + Goldmanage.Amount.ToString() + " 元";
                    Goldmanage.Update();
                    TextFile.writeLog("微信充值流程结束  " + data.ToJson());
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with the full notification so that the failed recharge can be
                // traced. The XML reply below is still sent.
                TextFile.writeLog(ex.ToString() + "\r\n" + data.ToJson());
            }
            // The reply is sent whether or not the database update succeeded.
            Response.Write(data.ToXml());
            Response.End();

        }
    }
}
