/*
 * Builds the mobile dashboard for the signed-in company. It refreshes the login IP and update
 * times, shows the company name, logo, approval and expiry notices and activity counts, and
 * computes a profile completion percentage with links for missing items. The image-button handlers
 * apply for the famous and image recruitment listings by moving the matching flag from No to
 * YesButDoing. The team row command charges the balance and rewrites the membership limits and
 * expiry. Each handler that changes data calls BindCtrls again, and SQL is built as strings with
 * string values quoted through SqlStr.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Company.Account.Enums;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Ctrls;

namespace BrivaNor.M.Company
{
    public partial class Default : Page
    {
        /// <summary>
        /// The 20 holds only until BindCtrls sets it to 40 and adds up to 60 more, so a complete
        /// profile reaches 100. Postbacks that do not rebind leave it at 20.
        /// </summary>
        public int ProfileFinishPercent = 20;
        /// <summary>
        /// BindCtrls appends one HTML link here for each missing item; the text starts empty on
        /// each request.
        /// </summary>
        public string ProfileFinishPercentMessage = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin4Mobile();

            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null input is returned as null, which concatenates as an empty
        /// string.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 获取用户账户信息
        /// <summary>
        /// 获取用户账户信息
        /// </summary>
        private void BindCtrls()
        {
            // Every query below is keyed by this user name, and the update of login IP and
            // timestamps runs before anything is read.
            string pname = Account.GetCurrentUserUsername();

            //修改企业账户登录状态
            ChangeCompanyDetailsStatus(pname);

            //取得企业账户余额
            int balance = BrivaNor.BLL.Company.Money.GetRemainAmount(pname);

            //获取管理员账户
            l_CompanyName.Text = pname;

            //获取账户信息
            DataRow myAccountItem = Account.GetAccountDetails(pname).Rows[0];

            //取得企业信息
            DataTable myCompanyDetailsTable = BLL.Company.Company.GetCompanyDetails(pname);

            //企业资料未完善
            if (myCompanyDetailsTable.Rows.Count == 0)
            {
                // Response.Redirect with one argument ends the request, so Rows[0] below is
                // reached only when a company row exists.
                Response.Redirect("~/m/company/profile/");
            }

            DataRow myCompanyDetails = myCompanyDetailsTable.Rows[0];

            l_CompanyName.Text = myCompanyDetails["qyname"].ToString();
            // An empty company name falls back to the user name that was set just above.
            if (l_CompanyName.Text == "")
            {
                l_CompanyName.Text = pname;
            }

            //判断免审核情况（通过前台注册的都要审核）
            Model.Company.Account.Enums.IsPastStatus pastStatus = (Model.Company.Account.Enums.IsPastStatus)Convert.ToInt32(myAccountItem["isPast"]);
            // The approval notice is hidden only when isPast maps to IsPastStatus.Yes; any other
            // value shows it.
            if (pastStatus == IsPastStatus.Yes)
            {
                p_need_approve.Visible = false;
            }
            else
            {
                p_need_approve.Visible = true;
            }

            System.DateTime serverTime = Convert.ToDateTime(myAccountItem["serverTime"]);
            string memberNature = myAccountItem["baotimetype"].ToString();
            int timeLimitForLookResume = Convert.ToInt32(myAccountItem["baotime"]);
            int postJobValidDays = Convert.ToInt32(myAccountItem["baoCount"]);
            int downLoadResumePerMonth = Convert.ToInt32(myAccountItem["lxfs_time"]);
            FamousType famousType = (FamousType)Convert.ToInt32(myCompanyDetails["famous"]);
            ImageRecruitment imageRecruitment = (ImageRecruitment)Convert.ToInt32(myCompanyDetails["piczp"]);
            string myMember = "您是<b>" + memberNature + "</b>(" + serverTime.ToString("yyyy-MM-dd") + "到期)，您可以免费查看<b>" + timeLimitForLookResume + "</b>内发布的简历，免费下载<b>" + downLoadResumePerMonth + "</b>份简历，发布<b>" + postJobValidDays + "</b>个招聘职位";

            //简历查看数
            int lookCountTotal = Convert.ToInt32(myCompanyDetails["qylookcount"]);

            //企业会员到期时间
            DateTime? overTime = null;
            // overtime may be NULL. In that case it stays null and both expiry checks at the end
            // are skipped.
            if (!(myCompanyDetails["overtime"] is DBNull))
            {
                overTime = Convert.ToDateTime(myCompanyDetails["overtime"]);
            }

            l_LookCount.Text = lookCountTotal.ToString();

            //判断账户是否到期
            if (memberNature != "普通服务" && serverTime < System.DateTime.Now)
            {
                // The alert is shown for every membership type other than the ordinary service
                // once serverTime has passed.
                Js.JsWindows4Mobile(this, "您的包月/季/年身份已经到期");
            }

            #region 检查账户是否完善
            // Worked example: logo and introduction filled, mobile empty and one job posted give
            // 40 + 10 + 10 + 10 (added with no condition) + 20 = 90, with one link to the contact
            // page.
            ProfileFinishPercent = 40;
            if (!(myCompanyDetails["qyimg"] is DBNull) && myCompanyDetails["qyimg"].ToString() != "")
            {
                ProfileFinishPercent += 10;
            }
            else
            {
                ProfileFinishPercentMessage += "<a href=\"/m/company/profile/logo.aspx\">请上传企业Logo图片 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
            }
            if (!(myCompanyDetails["qyjj"] is DBNull) && myCompanyDetails["qyjj"].ToString() != "")
            {
                ProfileFinishPercent += 10;
            }
            else
            {
                ProfileFinishPercentMessage += "<a href=\"/m/company/profile/default.aspx\">请完善企业基本资料 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
            }
            ProfileFinishPercent += 10;
            if (!(myCompanyDetails["qylxmobile"] is DBNull) && myCompanyDetails["qylxmobile"].ToString() != "")
            {
                ProfileFinishPercent += 10;
            }
            else
            {
                ProfileFinishPercentMessage += "<a href=\"/m/company/profile/contact.aspx\">请完善联系方式 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
            }
            #endregion

            // ShowLogo receives the raw column value, DBNull included.
            img_CompanyLogo.ImageUrl = FileManage.ShowLogo(myCompanyDetails["qyimg"]);

            //发布职位数量 收到应聘数量 发出邀请数量 收藏简历数量
            string sql4getTotalNum = "select (select count(*) from invite_info where qyname='" + SqlStr(pname) + "') as PostNum,"
                                   + "(select count(id) from Person_YPmanage where CompanySessName='" + SqlStr(pname) + "' and whosend='Person') as ApplyJobNum,"
                                   + "(select count(id) from Person_YPmanage where CompanySessName='" + SqlStr(pname) + "' and whosend='Company') as InvitationNum,"
                                   + "(select count(id) from Person_YPmanage where CompanySessName='" + SqlStr(pname) + "' and whosend='Companyfavorite') as FavoriteResumes";
            // One round trip returns a single row with four counts. The first comes from
            // invite_info, and the other three come from Person_YPmanage, split by the whosend
            // value.
            DataTable totalNumTable =  BrivaNor.DAL.Basic.DbHelper.ExecuteTable(sql4getTotalNum);
            int postNum = Convert.ToInt32(totalNumTable.Rows[0]["PostNum"]);
            int applyJobNum = Convert.ToInt32(totalNumTable.Rows[0]["ApplyJobNum"]);
            int invitationNum = Convert.ToInt32(totalNumTable.Rows[0]["InvitationNum"]);
            int favoriteResumes = Convert.ToInt32(totalNumTable.Rows[0]["FavoriteResumes"]);

            // At least one posted job is worth the last 20 points; otherwise a link asking the
            // company to post a job is appended.
            if (postNum == 0)
            {
                ProfileFinishPercentMessage += "<a href=\"/m/company/profile/contact.aspx\">发布招聘信息 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
            }
            else
            {
                ProfileFinishPercent += 20;
            }

            l_PostNum.Text = postNum.ToString();
            l_ApplyJobNum.Text = applyJobNum.ToString();
            l_FavoriteResumes.Text = favoriteResumes.ToString();
            l_InvitationNum.Text = invitationNum.ToString();

            //检查M、T会员是否到期，到期则把知企招聘取消
            if (overTime != null)
            {
                // When famousType is YesAndOver and overtime has passed, piczp and famous are both
                // reset to No in the same update.
                if (famousType == FamousType.YesAndOver && Convert.ToDateTime(overTime) < System.DateTime.Now)
                {
                    //把企业从M，T等级中删除
                    string sql = "update Company_Basemeans set piczp=" + (int)ImageRecruitment.No + ",famous=" + (int)FamousType.No + " where pname='" + SqlStr(pname) + "'";
                    BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery(sql);
                }
            }

            //账户剩余多少天到期
            if (overTime != null)
            {
                TimeSpan serverTime2overTime = Convert.ToDateTime(serverTime) - DateTime.Now;

                TimeSpan overTime2now = Convert.ToDateTime(overTime) - DateTime.Now;
                // && binds tighter than ||, so the notice shows when either serverTime or overtime
                // is 0 to 7 whole days away. TimeSpan.Days truncates toward zero, so a time up to
                // a day in the past still counts as 0.
                if (serverTime2overTime.Days <= 7 && serverTime2overTime.Days > -1 || overTime2now.Days <= 7 && overTime2now.Days > -1)
                {
                    //账户快到期了
                    p_overtime.Visible = true;
                }
            }
        }
        #endregion

        #region 修改企业账户登录状态
        /// <summary>
        /// 修改企业账户登录状态
        /// </summary>
        /// <param name="pname"></param>
        private void ChangeCompanyDetailsStatus(string pname)
        {
            // REMOTE_ADDR is the address of the client's direct connection.
            string IPADD = Request.ServerVariables["REMOTE_ADDR"];
            string sql = "update Company_Login set IPAdd='" + SqlStr(IPADD) + "' where qyname='" + SqlStr(pname) + "';";
            sql += "update Company_Basemeans set up_time=getdate() where pname='" + SqlStr(pname) + "';";
            sql += "update invite_info set uptime=getdate() where qyname='" + SqlStr(pname) + "' and (uptime is not null or uptime<getdate())";

            // The three updates are joined with semicolons and sent in one ExecuteNonQuery call:
            // login IP, then company up_time, then invite_info uptime for this company.
            BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery(sql);
        }
        #endregion

        #region 申请知企招聘
        /// <summary>
        /// 申请知企招聘
        /// </summary>
        protected void btn_apply_famous_Click(object sender, ImageClickEventArgs e)
        {
            string pname = Account.GetCurrentUserUsername();

            //查询企业资料
            DataRow myCompanyDetailsTable = BLL.Company.Company.GetCompanyDetails(pname).Rows[0];

            FamousType famousStatus = (FamousType)Convert.ToInt32(myCompanyDetailsTable["famous"]);
            // Only the No state writes anything: it moves famous to YesButDoing and rebinds. The
            // pending and active states only show a message, and any other value falls through the
            // switch with no action.
            switch (famousStatus)
            {
                case FamousType.YesButDoing:
                    Js.JsWindows4Mobile(this, "您的知企招聘申请正在审核中，请等待我们的回复！");
                    break;

                case FamousType.YesAndOver:
                    Js.JsWindows4Mobile(this, "您已经是知企招聘企业了，无需重复申请！");
                    break;

                case FamousType.No:
                    Js.JsWindows4Mobile(this, "您的知企招聘申请已经提交，请等待我们的回复！");
                    string sql = "update [Company_Basemeans] set famous=" + (int)FamousType.YesButDoing + " where pname = '" + SqlStr(pname) + "'";
                    BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery(sql);
                    // BindCtrls is called here by hand because Page_Load skips it on postback.
                    BindCtrls();//重新绑定
                    break;
            }
        }
        #endregion

        #region 申请图招企业
        /// <summary>
        /// 申请图招企业
        /// </summary>
        protected void btn_apply_image_Click(object sender, ImageClickEventArgs e)
        {
            //图招企业要求必须上传LOGO
            string pname = Account.GetCurrentUserUsername();

            //查询企业资料
            DataRow myCompanyDetailsTable = BLL.Company.Company.GetCompanyDetails(pname).Rows[0];

            //没上传logo不能申请图招企业
            if (myCompanyDetailsTable["qyimg"] is DBNull || myCompanyDetailsTable["qyimg"].ToString()== "")
            {
                Js.JsWindows4Mobile(this, "请上传企业logo后再申请图招企业");
                return;
            }

            ImageRecruitment imageRecruitment = (ImageRecruitment)Convert.ToInt32(myCompanyDetailsTable["piczp"]);
            // This follows the same three-state pattern as the famous application, using piczp: No
            // becomes YesButDoing, while Yes and YesButDoing only show a message.
            switch (imageRecruitment)
            {
                case ImageRecruitment.YesButDoing:
                    Js.JsWindows4Mobile(this, "您的图招企业申请正在审核中，请等待我们的回复！");
                    break;

                case ImageRecruitment.Yes:
                    Js.JsWindows4Mobile(this, "您已经是图招企业了，无需重复申请！");
                    break;

                case ImageRecruitment.No:
                    Js.JsWindows4Mobile(this, "您的图招企业申请已经提交，请等待我们的回复！");
                    string sql = "update [Company_Basemeans] set piczp=" + (int)ImageRecruitment.YesButDoing + " where pname = '" + SqlStr(pname) + "'";
                    BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery(sql);
                    BindCtrls();//重新绑定
                    break;
            }
        }
        #endregion

        #region 账户升级
        protected void GridView_Team2_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Upgrade")
            {
                // CommandArgument carries the team id, which is converted to int before it goes
                // into the query.
                int selectedId = Convert.ToInt32(e.CommandArgument);
                string pname = BLL.Company.Account.GetCurrentUserUsername();

                // The team row supplies up_time as a number of days, up_money as the price,
                // team_name, zpcount, lxfs_time, tj and tz.
                DataTable teamDetail = BrivaNor.DAL.Basic.DbHelper.ExecuteTable("select * from [team] where id=" + selectedId);
                int upgradeTime = (int)teamDetail.Rows[0]["up_time"];
                int upgradePrice = (int)teamDetail.Rows[0]["up_money"];
                string upgradeTeamName = teamDetail.Rows[0]["team_name"].ToString();

                //获取账户信息
                DataRow myAccountItem = Account.GetAccountDetails(pname).Rows[0];
                string memberNature = myAccountItem["baotimetype"].ToString();

                // An upgrade to the tier already held is refused by comparing names, not ids.
                if (memberNature == upgradeTeamName)
                {
                    Js.JsWindows4Mobile(this, "您已经是“" + memberNature + "”了，无需升级！");
                    return;
                }

                int balance = BrivaNor.BLL.Company.Money.GetRemainAmount(pname);
                if (balance < upgradePrice)
                {
                }
                else
                {
                    //账户减少
                    string integral = "";
                    // The price is recorded as a cost against the balance before the membership
                    // fields are changed.
                    BrivaNor.BLL.Company.Money.AddCostRecord(pname, upgradePrice, "升级账号为“" + upgradeTeamName + "”用户", ref integral);

                    //如果当前时间小于服务时间则服务时间顺延
                    DateTime serverTime = DateTime.Now;
                    // The new expiry starts from the later of the stored serverTime and now, then
                    // adds up_time days. An expiry 10 days ago with up_time 30 gives now + 30; an
                    // expiry 5 days ahead gives now + 35.
                    if (!(myAccountItem["serverTime"] is DBNull))
                    {
                        serverTime = Convert.ToDateTime(myAccountItem["serverTime"]);
                        if (serverTime < DateTime.Now) { serverTime = DateTime.Now; }
                    }
                    serverTime = serverTime.AddDays((int)teamDetail.Rows[0]["up_time"]);

                    //发布职位数、时间、下载简历时间
                    int baoCount = Convert.ToInt32(teamDetail.Rows[0]["zpcount"]);
                    int upgradeTime2 = Convert.ToInt32(teamDetail.Rows[0]["up_time"]);
                    // The download allowance adds up: the current lxfs_time plus the team's.
                    // baotime and baocount are replaced outright.
                    int downLoadCount = Convert.ToInt32(myAccountItem["lxfs_time"]) + Convert.ToInt32(teamDetail.Rows[0]["lxfs_time"]);

                    string sql = "update Company_Login set";
                    sql += " baotimetype='" + SqlStr(upgradeTeamName) + "',";
                    sql += "baotime=" + upgradeTime2 + ",";
                    sql += "baocount=" + baoCount + ",";
                    sql += "lxfs_time=" + downLoadCount + ",";
                    sql += "serverTime='";
                    // serverTime is concatenated through DateTime.ToString(), which uses the
                    // current culture's date format.
                    sql += serverTime;
                    sql += "' where qyname='" + SqlStr(pname) + "'";

                    BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery(sql);

                    //获取企业详情
                    DataRow myCompanyDetails = BLL.Company.Company.GetCompanyDetails(pname).Rows[0];
                    DateTime myOverTime = DateTime.Now;
                    if (!(myCompanyDetails["overtime"] is DBNull))
                    {
                        myOverTime = Convert.ToDateTime(myCompanyDetails["overtime"]);
                    }
                    // overtime is written as the new serverTime plus up_time days again, so with
                    // up_time 30 starting from now it lands at now + 60.
                    myOverTime = serverTime.AddDays((int)teamDetail.Rows[0]["up_time"]);

                    //如果开通了推荐
                    if (teamDetail.Rows[0]["tj"].ToString() == "1")
                    {
                        // A tj value of "1" sets famous to YesAndOver and writes the computed
                        // overtime.
                        BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery("update Company_Basemeans set famous=" + (int)FamousType.YesAndOver + ", overtime='" + myOverTime + "' where pname='" + SqlStr(pname) + "'");
                    }
                    //如果开通了图招
                    if (teamDetail.Rows[0]["tz"].ToString() == "1")
                    {
                        // A tz value of "1" sets piczp to Yes and writes the same overtime.
                        BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery("update Company_Basemeans set piczp=" + (int)ImageRecruitment.Yes + ", overtime='" + myOverTime + "' where pname='" + SqlStr(pname) + "'");
                    }
                    //提示
                    Js.JsWindows4Mobile(this, "您的账户已经升级为“" + upgradeTeamName + "”用户！");
                    // Rebinding after the alert refreshes the dashboard with the new membership
                    // values.
                    BindCtrls();
                }
            }
        }
        #endregion
    }
}
