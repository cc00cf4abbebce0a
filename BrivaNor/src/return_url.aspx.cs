/*
 * Handles the browser return from Alipay: the query string is gathered into a sorted dictionary
 * and checked through AlipayNotify with the configured partner and key. When the check passes, the
 * payment details fill the labels and the amount is credited through Qygoldmanage. Login cookies
 * decide whose record gets the credit: an enterprise, a hunter person or a hunter company. The
 * outcome is left in status_msg and lbVerify for the page to show.
 */
using BrivaNor.BLL.Company;
using System;
using System.Collections.Generic; using BrivaNor;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class return_url : System.Web.UI.Page
{
    /// <summary>
    /// Message for the page markup; it stays null when verification fails or when no login cookie
    /// is present.
    /// </summary>
    public string status_msg;
    protected HtmlForm form1;
    protected Label lbTrade_no;
    protected Label lbOut_trade_no;
    protected Label lbTotal_fee;
    protected Label lbSubject;
    protected Label lbBody;
    protected Label lbBuyer_email;
    protected Label lbTrade_status;
    protected Label lbVerify;

    /// <summary>
    /// 获取支付宝GET过来通知消息，并以“参数名=参数值”的形式组成数组。
    /// </summary>
    /// <returns>request回来的信息组成的数组</returns>
    public SortedDictionary<string, string> GetRequestGet()
    {
        // SortedDictionary keeps the parameters ordered by key, and the whole set is passed as-is
        // to AlipayNotify.
        int i = 0;
        SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
        NameValueCollection coll;
        //Load QueryString variables into NameValueCollection variable.
        coll = Request.QueryString;

        // Get names of all query string items into a string array.
        String[] requestItem = coll.AllKeys;

        for (i = 0; i < requestItem.Length; i++)
        {
            // AllKeys lists each name once, so Add meets no duplicate key; a name sent several
            // times yields its values joined by commas.
            sArray.Add(requestItem[i], Request.QueryString[requestItem[i]]);
        }

        return sArray;
    }


    protected void Page_Load(object sender, EventArgs e)
    {

        SortedDictionary<String, String> sPara = GetRequestGet();

        AlipayClass.AlipayConfig m = new AlipayClass.AlipayConfig();
        string partner = m.Partner;
        string key = m.Key;
        string input_charset = m.Input_charset;
        string sign_type = m.Sign_type;
        string transport = m.Transport;
        // With no query parameters, nothing is verified or credited and only lbVerify is set.
        if (sPara.Count > 0)//判断是否有带返回参数
        {
            AlipayClass.AlipayNotify aliNotify = new AlipayClass.AlipayNotify(sPara, Request.QueryString["notify_id"], partner, key, input_charset, sign_type, transport);

            // Both results from AlipayNotify must agree before any label is filled or any balance
            // changed: ResponseTxt must be the text "true", and Mysign must equal the sign in the
            // query.
            string responseTxt = aliNotify.ResponseTxt;
            //获取支付宝反馈回来的sign参数
            String sign = Request.QueryString["sign"];

            //获取支付宝反馈回来的mysign参数
            String mysign = aliNotify.Mysign;

            //验证
            //responsetTxt的结果不是true，与服务器设置问题、合作身份者ID、notify_id一分钟失效有关
            //mysign与sign不等，与安全校验码、请求时的参数格式（如：带自定义参数等）、编码格式有关
            if (responseTxt == "true" && sign == mysign)//验证成功
            {
                //获取支付宝的通知返回参数，可参考技术文档中页面跳转同步通知参数列表

                String trade_no = Request.QueryString["trade_no"];      //支付宝交易号
                String order_no = Request.QueryString["out_trade_no"];	//获取订单号
                String total_fee = Request.QueryString["total_fee"];    //交易金额
                // Only the whole-number part of total_fee becomes the point amount, so "12.50"
                // gives 12 and "0.01" gives 0. The value must contain a '.', because IndexOf
                // returns -1 without one and Substring(0, -1) throws.
                int amount = int.Parse(total_fee.Substring(0, total_fee.IndexOf('.')));
                String subject = Request.QueryString["subject"];        //商品名称、订单名称
                String body = Request.QueryString["body"];              //商品描述、订单备注、描述
                String buyer_email = Request.QueryString["buyer_email"];//买家支付宝账号
                String trade_status = Request.QueryString["trade_status"];  //交易状态

                lbTrade_no.Text = trade_no;
                lbOut_trade_no.Text = order_no;
                lbTotal_fee.Text = total_fee;
                lbSubject.Text = subject;
                lbBody.Text = body;
                lbBuyer_email.Text = buyer_email;
                lbTrade_status.Text = trade_status;
                lbVerify.Text = "验证成功";
                string qyname = "";
                string hunterCnName = "";
                string hunterGs = "";
                // Counts which login cookies are present; each one found fills exactly one of
                // qyname, hunterGs or hunterCnName.
                int LoginedCount = 0;
                if (Request.Cookies[Config.SigInCookieName] != null)
                {
                    LoginedCount++;
                    qyname = Request.Cookies[Config.SigInCookieName]["name"];

                }
                if (Request.Cookies["hunter_gs"] != null)
                {
                    LoginedCount++;
                    hunterGs = Request.Cookies["hunter_gs"].Value;

                }
                if (Request.Cookies["hunter_person"] != null)
                {
                    LoginedCount++;
                    hunterCnName = Request.Cookies["hunter_person"]["id"];
                }
                // With two or more login cookies the payer is ambiguous, so no record is touched
                // and the message asks the user to contact the administrator.
                if (LoginedCount > 1)
                {
                    status_msg = "您已经支付成功。但存在多账号登录的情况，点数未冲到您的账户中，请保留支付信息并联系管理员。";
                }
                else
                {
                    if (!string.IsNullOrEmpty(qyname))//企业
                    {
                        // An amount starting with "0." has an integer part of 0, so the enterprise
                        // gets the contact-the-administrator message instead of a credit.
                        if (!total_fee.StartsWith("0."))
                        {
                            // Loads the enterprise record by name, raises RemainAmount by the
                            // amount, then calls Add with the charged Amount, a message and the
                            // current time.
                            Qygoldmanage qy = new Qygoldmanage();
                            qy.GetModel_QyName(qyname);
                            qy.RemainAmount += amount;
                            qy.message = "企业在线充值： " + amount + " 点。";
                            qy.Amount = amount;
                            qy.addgoldtime = DateTime.Now;
                            qy.IsAddMoney = true;
                            qy.Add();
                            status_msg = "您好 " + qyname + "，您已经支付成功。点数已经冲到您的账户中，请登录网站查看。订单号："+ order_no;
                        }
                        else
                        {
                            status_msg = "您好 " + qyname + "，您已经支付成功。但点数未冲到您的账户中，请保留支付信息并联系管理员。订单号：" + order_no;
                        }
                    }
                    // These three blocks are separate ifs, but the LoginedCount check leaves at
                    // most one of the cookie values non-empty here, so at most one block runs.
                    if (!string.IsNullOrEmpty(hunterCnName))//职位充值
                    {
                        Qygoldmanage qy = new Qygoldmanage();
                        qy.GetModel_QyName(hunterCnName);
                        // The hunter person id serves as qyname, and the credit goes to
                        // RemainAmount tagged hunterType 0.
                        qy.qyname = hunterCnName.ToString();
                        qy.Amount = amount;
                        qy.RemainAmount = qy.RemainAmount + amount;
                        qy.message = "【充值金币】通过在线支付，充值金币" + amount + " 点。订单号："+ order_no;
                        qy.hunterType = 0;
                        qy.IsAddMoney = true;
                        qy.addgoldtime = DateTime.Now;
                        qy.Add();
                        status_msg = "您已经支付成功。点数已经冲到您的账户中，请登录后台查看。订单号："+ order_no;
                    }
                    if (!string.IsNullOrEmpty(hunterGs))
                    {
                        Qygoldmanage qy = new Qygoldmanage();
                        qy.GetModel_HunterGs(hunterGs);
                        // The hunter company credit goes to HunterGold instead of RemainAmount and
                        // is tagged hunterType 1.
                        qy.HunterGold = qy.HunterGold + amount;
                        qy.message = "【充值银币】通过在线支付，充值银币" + amount + " 点。订单号："+ order_no;
                        qy.hunterType = 1;
                        qy.addgoldtime = DateTime.Now;
                        qy.IsAddMoney = true;
                        qy.Add();
                        status_msg = "您已经支付成功。点数已经冲到您的账户中，请登录后台查看。订单号："+ order_no;
                    }
                }

                // The credit above is made for any verified status; only statuses other than
                // TRADE_FINISHED and TRADE_SUCCESS are echoed into the response.
                if (Request.QueryString["trade_status"] == "TRADE_FINISHED" || Request.QueryString["trade_status"] == "TRADE_SUCCESS")
                {
                }
                else
                {
                    Response.Write("trade_status=" + Request.QueryString["trade_status"]);
                }
            }
            else//验证失败
            {
                // On a failed check no labels are filled and nothing is credited.
                lbVerify.Text = "验证失败";
            }
        }
        else
        {
            lbVerify.Text = "无返回参数";
        }
    }
}
