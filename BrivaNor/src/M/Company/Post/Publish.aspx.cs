/*
 * Mobile page that sets the publication window of a company's own job post and charges for newly
 * added days. BindCtrls shows the post's number, department, title and current start and end
 * dates. On submit CheckInput validates the dates, the post is reloaded for the current user, and
 * the days that reach past the old end date are counted, priced through BLL.Company.Money and,
 * when the charge flag is set, deducted from the balance. Posts.Publish then stores the new dates
 * and the form is rebound.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.M.Company.Post
{
    public partial class Publish : Class1
    {
        /// <summary>
        /// When true, a positive charge is checked against the balance and recorded as a cost
        /// before publishing; when false, the post is published without any deduction.
        /// </summary>
        private bool 发布职位扣钱;

        /// <summary>
        /// 职位编号
        /// </summary>
        private int PostID
        {
            get
            {
                try
                {
                    // A missing id converts to 0; a non-numeric id throws and sends the user to
                    // the mobile company home.
                    return Convert.ToInt32(Request.QueryString["id"]);
                }
                catch (Exception ex)
                {
                    Response.Redirect("~/m/company/");
                }

                return -1;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin4Mobile();
            BLL.Company.Account.CheckIfNeedFinishDetails();

            if (!Page.IsPostBack)
                BindCtrls();
        }

        #region 页面功能

        /// <summary>
        /// 绑定控件
        /// </summary>
        private void BindCtrls()
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();
            // The post is fetched by id and the current username, and a null result redirects to
            // the company home.
            DataRow dr = BLL.Company.Posts.Get(this.PostID, username);

            if (dr == null)
            {
                Response.Redirect("~/m/company/");
                return;
            }

            // The number is zero-padded to six digits, so id 42 is shown as Post000042.
            this.l_postid.Text = "Post" + this.PostID.ToString("000000");
            this.l_bumen.Text = dr["bumen"].ToString();
            this.l_postname.Text = dr["zpzw"].ToString();
            this.t_addtime.Text = Convert.ToDateTime(dr["addtime"]).ToString("yyyy-MM-dd");
            this.t_overtime.Text = Convert.ToDateTime(dr["overtime"]).ToString("yyyy-MM-dd");
            // The end date as loaded is kept on the control in an "old" attribute.
            t_overtime.Attributes.Add("old", t_overtime.Text);
        }

        /// <summary>
        /// 保存招聘信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_publish_click(object sender, EventArgs e)
        {
            if (CheckInput())
            {
                string username = BLL.Company.Account.GetCurrentUserUsername();

                DateTime TempAddTime = Convert.ToDateTime(t_addtime.Text);
                DateTime TempEndTime = Convert.ToDateTime(t_overtime.Text);

                // The stored row is read again on submit so the charge compares against the saved
                // dates, not the ones shown on the form.
                DataRow dr = BLL.Company.Posts.Get(this.PostID, username);

                if (dr == null)
                {
                    Response.Redirect("~/m/company/");
                    return;
                }

                DateTime OldTime = Convert.ToDateTime(dr["addtime"]); // 原先添加时间
                DateTime OldEndTime = Convert.ToDateTime(dr["overtime"]); // 原先截至时间

                #region 收费逻辑

                // 开始时间
                int LogicAddTime = 0;
                // 结束时间
                int LogicEndTime = 0;
                // 新的开始时间
                int NewTime = GetDayCode(TempAddTime);
                int NewEndTime = GetDayCode(TempEndTime);
                // 老的开始时间
                int OldTimeInt = GetDayCode(OldTime);
                // 老的结束时间
                int OldEndTimeInt = GetDayCode(OldEndTime);
                int Money = 0;
                // 新的比老的时间大, 有扣钱的地方了!
                if (NewEndTime > OldEndTimeInt)
                {
                    // 新的开始时间晚于老的结束时间，就从新的开始时间算起
                    if (NewTime > OldEndTimeInt)
                    {
                        LogicAddTime = NewTime;
                    }
                    // 否则，取结束时间的后一天
                    else
                    {
                        // When the new window overlaps the old one, billing starts the day after
                        // the old end; if the old end is day D and the new window runs from D-5 to
                        // D+9, billing covers D+1 to D+9.
                        LogicAddTime = GetDayCode(GetDateByDateCode(OldEndTimeInt).AddDays(1));
                    }
                    LogicEndTime = NewEndTime;


                    // 结束时间不小于逻辑开始时间
                    if (LogicEndTime >= LogicAddTime)
                    {
                        // The count includes both ends, so the example above bills 9 days.
                        Money = (int)(GetDateByDateCode(LogicEndTime) - GetDateByDateCode(LogicAddTime)).TotalDays + 1;

                    }
                }

                // 最终的结束时间
                TempEndTime = Convert.ToDateTime(TempEndTime.ToString("yyyy-MM-dd") + " 23:59:59");

                // Money holds a number of days here, and the call turns it into the number of
                // points to charge.
                int totalMoney = BrivaNor.BLL.Company.Money.GetCheckOutAmountByPublishingPost(Money);
                // When the account's serverTime is later than now, the charge is set to -1, so the
                // post is published without deduction.
                if (System.DateTime.Parse(BrivaNor.DAL.Company.Account.GetAccountDetails(username).Rows[0]["serverTime"].ToString()) > System.DateTime.Now) totalMoney = -1;
                if (totalMoney > 0)
                {
                    if (this.发布职位扣钱)
                    {
                        int Amount = BrivaNor.BLL.Company.Money.GetRemainAmount(username);

                        // With too small a balance the page shows what is needed against what is
                        // left and stops without publishing.
                        if (totalMoney > Amount)
                        {
                            Js.JsWindows4Mobile(this, "您的点余额不足，请充值！<br>您需要支付<b>" + totalMoney.ToString() + "</b>点卡，您的余额是<b>" + Amount.ToString() + "</b>点");
                            return;
                        }
                        string mess = "";
                        string detail = "";
                        string OldPostName = dr["zpzw"].ToString();
                        // The cost record's description names the post, its Post-prefixed number,
                        // the new end date and the billed day count.
                        if (TempAddTime == TempEndTime)
                        {
                            detail = "发布职位“" + OldPostName + "”(Post" + this.PostID.ToString("000000") + ")，发布时间至" + TempEndTime.ToString("yyyy-MM-dd") + "，共计" + Money.ToString() + "天";
                        }
                        else
                        {
                            detail = "延长发布职位“" + OldPostName + "”(Post" + this.PostID.ToString("000000") + ")，发布时间延长至" + TempEndTime.ToString("yyyy-MM-dd") + "，延长" + Money.ToString() + "天";
                        }
                        // The cost is recorded first, and the post is published only if recording
                        // succeeds; otherwise the message returned through mess is shown.
                        if (BLL.Company.Money.AddCostRecord(username, totalMoney, detail, ref mess))
                        {
                            BLL.Company.Posts.Publish(this.PostID, TempAddTime, TempEndTime);
                            Js.JsWindows4Mobile(this, "职位已经发布！");

                            BindCtrls();
                        }
                        else
                        {
                            Js.JsWindows4Mobile(this, mess);
                        }
                    }
                    else
                    {
                        BLL.Company.Posts.Publish(this.PostID, TempAddTime, TempEndTime);
                        Js.JsWindows4Mobile(this, "职位已经发布！");

                        BindCtrls();
                    }
                }
                else
                {
                    BLL.Company.Posts.Publish(this.PostID, TempAddTime, TempEndTime);
                    Js.JsWindows4Mobile(this, "职位已经发布！");

                    BindCtrls();
                }


                #endregion
            }
        }

        /// <summary>
        /// 得到天码
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        private int GetDayCode(DateTime Date)
        {
            // The date becomes an eight-digit yyyyMMdd integer, so comparing codes compares whole
            // days and ignores the time of day.
            return Convert.ToInt32(Date.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// 由天码得到日期
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        private DateTime GetDateByDateCode(int Code)
        {
            // Reverses GetDayCode by slicing the digits into year, month and day, so it needs an
            // eight-digit code.
            return Convert.ToDateTime(Code.ToString().Substring(0, 4) + "-" + Code.ToString().Substring(4, 2) + "-" + Code.ToString().Substring(6, 2));
        }

        /// <summary>
        /// 检查控件输入
        /// </summary>
        /// <returns></returns>
        private bool CheckInput()
        {
            DateTime? addtime = null;
            DateTime? overtime = null;

            try
            {
                addtime = Convert.ToDateTime(t_addtime.Text);
            }
            catch (Exception ex)
            {
                Js.JsWindows4Mobile(this, "发布开始时间格式不正确！");
                return false;
            }

            try
            {
                overtime = Convert.ToDateTime(t_overtime.Text);
            }
            catch (Exception ex)
            {
                Js.JsWindows4Mobile(this, "发布结束时间格式不正确！");
                return false;
            }

            // Dates are compared as day codes, so the end must fall on a later day than the start
            // and a same-day window is rejected.
            if (Convert.ToInt32(overtime.Value.ToString("yyyyMMdd")) <= Convert.ToInt32(addtime.Value.ToString("yyyyMMdd")))
            {
                Js.JsWindows4Mobile(this, "发布结束时间不能小于开始时间！");
                return false;
            }

            // The end day must also be after today, so a window that has already ended cannot be
            // published.
            if (Convert.ToInt32(overtime.Value.ToString("yyyyMMdd")) <= Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd")))
            {
                Js.JsWindows4Mobile(this, "发布结束时间必须大于当前日期！");
                return false;
            }

            return true;
        }

        #endregion
    }
}
