/*
 * Republishes or extends one of the signed-in company's job posts, chosen by the id query value.
 * BindCtrls fills the post's labels and date boxes from the stored row. On submit, CheckInput
 * validates the two dates, and the stored dates are compared with the new ones as yyyyMMdd day
 * codes to count the extension days, which the money layer prices. Depending on that price, the
 * account's serverTime and the 发布职位扣钱 flag, the post is either published directly or charged first
 * and published only when the cost record succeeds; the controls are then rebound.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace BrivaNor.M.Company.Post
{
    /// <summary>
    /// Publish继承Page基类
    /// </summary>
    [Serializable]
    public partial class Publish : Class1
    {
        #region 自定义属性
        /// <summary>
        /// The id is re-parsed from the query string on every access. A missing id gives 0 from
        /// Convert.ToInt32, while a non-numeric one triggers a redirect to the company home, with
        /// -1 returned if execution continues past it.
        /// </summary>
        private int PostID
        {
            get
            {
                try
                {
                    return Convert.ToInt32(Request.QueryString["id"]);
                }
                catch (Exception ex)
                {
                    Response.Redirect("~/m/company/");
                }
                return -1;
            }
        }

        /// <summary>
        /// 发布职位是否扣钱
        /// </summary>
        private bool 发布职位扣钱 = false;
        #endregion

        #region 事件
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin4Mobile();
            BrivaNor.BLL.Company.Account.CheckIfNeedFinishDetails();

            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }
        protected void btn_publish_click(object sender, EventArgs e)
        {
            if (CheckInput())
            {
                string UserName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                // CheckInput has already parsed these same texts, so these conversions succeed
                // here.
                DateTime new_publish_time = Convert.ToDateTime(t_addtime.Text);
                DateTime new_deadline = Convert.ToDateTime(t_overtime.Text);

                //获取原始数据
                DataRow dr = BrivaNor.BLL.Company.Posts.Get(PostID, UserName);
                // The stored row is fetched by post ID and the current username. When no row comes
                // back, the user is redirected to the company home and the handler stops.
                if (dr == null)
                {
                    Response.Redirect("~/m/company/");
                    return;
                }
                DateTime old_publish_time = Convert.ToDateTime(dr["addtime"]);
                DateTime old_deadline = Convert.ToDateTime(dr["overtime"]);

                //计算延长天数
                int n_start = 0;
                int n_end = 0;

                int new_publish_time_code = GetDayCode(new_publish_time);

                int new_deadline_code = GetDayCode(new_deadline);
                int old_publish_time_code = GetDayCode(old_publish_time);
                int old_deadline_code = GetDayCode(old_deadline);

                int 延长天数 = 0;
                // Worked example in day numbers: the old deadline is day D, the new publish date
                // is on or before D, and the new deadline is D+5. Counting then runs from D+1 to
                // D+5, giving 5. If the new publish date is D+3 instead, counting starts there and
                // gives 3. A new deadline that is not after the old one leaves 延长天数 at 0.
                if (new_deadline_code > old_deadline_code)
                {//只有新的结束日期比原始结束日期大的时候才会收费
                    if (new_publish_time_code > old_deadline_code)
                    {//如果新的发布日期晚于原始结束日期，那么按照新的发布日期为起始计算延长天数
                        n_start = new_publish_time_code;
                    }
                    else
                    {//其他情况，按照原始结束时间的下一天为起始计算延长天数
                        // Converting back to a date and calling AddDays(1) handles month and year
                        // ends, which adding 1 to the integer code would not.
                        n_start = GetDayCode(GetDateByDateCode(old_deadline_code).AddDays(1));
                    }
                    n_end = new_deadline_code;
                    if (n_end >= n_start)
                    {
                        // Subtracting real dates and adding 1 counts both the first and last day.
                        延长天数 = (GetDateByDateCode(n_end) - GetDateByDateCode(n_start)).Days + 1;
                    }
                }
                // The deadline is moved to 23:59:59 of its day, so the post stays published
                // through the whole final day. This happens after the day codes were taken, so it
                // does not change the count.
                new_deadline = Convert.ToDateTime(new_deadline.ToString("yyyy-MM-dd") + " 23:59:59");
                // The amount comes from the money layer for the counted days; a count of 0 is
                // passed as well.
                int heji = BrivaNor.BLL.Company.Money.GetCheckOutAmountByPublishingPost(延长天数);
                // When the account row's serverTime is later than now, heji becomes -1 and the
                // post is published without any charge. Rows[0] must exist for this line to run.
                DateTime serverTime = DateTime.Parse(BrivaNor.DAL.Company.Account.GetAccountDetails(UserName).Rows[0]["serverTime"].ToString());
                if (serverTime > DateTime.Now)
                {
                    heji = -1;
                }
                if (heji > 0)
                {
                    // The balance check and cost record happen only when 发布职位扣钱 is true. With it
                    // false, a positive amount takes the same direct-publish path as a free one.
                    if (发布职位扣钱)
                    {
                        //获取余额
                        int RemainAmount = BrivaNor.BLL.Company.Money.GetRemainAmount(UserName);
                        // When the charge exceeds the balance, the popup shows both figures and
                        // nothing is published.
                        if (heji > RemainAmount)
                        {
                            BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this
                                , "您的点余额不足，请充值！<br>您需要支付<b>" + heji + "</b>点卡，您的余额是<b>" + RemainAmount + "</b>点"
                            );
                        }
                        else
                        {
                            string ErrInfo4CompanyNotExists = "";
                            //消费
                            string ProductName = "";
                            string ProductName1 = dr["zpzw"].ToString();
                            // The product text uses the 发布 wording when the new publish time
                            // equals the new deadline and the 延长 wording otherwise. Both include
                            // the post number padded to six digits and the day count.
                            if (new_publish_time == new_deadline)
                            {
                                ProductName = "发布职位“" + ProductName1 + "”(Post" + PostID.ToString("000000") + ")，发布时间至" + new_deadline.ToString("yyyy-MM-dd") + "，共计" + 延长天数 + "天";
                            }
                            else
                            {
                                ProductName = "延长发布职位“" + ProductName1 + "”(Post" + PostID.ToString("000000") + ")，发布时间延长至" + new_deadline.ToString("yyyy-MM-dd") + "，延长" + 延长天数 + "天";
                            }
                            // The post is published only after the cost record is written. If
                            // recording fails, the message returned through the ref string is
                            // shown and Publish is not called.
                            if (BrivaNor.BLL.Company.Money.AddCostRecord(UserName, heji, ProductName, ref ErrInfo4CompanyNotExists))
                            {
                                BrivaNor.BLL.Company.Posts.Publish(PostID, new_publish_time, new_deadline);
                                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this,"职位已经发布！");
                                // Rebinding reloads the stored dates into the boxes and the old
                                // attribute.
                                BindCtrls();
                            }
                            else
                            {
                                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, ErrInfo4CompanyNotExists);
                            }
                        }
                    }
                    else
                    {
                        BrivaNor.BLL.Company.Posts.Publish(PostID, new_publish_time, new_deadline);
                        BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "职位已经发布！");
                        BindCtrls();
                    }
                }
                else
                {
                    BrivaNor.BLL.Company.Posts.Publish(PostID, new_publish_time, new_deadline);
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "职位已经发布！");
                    BindCtrls();
                }
            }
        }
        #endregion

        #region 函数
        private void BindCtrls()
        {
            string UserName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            DataRow dr = BrivaNor.BLL.Company.Posts.Get(PostID, UserName);
            if (dr == null)
            {
                Response.Redirect("~/m/company/");
            }
            else
            {
                // The ID is padded to six digits, so 42 is shown as Post000042.
                l_postid.Text = "Post" + PostID.ToString("000000");
                l_bumen.Text = dr["bumen"].ToString();
                l_postname.Text = dr["zpzw"].ToString();

                t_addtime.Text = Convert.ToDateTime(dr["addtime"]).ToString("yyyy-MM-dd");
                t_overtime.Text = Convert.ToDateTime(dr["overtime"]).ToString("yyyy-MM-dd");

                // The loaded deadline is also rendered as an old attribute on the deadline box,
                // alongside the editable value.
                t_overtime.Attributes.Add("old", t_overtime.Text);
            }
        }
        /// <summary>
        /// 把时间转换为数字格式，便于比较
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        private int GetDayCode(DateTime Date)
        {
            // yyyyMMdd yields an eight-digit integer whose numeric order matches calendar order
            // and which ignores the time of day.
            return Convert.ToInt32(Date.ToString("yyyyMMdd"));
        }
        /// <summary>
        /// 根据数字格式解释成普通日期
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        private DateTime GetDateByDateCode(int Code)
        {
            // Splits the code at positions 0, 4 and 6 into year, month and day, and parses the
            // result back as a date at midnight. It expects an eight-digit code as produced by
            // GetDayCode.
            return Convert.ToDateTime(Code.ToString().Substring(0, 4) + "-" + Code.ToString().Substring(4, 2) + "-" + Code.ToString().Substring(6, 2));
        }
        /// <summary>
        /// 验证输入日期
        /// </summary>
        /// <returns></returns>
        private bool CheckInput()
        {
            DateTime? publish_time = null;
            DateTime? deadline = null;
            try
            {
                // Each date is parsed separately, so the popup names the field that failed and the
                // method stops at the first error.
                publish_time = Convert.ToDateTime(t_addtime.Text);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "发布开始时间格式不正确！");
                return false;
            }
            try
            {
                deadline = Convert.ToDateTime(t_overtime.Text);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "发布结束时间格式不正确！");
                return false;
            }
            // The comparison uses day codes, so times are ignored. An end on the same day as the
            // start is rejected, as well as an earlier one.
            if (Convert.ToInt32(deadline.Value.ToString("yyyyMMdd")) <= Convert.ToInt32(publish_time.Value.ToString("yyyyMMdd")))
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "发布结束时间不能小于开始时间！");
                return false;
            }
            // The end day must also be after today, so ending today is refused.
            if (Convert.ToInt32(deadline.Value.ToString("yyyyMMdd")) <= Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd")))
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "发布结束时间必须大于当前日期！");
                return false;
            }
            return true;
        }
        #endregion
    }
}
