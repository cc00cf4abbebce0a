/*
 * Handles the payment return from the online bank. It checks an MD5 signature over order id,
 * status, amount and currency plus the stored merchant key, and on a match with status "20"
 * credits the logged-in user with the whole-number part of the amount as points. The results go
 * into protected fields that the markup shows, including the computed hash.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.InterBank
{
    public partial class ReceiveSe : System.Web.UI.Page
    {
        protected string v_oid;
        protected string v_pstatus;
        protected string v_pstring;
        protected string v_pmode;
        protected string v_amount;
        protected string v_moneytype;
        protected string remark1;
        protected string remark2;
        protected string v_md5str;
        protected string status_msg;
        /// <summary>
        /// 显示计算md5 发送过来的md5 是否一致
        /// </summary>
        protected string str;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The MD5 key is the merchant's (interBank row '网银在线', as InternetBank.aspx reads it); the bank does not send it back.
            string key = Convert.ToString(BrivaNor.Code.DbHelper.ExecuteScalar(System.Data.CommandType.Text, "select BankMS from interBank where BankName=@name", new System.Data.SqlClient.SqlParameter("@name", "网银在线")));
            v_oid = Request["v_oid"];
            v_pstatus = Request["v_pstatus"];
            v_pstring = Request["v_pstring"];
            v_pmode = Request["v_pmode"];
            v_md5str = Request["v_md5str"];
            v_amount = Request["v_amount"];
            v_moneytype = Request["v_moneytype"];
            remark1 = Request["remark1"];
            remark2 = Request["remark2"];
            // Field order matters: the hash is taken over exactly this concatenation, and a
            // different order produces a different digest.
            string md5strTemp = v_oid + v_pstatus + v_amount + v_moneytype + key;
            // Gives the MD5 as uppercase hex; the received value is uppercased too, so the compare
            // ignores case.
            str = FormsAuthentication.HashPasswordForStoringInConfigFile(md5strTemp, "md5").ToUpper();

            //判断签名是否一致
            if (v_md5str != null && str == v_md5str.ToUpper()){
                // Default message for a valid signature; it stays when the status is not "20".
                status_msg = "请保留以下信息并联系管理员后，继续执行其他动作。";
                //判断返回状态是否为成功
                if (v_pstatus.Equals("20"))
                {
                    // Points go to the user logged in on this request, not to one named in the
                    // callback.
                    string user = BLL.Company.Account.GetCurrentUserUsername();
                    // Amounts under one, such as "0.50", credit nothing and ask the user to
                    // contact an admin.
                    if (!v_amount.StartsWith("0."))
                    {
                        // Takes the part before the decimal point: "150.00" gives 150 points. An
                        // amount with no '.' makes IndexOf return -1, and Substring then throws.
                        int i = int.Parse(v_amount.Substring(0, v_amount.IndexOf('.')));
                        BLL.Company.Money.AddCheckOutRecord(user, i, "网银在线充值" + i.ToString() + " 点");
                        status_msg = "您好 " + user + "，您已经支付成功。点数已经冲到您的账户中，请登录网站查看。";
                    }
                    else
                    {
                        status_msg = "您好 " + user + "，您已经支付成功。但点数未冲到您的账户中，请保留以下信息并联系管理员。";
                    }
                    
                }
            }
            else
            {
                // Reached when v_md5str is missing or differs from the computed hash; nothing is
                // credited.
                status_msg = "校验失败，数据可疑";
            }
        }
    }
}
