/*
 * Sets or extends the publishing period of a company's job post and charges the account for the
 * added days. BindCtrls shows the post, its current start and end dates, the account balance and
 * the daily price. On save, CheckInput validates the two dates. The handler then compares new and
 * old dates as yyyyMMdd integers to count chargeable days, asks Money for the amount, and waives
 * it during the account's free period. It either records the cost and publishes, or publishes
 * directly.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;


namespace BrivaNor.Company.Post
{
    using Money = BrivaNor.BLL.Company.Money;
    using Account = BrivaNor.BLL.Company.Account;
    public partial class Publish : System.Web.UI.Page
    {
        /// <summary>
        /// Same parsing as the edit page: a missing id becomes 0, and non-numeric text redirects to
        /// the company home.
        /// </summary>
        private int PostID
        {
            get
            {
                try
                {
                    return Convert.ToInt32(Request.QueryString["id"]);
                }
                catch (Exception)
                {
                    Response.Redirect("~/company/");
                }
                return -1;
            }
        }
         
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();
            Account.CheckIfNeedFinishDetails();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Posts;

            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        /// <summary>
        /// 绑定控件
        /// </summary>
        private void BindCtrls()
        {

            #region 显示数据
            string CurrentUserName = Account.GetCurrentUserUsername();
            // This lookup also takes the user name; a null row sends the user back to the company
            // home.
            System.Data.DataRow Data = Posts.Get(PostID, CurrentUserName);
            if (Data == null)
            {
                Response.Redirect("~/company/");
                return;
            }

            // The id is zero-padded to six digits, so id 42 shows as Post000042.
            l_postid.Text = "Post" + PostID.ToString("000000");
            l_bumen.Text = Data["bumen"].ToString();
            l_postname.Text = Data["zpzw"].ToString();
            t_addtime.Text = Convert.ToDateTime(Data["addtime"]).ToString("yyyy-MM-dd");
            t_overtime.Text = Convert.ToDateTime(Data["overtime"]).ToString("yyyy-MM-dd");
            // The loaded end date is also written into an "old" attribute on the rendered end-date
            // box.
            t_overtime.Attributes.Add("old", t_overtime.Text);
            #endregion 显示数据

            // The balance and per-day price are display only; the save handler computes the real
            // charge and re-reads the balance.
            l_RemainAmount.Text = Money.GetRemainAmount(CurrentUserName).ToString();
            l_MoneyPerDay.Text = Money.PublishPostCostMoneyPerDay().ToString();
        }

        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            if (CheckInput())
            {
                string CurrentUserName = Account.GetCurrentUserUsername();

                DateTime newAddTime = Convert.ToDateTime(t_addtime.Text);
                DateTime newOverTime = Convert.ToDateTime(t_overtime.Text);
                // The row is read again on save to get the stored dates, since the form carries
                // only the new ones.
                System.Data.DataRow Data = BrivaNor.BLL.Company.Posts.Get(PostID, CurrentUserName);
                if (Data == null)
                {
                    Response.Redirect("~/company/");
                    return;
                }
                DateTime oldAddTime = Convert.ToDateTime(Data["addtime"]);
                DateTime oldOverTime = Convert.ToDateTime(Data["overtime"]);

                // startDay and endDay are day codes. num stays 0 unless the end date moves later,
                // so shortening or keeping the period adds no charged days.
                int startDay = 0;
                int endDay = 0;
                int newAddTimeInt = GetDayCode(newAddTime);
                int newOverTimeInt = GetDayCode(newOverTime);
                int oldAddTimeInt = GetDayCode(oldAddTime);
                int oldOverTimeInt = GetDayCode(oldOverTime);
                int num = 0;

                if (newOverTimeInt > oldOverTimeInt)//如果是延长时间
                {
                    // When the new start lies after the old end, billing begins on the new start.
                    // Otherwise it begins on the day after the old end, so days already covered
                    // are not charged again.
                    if (newAddTimeInt > oldOverTimeInt)
                    {
                        startDay = newAddTimeInt;
                    }
                    else
                    {
                        startDay = GetDayCode(GetDateByDateCode(oldOverTimeInt).AddDays(1));
                    }

                    endDay = newOverTimeInt;

                    // Given CheckInput's end-after-start rule, this holds in both branches;
                    // otherwise num would stay 0.
                    if(endDay >= startDay)
                    {
                        // Inclusive count. Take old end 20150510, new start 20150501 and new end
                        // 20150520: billing starts at 20150511 and num = 9 + 1 = 10. With new
                        // start 20150515 instead, it runs 20150515 to 20150520, so num = 6.
                        num = (GetDateByDateCode(endDay) - GetDateByDateCode(startDay)).Days + 1;
                    }
                }



                // The end is stored at 23:59:59, so the post stays published through the whole
                // last day.
                newOverTime = Convert.ToDateTime(newOverTime.ToString("yyyy-MM-dd") + " 23:59:59");
                int checkAmount = Money.GetCheckOutAmountByPublishingPost(num);

                // An account whose serverTime is still in the future publishes for free; -1 routes
                // it to the no-charge branch below.
                if (Convert.ToDateTime(BrivaNor.DAL.Company.Account.GetAccountDetails(CurrentUserName).Rows[0]["serverTime"].ToString()) > DateTime.Now)
                {
                    checkAmount = -1;//如果在免费计划时间内，设置为免费
                }


                // Any amount of zero or less publishes without touching the balance. This covers a
                // zero-day change and the free period.
                if (checkAmount > 0)
                {
                    int RemainAmount = Money.GetRemainAmount(CurrentUserName);
                    // A shortfall only shows the required and remaining amounts; nothing is
                    // published.
                    if (checkAmount > RemainAmount)
                    {
                        Js.RichJsWindows(this, String.Format("您的点余额不足，请充值！<br>您需要支付<b>{0}</b>点卡，您的余额是<b>{1}</b>点", checkAmount, RemainAmount));
                    }
                    else
                    {
                        string err = "";
                        string title = "";
                        string zpzw = Data["zpzw"].ToString();
                        // Counts as a first publication when the stored start and end fall on the
                        // same day, or the new period starts after the old one ended. Otherwise
                        // the cost record describes an extension.
                        if (oldAddTimeInt == oldOverTimeInt || newAddTimeInt > oldOverTimeInt)
                        {
                            title = "发布职位“" + zpzw + "”(Post" + PostID.ToString("000000") + ")，发布时间至" + newOverTime.ToString("yyyy-MM-dd") + "，共计" + num.ToString() + "天";
                        }
                        else
                        {
                            title = "延长发布职位“" + zpzw + "”(Post" + PostID.ToString("000000") + ")，发布时间延长至" + newOverTime.ToString("yyyy-MM-dd") + "，延长" + num.ToString() + "天";
                        }

                        // The cost is recorded first, and the post is published only if that
                        // succeeds. On failure, err carries the message shown.
                        if (Money.AddCostRecord(CurrentUserName, checkAmount, title, ref err))
                        {
                            Posts.Publish(PostID, newAddTime, newOverTime);
                            Js.RichJsWindows(this, "职位已经发布！");
                            BindCtrls();
                        }
                        else
                        {
                            Js.RichJsWindows(this, err);
                        }
                    }
                }
                else
                {
                    Posts.Publish(PostID, newAddTime, newOverTime);
                    Js.RichJsWindows(this, "职位已经发布！");
                    BindCtrls();
                }
            }
        }

        /// <summary>
        /// 获取日期Code，如20150506
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        private int GetDayCode(DateTime Date)
        {
            // Because the code is yyyyMMdd, ordinary integer comparison orders dates by day and
            // ignores the time of day.
            return Convert.ToInt32(Date.ToString("yyyyMMdd"));
        }

        private DateTime GetDateByDateCode(int Code)
        {
            // Rebuilds a date from the first four, next two and last two digits, so the code must
            // have exactly eight digits; 20151231 becomes "2015-12-31".
            return Convert.ToDateTime(Code.ToString().Substring(0, 4) + "-" + Code.ToString().Substring(4, 2) + "-" + Code.ToString().Substring(6, 2));
        }

        /// <summary>
        /// Each date box must parse; the first failure shows its own message and stops.
        /// </summary>
        private bool CheckInput()
        {
            DateTime? newAddTime=null;
            DateTime? newOverTime = null;

            try
            {
                newAddTime = Convert.ToDateTime(t_addtime.Text);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "发布开始时间格式不正确！");
                return false;
            }

            try
            {
                newOverTime = Convert.ToDateTime(t_overtime.Text);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "发布结束时间格式不正确！");
                return false;
            }

            // Compared as day codes, so an end on the same day as the start is rejected even if
            // the times differ.
            if (Convert.ToInt32(newOverTime.Value.ToString("yyyyMMdd")) <= Convert.ToInt32(newAddTime.Value.ToString("yyyyMMdd")))
            {
                Js.RichJsWindows(this, "发布结束时间不能小于开始时间！");
                return false;
            }

            // The end day must be later than today; an end equal to today fails.
            if (Convert.ToInt32(newOverTime.Value.ToString("yyyyMMdd")) <= Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd")))
            {
                Js.RichJsWindows(this, "发布结束时间必须大于当前日期！");
                return false;
            }

            return true;
        }
    }
}
