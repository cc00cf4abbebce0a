/*
 * Handles the return request from an online bank payment. It reads the order fields from the
 * request and recomputes an MD5 digest over order id, status, amount, currency and the request's
 * v_key value. It then compares that digest, ignoring case, with the supplied v_md5str. On a match
 * with status "20", it credits the signed-in user with points equal to the whole-number part of
 * the amount. Every outcome only sets status_msg and the protected fields, which the page shows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Company.Web;
using BrivaNor.BLL.Company.WebIM;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.Company.Web.Ad;
using BrivaNor.BLL.Company.DealWith;
using BrivaNor.BLL.Dictionary;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.Company.Dictionary;
using BrivaNor.BLL.Company.Web.JobFair;
using BrivaNor.BLL.Company.Web.Job;

namespace BrivaNor.InterBank
{
    public partial class ReceiveSe : System.Web.UI.Page
    {
        /// <summary>
        /// These hold the raw request values unchanged so the page can show them back, including
        /// when the digest does not match.
        /// </summary>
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
        protected string str;



        protected void Page_Load(object sender, EventArgs e)
        {
            String key;
            key = Request["v_key"];
            v_oid = Request["v_oid"];        //订单ID//  
            v_pstatus = Request["v_pstatus"];        //支付结果//  
            v_pstring = Request["v_pstring"];        //支付结果的信息//  
            v_pmode = Request["v_pmode"];        //支付类型//  
            v_md5str = Request["v_md5str"];        //md5验证值//  
            v_amount = Request["v_amount"];        //订单总金额//  
            v_moneytype = Request["v_moneytype"];   //币种//  
            remark1 = Request["remark1"];    //备注1// 
            remark2 = Request["remark2"];   //备注2//  

            String signStr;
            // The fields are joined with no separators, in this exact order, before hashing; the
            // digest only matches if the sender used the same order.
            signStr = v_oid + v_pstatus + v_amount + v_moneytype + key;
            // The hex MD5 digest is upper-cased here, but the comparison below ignores case
            // anyway, so a lower-case v_md5str also matches.
            str = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(signStr, "md5").ToUpper();
            if (string.Equals(str, v_md5str, StringComparison.OrdinalIgnoreCase))
            {
                // This default message stays for any verified status other than "20", so no points
                // are credited in that case.
                status_msg = "请保留以下信息并联系管理员后，继续执行其他动作。";
                if (v_pstatus.Equals("20"))
                {
                    string username = BLL.Company.Account.GetCurrentUserUsername();

                    // Amounts below one, such as "0.50", credit nothing and get the
                    // contact-administrator message instead.
                    if (!v_amount.StartsWith("0."))
                    {
                        // The points are the digits before the first dot: "12.50" gives IndexOf 2,
                        // Substring "12", so 12 points. An amount with no dot makes IndexOf return
                        // -1, and Substring then throws.
                        int dianshu = int.Parse(v_amount.Substring(0, v_amount.IndexOf('.')));
                        BLL.Company.Money.AddCheckOutRecord(username, dianshu, "网银在线充值" + dianshu + " 点");
                        status_msg = "您好 " + username + "，您已经支付成功。点数已经冲到您的账户中，请登录网站查看。";
                    }
                    else
                    {
                        status_msg = "您好 " + username + "，您已经支付成功。但点数未冲到您的账户中，请保留以下信息并联系管理员。";
                    }


                }
            }
            else
            {
                // A digest mismatch leaves every account untouched.
                status_msg = "校验失败，数据可疑";
            }
        }
    }
}
