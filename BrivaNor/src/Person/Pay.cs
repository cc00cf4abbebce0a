/*
 * Shows a logged-in user's promotion points and pending withdrawal requests, and handles the
 * "tixian" action that files a new withdrawal. The person id comes from the profile row and loads
 * the promotion record and its point total. The payable amount is the total divided by ten. The
 * pending list is bound on every request before the action is checked.
 */
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Person
{
    public class Pay : System.Web.UI.Page
    {
        Class1 C1 = new Class1();
        //保存推广总分值
        public int ALLintegral;

        //保存用户积分
        public int payMoney;

        public Code.promote promote;

        protected System.Web.UI.WebControls.Repeater txRP;

        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();

            // The profile query must return a row, since Rows[0] is read without a count check.
            string pid = Account.PersonDetails(Account.GetCurrentUserUsername()).Rows[0]["id"].ToString();
            //查找推广
            promote = new Code.promote(int.Parse(pid));
            //返回用户id推广总积分
            ALLintegral = promote.integral(int.Parse(pid));
            // Integer division drops the remainder, so 95 points give 9.
            payMoney = ALLintegral / 10;
            System.Data.DataTable dt = new System.Data.DataTable();
            // Status 0 rows are the requests still waiting; the same list feeds the repeater and
            // the duplicate check below.
            dt = promote.GetList("pid='" + pid + "' and status=" + 0).Tables[0];
            txRP.DataSource = dt;
            txRP.DataBind();
            if (C1.q("action") == "tixian")
            {
                // The posted "money" value must parse as an integer of at least 1 to go on.
                if (int.Parse(C1.MyFormatstr(Request.Form["money"].ToString())) < 1)
                {
                    C1.JsonWrite(-1, "积分不够无法体现");
                }
                else {
                    if (dt.Rows.Count > 0)
                    {
                        C1.JsonWrite(-1, "已经申请了提现，请勿重复申请");
                    }
                    //生成提现记录
                    promote.status = 0;
                    promote.tixianMsg = Request["alipay"];
                    promote.Add();
                    C1.JsonWrite(0, "已提交申请，等待管理员进行转账");
                }

            }
        }
    }
}
