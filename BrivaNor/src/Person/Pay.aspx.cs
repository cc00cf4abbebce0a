/*
 * Withdrawal page for a logged-in person. The person's row id selects a promote record whose
 * integral total gives ALLintegral, and integer division by 10 gives payMoney (95 points give 9).
 * Records for that id still in apply status are bound to txRP. When q gives tixian for action, the
 * posted money is checked and a new apply record is added carrying the posted alipay value.
 */
using BrivaNor.BLL.Person;
using BrivaNor.Code;
using System;
using System.Data;
using System.Web.UI.WebControls;

namespace BrivaNor.Person
{
    public partial class Pay : System.Web.UI.Page
    {
        public int ALLintegral = 0;
        public int payMoney;
        private Class1 c1 = new Class1();
        public promote promote;

        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Person.Account.CheckLogin();

            string PUserName = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();

            DataTable dt = BrivaNor.BLL.Person.Account.PersonDetails(PUserName);
            // Row 0 is read without a count check, so the person lookup must return at least one
            // row.
            var pid = dt.Rows[0]["id"].ToString();
            promote = new promote(int.Parse(pid));
            ALLintegral = promote.integral(int.Parse(pid));
            payMoney = ALLintegral / 10;
            // tx holds this person's records still in apply status and is also used below to
            // detect a repeated request.
            var tx = promote.GetList("pid='" + pid + "' and status=" + (int)promote.Enum_status.apply + "").Tables[0];
            txRP.DataSource = tx;
            txRP.DataBind();

            if (c1.q("action") == "tixian")
            {
                var tx2 =c1.MyFormatstr(Request.Form["money"].ToString());
                // int.Parse throws when the money value is empty or non-numeric after MyFormatstr.
                int txmoney = int.Parse(tx2);
                
                if (txmoney < 1)
                {
                    c1.JsonWrite(-1, "积分不够无法体现");
                }
                else
                {
                    if (tx.Rows.Count > 0)
                    {
                        c1.JsonWrite(-1, "已经申请了提现，请勿重复申请");
                    }
                    // The promote object loaded above is reused: its status is set to apply and
                    // tixianMsg to the alipay value before Add stores it.
                    promote.status=(int)promote.Enum_status.apply;
                    promote.tixianMsg= Request["alipay"];
                    promote.Add();
                    c1.JsonWrite(0, "已提交申请，等待管理员进行转账");
                }
            }
            
        }
    }
}
