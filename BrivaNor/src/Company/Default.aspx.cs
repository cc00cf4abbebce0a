/*
 * Builds the employer dashboard on first load and handles three postback actions that change
 * account state in the database. Page_Load checks the login, then on the first request calls
 * BindCtrls for account, package, profile-completeness and count data, plus four list binders that
 * each show the newest five records or an empty-state panel. BindCtrls also runs several SQL
 * statements directly, with every embedded string value escaped by SqlLiteral. The
 * featured-listing, picture-listing and package-upgrade handlers update the database and then call
 * BindCtrls again when they change something, because postbacks skip the first-load binding.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.Company
{
    public partial class Default : System.Web.UI.Page
    {
        Class1 c1 = new Class1();
        /// <summary>
        /// Set to its final value only inside BindCtrls, so it keeps this initial 20 on postbacks
        /// where BindCtrls is not called.
        /// </summary>
        public int ProfileFinishPercent = 20;
        /// <summary>
        /// Collects HTML links for each missing profile item, each prefixed with "&lt;br&gt;". The
        /// first prefix is stripped once all items are checked.
        /// </summary>
        public string ProfileFinishPercentMessage = "";
        /// <summary>
        /// Holds the raw agent column of the company row once BindCtrls has run, and stays an empty
        /// string until then.
        /// </summary>
        public object _agentStr = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every later step reads the current username, so the login check must run before any
            // binding or handler logic.
            BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = UserControls.NavItem.HomePage;
            // Binding runs only on the first request. On postbacks the labels and grids keep their
            // view-state values, and handlers that change data call BindCtrls themselves to
            // refresh them.
            if (!Page.IsPostBack)
            {
                BindCtrls();
                BindApplyJob();
                BindInvitation();
                BindDownload();
                BindGuestBook();
            }

        }
        private void BindCtrls()
        {
            // The username is the key for every query and update in this method.
            string pName = BLL.Company.Account.GetCurrentUserUsername();

            //change details

            ChangeCompanyDetailsStatus(pName);

            //remain amount

            int ra = BLL.Company.Money.GetRemainAmount(pName);
            // The remaining balance is shown as an integer; the upgrade handler compares the same
            // value against a package price.
            l_RemainAmount.Text = ra.ToString();
            l_CompanyName.Text = pName;

            #region Company Status

            DataTable logdt = BLL.Company.Account.GetAccountDetails(pName);
            // Rows[0] throws IndexOutOfRangeException if the account has no login row, so an
            // existing row is a precondition of the whole page.
            DataRow logdr = logdt.Rows[0];


            DataTable qydt = BLL.Company.Company.GetCompanyDetails(pName);
            // The same precondition applies to the company row; every later status, flag and
            // completeness check reads from qydr.
            DataRow qydr = qydt.Rows[0];


            _agentStr = qydr["agent"];

            // The agent-request branch runs only when c1.q("action") returns "agent". It writes
            // the agent column only when the current value is not "1", and otherwise just reports
            // via c1.JsonWrite.
            if (c1.q("action") == "agent")
            {
                string ac = Request["agent"];
                if (_agentStr.ToString() != "1")
                {
                    BrivaNor.Code.DbHelper.ExecuteNonQuery(CommandType.Text, "update [Company_Basemeans] set agent=0 where pname='" + SqlLiteral(logdr["qyname"]) + "'", null);
                    c1.JsonWrite(0, "等待管理员审核");
                }
                else
                {

                    c1.JsonWrite(0, "您已经是代理商了");
                }

            }
            // agentDiv is shown for a null, empty or any non-"1" agent value, so it stays visible
            // while a request is pending with agent set to 0.
            if (string.IsNullOrEmpty(qydr["agent"].ToString()) || qydr["agent"].ToString() != "1" )            {
                agentDiv.Visible = true;
            }
            else           {
                agentDiv.Visible = false;
            }
            // qyname replaces the username set above. A DBNull name converts to "", so the
            // fallback on the next check covers both null and empty.
            l_CompanyName.Text = qydr["qyname"].ToString();

            if (l_CompanyName.Text == "")
            {
                l_CompanyName.Text = pName;
            }
            // Convert.ToInt32 throws on a DBNull isPast, so this column must always be filled. Any
            // value other than 1 shows the approval notice.
            if (Convert.ToInt32(qydr["isPast"]) == 1)
            {
                p_need_approve.Visible = false;
            }
            else
            {
                p_need_approve.Visible = true;
            }

            // These conversions also throw on DBNull, so the login row must carry serverTime,
            // baotime, baoCount and lxfs_time values.
            DateTime serverTime = Convert.ToDateTime(logdr["serverTime"]);
            string BaoTimeType = logdr["baotimetype"].ToString();
            int baotime = Convert.ToInt32(logdr["baotime"]);
            int baoCount = Convert.ToInt32(logdr["baoCount"]);
            int lxfs_time = Convert.ToInt32(logdr["lxfs_time"]);
            // famous is cast straight to FamousType, so any integer stored in the column becomes
            // an enum value, including ones with no named member.
            BrivaNor.Model.Company.Account.Enums.FamousType famous = (BrivaNor.Model.Company.Account.Enums.FamousType)Convert.ToInt32(qydr["famous"]);
            int piczp = Convert.ToInt32(qydr["piczp"]);

            // Builds the package summary HTML with the values in bold and the expiry date
            // formatted as yyyy-MM-dd.
            string menperson = "您是<b>" + BaoTimeType + "</b>(" + serverTime.ToString("yyyy-MM-dd") + "到期)，您可以免费查看<b>" + baotime.ToString() + "</b>内发布的简历，免费下载<b>" + lxfs_time.ToString() + "</b>份简历，发布<b>" + baoCount.ToString() + "</b>个招聘职位";
            l_account_status_BaoType.Text = menperson;
            int qyLookCount = Convert.ToInt32(qydr["qylookcount"]);

            DateTime? overtime = null;
            if (!(qydr["overtime"] is System.DBNull))
            {
                Convert.ToDateTime(qydr["overtime"]);
            }

            l_LookCount.Text = qyLookCount.ToString();

            // The expiry alert fires only for non-default package types whose serverTime is
            // already earlier than now.
            if (BaoTimeType != "普通服务" && serverTime < DateTime.Now)
            {
                string sql = "update Company_Login set baotimetype='普通服务',baotime='1',baocount='3' where qyname='" + SqlLiteral(pName) + "'";
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您的包月/季/年身份已经到期");
            }

            #endregion

            #region  Team services
            // Lists every package row except those whose team_pic contains the given text, ordered
            // by id. GridView_Team2_RowCommand handles the upgrade button on these rows.
            GridView_Team2.DataSource = BrivaNor.DAL.Basic.DbHelper.ExecuteTable("select * from [team] where team_pic not like '%图招%' order by id asc");

            GridView_Team2.DataBind();
            #endregion
            #region Complete percent

            // Completeness starts at 40, each of four profile fields adds 10 and having at least
            // one posting adds 20, for a maximum of 100. For example, a logo and mobile number
            // with no introduction, no map and no postings gives 40 + 10 + 10 = 60 plus three
            // links.
            ProfileFinishPercent = 40;

            // A field counts only when it is neither DBNull nor an empty string; otherwise its
            // link is appended.
            if (!(qydr["qyimg"] is System.DBNull) && qydr["qyimg"].ToString() != "")
            {
                ProfileFinishPercent += 10;
            }
            else
            {
                ProfileFinishPercentMessage += "<br><a href='/company/profile/logo.aspx'>请上传企业Logo图片>></a> ";
            }
            if (!(qydr["qyjj"] is System.DBNull) && qydr["qyjj"].ToString() != "")
            {
                ProfileFinishPercent += 10;
            }
            else
            {
                ProfileFinishPercentMessage += "<br><a href='/company/profile/default.aspx'>请完善企业基本资料>></a> ";
            }
            if (!(qydr["mapkey"] is System.DBNull) && qydr["mapkey"].ToString() != "")
            {
                ProfileFinishPercent += 10;
            }
            else
            {
                ProfileFinishPercentMessage += "<br><a href='/company/profile/map.aspx'>请完成电子地图标注>></a> ";
            }
            if (!(qydr["qylxmobile"] is System.DBNull) && qydr["qylxmobile"].ToString() != "")
            {
                ProfileFinishPercent += 10;
            }
            else
            {
                ProfileFinishPercentMessage += "<br><a href='/company/profile/contact.aspx'>请完善联系方式>></a> ";
            }
            //2.基本资料
            img_CompanyLogo.ImageUrl = BLL.Company.FileManage.ShowLogo(qydr["qyimg"]);
            //2.2 data

            string pNameLiteral = SqlLiteral(pName);
            // Gets four counts in one round trip. Each is a scalar subquery, so the result always
            // has exactly one row and Rows[0] is safe even when every count is zero. Postings come
            // from invite_info, and the other three come from Person_YPmanage filtered by the
            // whosend value.
            DataTable dt_data = BrivaNor.DAL.Basic.DbHelper.ExecuteTable("select (select count(*) from invite_info where qyname='" + pNameLiteral + "') as PostNum,"
                + "(select count(id) from Person_YPmanage where CompanySessName='" + pNameLiteral + "' and whosend='Person') as ApplyJobNum,"
                + "(select count(id) from Person_YPmanage where CompanySessName='" + pNameLiteral + "' and whosend='Company') as InvitationNum,"
                + "(select count(id) from Person_YPmanage where CompanySessName='" + pNameLiteral + "' and whosend='Companyfavorite') as FavoriteResumes"
                );
            int PostNum = Convert.ToInt32(dt_data.Rows[0]["PostNum"]);
            int ApplyJobNum = Convert.ToInt32(dt_data.Rows[0]["ApplyJobNum"]);
            int InvitationNum = Convert.ToInt32(dt_data.Rows[0]["InvitationNum"]);
            int FavoriteResumes = Convert.ToInt32(dt_data.Rows[0]["FavoriteResumes"]);
            if (PostNum == 0)
            {
                ProfileFinishPercentMessage += "<br><a href='/company/profile/contact.aspx'>但您还未发布招聘信息，单击此处发布招聘信息>></a> ";
            }
            else
            {
                ProfileFinishPercent += 20;
            }
            // Substring(4) removes the leading four-character "<br>" so the first link doesn't
            // start with a blank line. The guard skips this when nothing is missing and the string
            // is empty.
            if (ProfileFinishPercentMessage != "")
            {
                ProfileFinishPercentMessage = ProfileFinishPercentMessage.Substring(4);
            }

            l_PostNum.Text = PostNum.ToString();
            l_ApplyJobNum.Text = ApplyJobNum.ToString();
            l_FavoriteResumes.Text = FavoriteResumes.ToString();
            l_InvitationNum.Text = InvitationNum.ToString();

            // Resets both piczp and famous to 0 when a featured status of Apllyed has an overtime
            // earlier than now.
            if (overtime != null && famous == BrivaNor.Model.Company.Account.Enums.FamousType.Apllyed && overtime.Value < DateTime.Now)
            {
                //cancel it
                BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery("update Company_Basemeans set piczp=" + (0).ToString() + ",famous=" + (0).ToString() + " where pname='" + SqlLiteral(pName) + "'");
            }

            //判断是否需要显示公告
            //1.到期前一周
            if (overtime != null)
            {
                // TimeSpan.Days truncates toward zero, so the range 0..7 covers anything up to
                // just under 8 days ahead and also up to just under one day past. For example, an
                // expiry 12 hours ago gives Days 0 and still shows the notice.
                TimeSpan ts1 = serverTime - DateTime.Now;
                TimeSpan ts2 = overtime.Value - DateTime.Now;
                if ((ts1.Days <= 7 && ts1.Days > -1) || (ts2.Days <= 7 && ts2.Days > -1))
                {
                    p_overtime.Visible = true;
                }
            }
            #endregion
        }
        /// <summary>
        /// Runs three updates in one batch on every BindCtrls call: it records the caller's IP,
        /// stamps the company update time and refreshes uptime on the company's postings. The
        /// posting condition reduces to rows whose uptime is not null, because uptime&lt;getdate()
        /// already implies a non-null value.
        /// </summary>
        private void ChangeCompanyDetailsStatus(string pname)
        {
            string _ip = Request.ServerVariables["REMOTE_ADDR"];

            BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery
                (
                "update Company_Login set IPAdd='" + SqlLiteral(_ip) + "' where qyname='" + SqlLiteral(pname) + "';" +
                "update Company_Basemeans set up_time=getdate() where pname='" + SqlLiteral(pname) + "';" +
                "update invite_info set uptime=getdate() where qyname='" + SqlLiteral(pname) + "' and (uptime is not null or uptime<getdate())"
                );
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal. For example,
        /// O'Brien becomes O''Brien. Null and DBNull both convert to an empty string.
        /// </summary>
        private static string SqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #region 知企招聘
        /// <summary>
        /// Reloads the company row instead of using page state, so the switch sees the current
        /// database status. Only the Passed state writes anything: it moves famous to Apllying and
        /// rebinds. The other named states just alert, and unknown values do nothing.
        /// </summary>
        protected void btn_apply_famous_Click(object sender, ImageClickEventArgs e)
        {
            //check status and discribe result
            string status_pname = BLL.Company.Account.GetCurrentUserUsername();
            System.Data.DataRow item_qydr = BLL.Company.Company.GetCompanyDetails(status_pname).Rows[0];
            BrivaNor.Model.Company.Account.Enums.FamousType famous = (BrivaNor.Model.Company.Account.Enums.FamousType)Convert.ToInt32(item_qydr["famous"]);
            switch (famous)
            {
                case BrivaNor.Model.Company.Account.Enums.FamousType.Apllying:
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您的知企招聘申请正在审核中，请等待我们的回复！");
                    break;
                case BrivaNor.Model.Company.Account.Enums.FamousType.Apllyed:
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您已经是知企招聘企业了，无需重复申请！");
                    break;
                case BrivaNor.Model.Company.Account.Enums.FamousType.Passed:
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您的知企招聘申请已经提交，请等待我们的回复！");
                    BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery("update [Company_Basemeans] set famous=" + ((int)(BrivaNor.Model.Company.Account.Enums.FamousType.Apllying)).ToString() + " where pname = '" + SqlLiteral(status_pname) + "'");
                    BindCtrls();
                    break;
                default:
                    break;

            }
        }
        #endregion

        #region 图招企业
        /// <summary>
        /// Same pattern as the featured-listing handler but for piczp, with an extra precondition:
        /// a non-empty logo must exist before any status check.
        /// </summary>
        protected void btn_apply_image_Click(object sender, ImageClickEventArgs e)
        {
            //check status and discribe result
            string status_pname = BLL.Company.Account.GetCurrentUserUsername();
            System.Data.DataRow item_qydr = BLL.Company.Company.GetCompanyDetails(status_pname).Rows[0];
            //if no logo
            if (item_qydr["qyimg"] is System.DBNull || item_qydr["qyimg"].ToString() == "")
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请上传企业logo后再申请图招企业");
                return;
            }
            // A DBNull piczp would make Convert.ToInt32 throw, so the column must be filled for
            // companies that reach this point.
            BrivaNor.Model.Company.Account.Enums.ImageRecruitment image = (BrivaNor.Model.Company.Account.Enums.ImageRecruitment)Convert.ToInt32(item_qydr["piczp"]);
            switch (image)
            {
                case BrivaNor.Model.Company.Account.Enums.ImageRecruitment.Apllying:
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您的图招企业申请正在审核中，请等待我们的回复！");
                    break;
                case BrivaNor.Model.Company.Account.Enums.ImageRecruitment.Apllyed:
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您已经是图招企业了，无需重复申请！");
                    break;
                case BrivaNor.Model.Company.Account.Enums.ImageRecruitment.Passed:
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您的图招企业申请已经提交，请等待我们的回复！");
                    BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery("update [Company_Basemeans] set piczp=" + ((int)(BrivaNor.Model.Company.Account.Enums.ImageRecruitment.Apllying)).ToString() + " where pname = '" + SqlLiteral(status_pname) + "'");
                    BindCtrls();
                    break;
                default:
                    break;

            }
        }
        #endregion

        #region 服务介绍
        /// <summary>
        ///  services manage 
        /// </summary>
        protected void GridView_Team2_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Other command names fall through untouched. The argument is the package id,
            // converted to int, so a non-numeric argument throws.
            if (e.CommandName == "_Upgrade")
            {
                int teamid = Convert.ToInt32(e.CommandArgument);
                string pname = BLL.Company.Account.GetCurrentUserUsername();
                DataTable dtteam = BrivaNor.DAL.Basic.DbHelper.ExecuteTable("select * from [team] where id=" + teamid);
                // The direct (int) casts require up_time and up_money to be stored as int columns;
                // a boxed value of another numeric type throws InvalidCastException.
                int up_time = (int)dtteam.Rows[0]["up_time"];
                int up_money = (int)dtteam.Rows[0]["up_money"];
                string team_name = dtteam.Rows[0]["team_name"].ToString();


                System.Data.DataRow logdr = BLL.Company.Account.GetAccountDetails(pname).Rows[0];

                string baotimetype = logdr["baotimetype"].ToString();
                // Package identity is compared by name, so upgrading to the package already held
                // is refused before any charge.
                if (baotimetype == team_name)
                {
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您已经是“" + baotimetype + "”了，无需升级！");
                    return;

                }
                else
                {
                    if (BLL.Company.Money.GetRemainAmount(pname) < up_money)
                    {
                        BLL.CommonFunction.WebPage.Js.JsWindows("点卡不够，不能转换身份，请充值!", "/company/Money/CheckOut.aspx");
                        // Response.End aborts the request with a ThreadAbortException, so the
                        // charge and account update below never run when the balance is short.
                        Response.End();
                        return;
                    }


                    string orderCode = "";
                    // The cost record is written before the account update. If the later update
                    // fails, the charge has already been recorded.
                    BLL.Company.Money.AddCostRecord(pname, up_money, "升级账号为“" + team_name + "”用户", ref orderCode);
                    DateTime? d = DateTime.Now;
                    // New expiry starts from the current serverTime if it lies in the future,
                    // otherwise from now. For example, 10 days left plus a 30-day package gives 40
                    // days from now; an expired or null serverTime gives 30 days from now.
                    if (!(logdr["serverTime"] is System.DBNull))
                    {
                        d = Convert.ToDateTime(logdr["serverTime"]);
                        if (d < DateTime.Now)
                        {
                            d = DateTime.Now;
                        }
                    }
                    d = d.Value.AddDays((int)(dtteam.Rows[0]["up_time"]));

                    int tjzpcount = Convert.ToInt32(dtteam.Rows[0]["zpcount"]);
                    int baotime = Convert.ToInt32(dtteam.Rows[0]["up_time"]);
                    // The download allowance accumulates (5 remaining plus a package's 20 gives
                    // 25), while baotime and baocount are replaced by the package values.
                    int lxfs_time = Convert.ToInt32(logdr["lxfs_time"]) + Convert.ToInt32(dtteam.Rows[0]["lxfs_time"]);
                    BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery("update Company_Login set baotimetype='" + SqlLiteral(team_name) + "',baotime=" + baotime + ",baocount=" + tjzpcount + ",lxfs_time=" + lxfs_time + ",serverTime='" + d + "' where qyname='" + SqlLiteral(pname) + "'");

                    System.Data.DataRow d_qy = BLL.Company.Company.GetCompanyDetails(pname).Rows[0];
                    DateTime? of = DateTime.Now;
                    if (!(d_qy["overtime"] is System.DBNull))
                    {
                        of = Convert.ToDateTime(d_qy["overtime"]);
                    }
                    // The featured end date is the new package expiry plus another up_time days.
                    // With the example above, 40 + 30 gives 70 days from now.
                    of = d.Value.AddDays((int)(dtteam.Rows[0]["up_time"]));
                    // The tj and tz flags on the package row grant featured and picture status
                    // directly as Apllyed. GetHashCode on an enum returns its underlying integer
                    // value.
                    if (dtteam.Rows[0]["tj"].ToString() == "1")
                    {
                        BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery("update Company_Basemeans set famous=" + (BrivaNor.Model.Company.Account.Enums.FamousType.Apllyed).GetHashCode().ToString() + ", overtime='" + of + "' where pname='" + SqlLiteral(pname) + "'");

                    }
                    if (dtteam.Rows[0]["tz"].ToString() == "1")
                    {
                        BrivaNor.DAL.Basic.DbHelper.ExecuteNonQuery("update Company_Basemeans set piczp=" + (BrivaNor.Model.Company.Account.Enums.ImageRecruitment.Apllyed).GetHashCode().ToString() + ", overtime='" + of + "' where pname='" + SqlLiteral(pname) + "'");
                    }
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您的账户已经升级为“" + team_name + "”用户！");
                    // Rebinds so the balance, package text and completeness reflect the upgrade in
                    // this postback.
                    BindCtrls();
                }
            }
        }
        #endregion

        #region 申请记录
        /// <summary>
        /// Shows only the first page of five applications sent by job seekers; total and total_page
        /// are required by the signature but not displayed.
        /// </summary>
        private void BindApplyJob()
        {
            int total = 0;
            int total_page = 0;

            int PageSize = 5;
            List<BrivaNor.Model.PersonYPmanage.Models.ListItem> list = BLL.PersonYPmanage.PersonYPmanage.List4Show(
                new BrivaNor.Model.PersonYPmanage.Models.SearchKey
                {
                    CompanyPName = BLL.Company.Account.GetCurrentUserUsername(),
                    WhoSend = BrivaNor.Model.PersonYPmanage.Enums.WhoSendType.Person,
                },
                1,
                PageSize,
                out total,
                out total_page);

            // Exactly one of the data and no-data panels is visible, depending on whether the
            // first page is empty.
            if (list.Count == 0)
            {
                Panel_data_applyjob.Visible = false;
                Panel_nodata_applyjob.Visible = true;
            }
            else
            {
                ItemList_applyjob.DataSource = list;
                ItemList_applyjob.DataBind();
                Panel_data_applyjob.Visible = true;
                Panel_nodata_applyjob.Visible = false;
            }
        }
        #endregion

        #region 邀请记录
        /// <summary>
        /// Same shape as BindApplyJob, filtered to records the company itself sent, which are its
        /// invitations.
        /// </summary>
        private void BindInvitation()
        {
            int total = 0;
            int total_page = 0;
            int PageSize = 5;
            List<BrivaNor.Model.PersonYPmanage.Models.ListItem> list = BLL.PersonYPmanage.PersonYPmanage.List4Show(
                new BrivaNor.Model.PersonYPmanage.Models.SearchKey
                {
                    CompanyPName = BLL.Company.Account.GetCurrentUserUsername(),
                    WhoSend = BrivaNor.Model.PersonYPmanage.Enums.WhoSendType.Company
                },
                1,
                PageSize,
                out total,
                out total_page);

            if (list.Count == 0)
            {
                Panel_data_Invitation.Visible = false;
                Panel_nodata_Invitation.Visible = true;
            }
            else
            {
                ItemList_Invitation.DataSource = list;
                ItemList_Invitation.DataBind();
                Panel_data_Invitation.Visible = true;
                Panel_nodata_Invitation.Visible = false;
            }
        }
        #endregion

        #region 下载记录
        /// <summary>
        /// First page of five résumé downloads by this company; the panel toggle follows the same
        /// empty-list rule.
        /// </summary>
        private void BindDownload()
        {
            int total = 0;
            int total_page = 0;
            int PageSize = 5;
            List<BrivaNor.Model.Company.Download.Model.DownloadListItem> list = BLL.Company.Download.List(
                 new BrivaNor.Model.Company.Download.Model.SearchKey
                     {
                         CompanyPName = BLL.Company.Account.GetCurrentUserUsername()
                     },
                 1,
                 PageSize,
                 out total,
                 out total_page);

            if (list.Count == 0)
            {
                Panel_data_downloaded.Visible = false;
                Panel_nodata_downloaded.Visible = true;
            }
            else
            {
                ItemList_downloaded.DataSource = list;
                ItemList_downloaded.DataBind();
                Panel_data_downloaded.Visible = true;
                Panel_nodata_downloaded.Visible = false;
            }
        }
        #endregion

        #region 简历通知
        /// <summary>
        /// First page of five message items for this company, shown through a Repeater rather than
        /// a GridView.
        /// </summary>
        private void BindGuestBook()
        {
            int total = 0;
            int total_page = 0;
            int page = 1;
            int pageSize = 5;
            List<BrivaNor.Model.GuestBook.Model.ListItem> list = BLL.GuestBook.GuestBook.List4Show(new BrivaNor.Model.GuestBook.Model.SearchKey
                    {
                        CompanyPName = BLL.Company.Account.GetCurrentUserUsername()
                    },
                page,
                pageSize,
                out total,
                out total_page);

            if (list.Count == 0)
            {
                Panel_dataPanel_nodata_notebook.Visible = false;
                Panel_nodata_notebook.Visible = true;
            }
            else
            {
                rp_Panel_nodata_notebook.DataSource = list;
                rp_Panel_nodata_notebook.DataBind();
                Panel_dataPanel_nodata_notebook.Visible = true;
                Panel_nodata_notebook.Visible = false;
            }
        }
        #endregion
    }
}
