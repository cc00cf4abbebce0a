/*
 * Lets a company publish or extend one of its job posts and charges its point balance for each
 * newly covered day. The post id comes from the query string. Loading and saving both fetch the
 * post row with the current username and redirect to the company home when it is missing. Saving
 * validates the two date boxes and converts dates into yyyyMMdd integer day codes to count the
 * days beyond the stored window. It then either records a cost and publishes, or publishes free
 * while the account's serverTime is still ahead of now.
 */
using System;
 
 
 
 
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using System.Data;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Company.Post
{
    public partial class Publish : System.Web.UI.Page
    {
        /// <summary>
        /// Parses the id query parameter. A missing parameter gives 0, and a non-numeric one sends
        /// the browser to the company home.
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
        /// <summary>
        /// The login and details checks run on every request, but controls are bound only on first
        /// load, so posted-back date boxes keep what the user typed.
        /// </summary>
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
        private void BindCtrls()
        {
            string username = Account.GetCurrentUserUsername();
            DataRow drow = BrivaNor.BLL.Company.Posts.Get(PostID,username);

            if (drow == null)
                Response.Redirect("~/company/");
            else
            {
                // Formats the id as a zero-padded six-digit code, e.g. 42 becomes Post000042.
                l_postid.Text = "Post" + PostID.ToString("000000");
                l_bumen.Text = drow["bumen"].ToString();
                l_postname.Text = drow["zpzw"].ToString();

                // Dates are shown as yyyy-MM-dd, a form that CheckInput and the save handler parse
                // back.
                t_addtime.Text = Convert.ToDateTime(drow["addtime"]).ToString("yyyy-MM-dd");
                t_overtime.Text = Convert.ToDateTime(drow["overtime"]).ToString("yyyy-MM-dd");

                // Writes the loaded end date into an "old" attribute on the rendered textbox, so
                // the stored value travels alongside the editable one.
                t_overtime.Attributes.Add("old", t_overtime.Text);

                // Shows the current balance and the per-day price next to the dates being chosen.
                l_RemainAmount.Text = Money.GetRemainAmount(username).ToString();
                l_MoneyPerDay.Text = Money.PublishPostCostMoneyPerDay().ToString();
            }
        }

        

        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            
            if (CheckInput())
            {
                string username = Account.GetCurrentUserUsername();
                DateTime t_addtime = Convert.ToDateTime(this.t_addtime.Text);
                DateTime t_overtime = Convert.ToDateTime(this.t_overtime.Text);

                // Reloads the row rather than relying on the form, so the stored window is the
                // basis for charging.
                System.Data.DataRow drow = BrivaNor.BLL.Company.Posts.Get(PostID, username);
                if (drow == null)
                {
                    Response.Redirect("~/company/");
                    return;
                }
                DateTime old_addtime = Convert.ToDateTime(drow["addtime"]);
                DateTime old_overtime = Convert.ToDateTime(drow["overtime"]);

                int pay_day_old = 0;
                int pay_day_need = 0;

                // Day codes drop the time of day, so all comparisons below are by whole calendar
                // day.
                int newStart = GetDayCode(t_addtime);
                int newEnd = GetDayCode(t_overtime);

                int oldStart = GetDayCode(old_addtime);
                int oldEnd = GetDayCode(old_overtime);

                int pay_day = 0;
                // Only an end day later than the stored end costs anything. Shortening or keeping
                // the end leaves pay_day at 0.
                if (newEnd > oldEnd)
                {
                    // If the new start is after the old end, billing starts at the new start and
                    // the gap between the windows is not billed. Otherwise billing begins the day
                    // after the old end. For example, with an old window of days 1 to 10 and a new
                    // one of days 5 to 15, billing starts on day 11.
                    if (newStart > oldEnd)
                    {
                        pay_day_old = newStart;
                    }
                    else
                    {
                        // The day is added through DateTime rather than to the integer code, so
                        // month and year ends still yield valid dates.
                        pay_day_old = GetDayCode(GetDateByDateCode(oldEnd).AddDays(1));
                    }
                    pay_day_need = newEnd;
                    if (pay_day_need >= pay_day_old)
                    {
                        // Subtracting midnight dates gives whole days, and the +1 counts both
                        // ends, so days 11 to 15 give 5.
                        pay_day = (int)(GetDateByDateCode(pay_day_need) - GetDateByDateCode(pay_day_old)).TotalDays + 1;
                    }
                }
                // Moves the end to the last second of its day so the stored window covers the
                // whole final day.
                t_overtime = Convert.ToDateTime(t_overtime.ToString("yyyy-MM-dd") + " 23:59:59");
                
                //进行支付操作
                //检查公司帐户是余额是否足够
                int checkoutAmount = Money.GetCheckOutAmountByPublishingPost(pay_day);
                // Reads serverTime from the account details. While it is later than now, the
                // amount is forced to -1 so the free branch below runs.
                DateTime serverTime = DateTime.Parse(BrivaNor.DAL.Company.Account.GetAccountDetails(username).Rows[0]["serverTime"].ToString());
                if (serverTime > DateTime.Now)
                {
                    checkoutAmount = -1;
                }
                // Any non-positive amount, including the free-period -1, skips charging entirely.
                if (checkoutAmount > 0)
                {
                    int remainAmount = Money.GetRemainAmount(username);
                    if (checkoutAmount > remainAmount)
                    {
                        Js.RichJsWindows(this, "您的点余额不足，请充值！<br>您需要支付<b>" + checkoutAmount + "</b>点卡，您的余额是<b>" + remainAmount + "</b>点");
                        return;
                    }
                    else
                    {
                        string err = "";
                        string description = "";
                        string zwmc = drow["zpzw"].ToString();
                        // Chooses between first-publication wording and extension wording for the
                        // cost record.
                        if (t_addtime == t_overtime)
                        {
                            description = "发布职位“" + zwmc + "”(Post" + PostID.ToString("000000") + ")，发布时间至" + t_overtime.ToString("yyyy-MM-dd") + "，共计" + pay_day + "天";
                        }
                        else
                        {
                            description = "延长发布职位“" + zwmc + "”(Post" + PostID.ToString("000000") + ")，发布时间延长至" + t_overtime.ToString("yyyy-MM-dd") + "，延长" + pay_day + "天";
                        }
                        // The cost is recorded first, and the post is published only if that
                        // succeeds. On failure, the err text filled by AddCostRecord is shown and
                        // nothing is published.
                        bool status = Money.AddCostRecord(username, checkoutAmount, description, ref err);
                        if (status)
                        {
                            
                            Posts.Publish(PostID, t_addtime, t_overtime);
                            Js.RichJsWindows(this, "职位已经发布！");
                            BindCtrls();
                        }
                        else
                            Js.RichJsWindows(this, err);
                    }
                }
                else
                {
                    // Publishes without a cost record and tells the user that free publishing
                    // lasts until serverTime.
                    Posts.Publish(PostID, t_addtime, t_overtime);
                    Js.RichJsWindows(this, "已发布成功，您在"+serverTime+"之前，职位都可以免费发布而不扣除相应点数！");
                    BindCtrls();
                }
            }
        }

        /// <summary>
        /// Packs a date into a yyyyMMdd integer, whose numeric order matches date order.
        /// </summary>
        int GetDayCode(DateTime Date)
        {
            return Convert.ToInt32(Date.ToString("yyyyMMdd"));
        }
        /// <summary>
        /// Reverses GetDayCode by splitting the digits 4/2/2 into a yyyy-MM-dd string and parsing
        /// it. The code must therefore have exactly eight digits.
        /// </summary>
        DateTime GetDateByDateCode(int Code)
        {
            return Convert.ToDateTime(
                Code.ToString().Substring(0,4)+"-"+Code.ToString().Substring(4,2)+"-"+Code.ToString().Substring(6,2)
                );
        }
        /// <summary>
        /// Each box must parse as a date, and each failure has its own message. The end day must
        /// then be strictly after both the start day and today, compared as day codes, so a start
        /// and end on the same day are rejected.
        /// </summary>
        private bool CheckInput()
        {

            DateTime? t_addtime = null;
            DateTime? t_overtime = null;
            try
            {
                t_addtime = Convert.ToDateTime(this.t_addtime.Text);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "发布开始时间格式不正确！");
                return false;
            }
            try
            {
                t_overtime = Convert.ToDateTime(this.t_overtime.Text);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "发布结束时间格式不正确！");
                return false;
            }
            if (Convert.ToInt32(t_overtime.Value.ToString("yyyyMMdd")) <= Convert.ToInt32(t_addtime.Value.ToString("yyyyMMdd")))
            {
                Js.RichJsWindows(this, "发布结束时间不能小于开始时间！");
                return false;
            }
            if (Convert.ToInt32(t_overtime.Value.ToString("yyyyMMdd")) <= Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd")))
            {
                Js.RichJsWindows(this, "发布结束时间必须大于当前日期！");
                return false;
            }
            
            return true;
        }

    }
}
