/*
 * Builds the logged-in company's mobile dashboard. BindCtrls first stamps the login IP and update
 * times, then loads account and company rows to fill labels, notices, a profile completion score
 * with HTML hint links, and posting/application counts. It also clears expired recommendation
 * flags. The image buttons move the famous or piczp status from NotApply to Apply. The team grid's
 * upgrade command charges the balance and extends service dates. Every raw SQL string here embeds
 * names through SqlEscape.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrivaNor.BLL;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Company;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.Company.Account.Enums;

namespace BrivaNor.M.Company
{
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// 个人资料完成百分比
        /// </summary>
        public int ProfileFinishPercent = 20;
        /// <summary>
        /// Collects anchor tags for each missing profile item. Like ProfileFinishPercent, it is
        /// only filled when BindCtrls runs, so other postbacks leave it empty and the percentage at
        /// 20.
        /// </summary>
        public string ProfileFinishPercentMessage = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs before any data is read, on postbacks too.
            BrivaNor.BLL.Company.Account.CheckLogin4Mobile();
            if (  !Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        /// <summary>
        /// Doubles each single quote and turns null into an empty string, so the value can sit
        /// inside a quoted SQL literal. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        void BindCtrls()
        {
            // Each BindCtrls call first runs ChangeCompanyDetailsStatus for this name, so update
            // times change on every dashboard view.
            string pname = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();


            //修改更新登录ip和 资料更新时间(在首页修改)
            ChangeCompanyDetailsStatus(pname);


            #region 获取账户余额


            Money.GetRemainAmount(pname);


            l_CompanyName.Text = pname;

            #endregion


            #region 绑定企业基本资料
            // Rows[0] requires an account row to exist for the current name.
            DataRow drAccount = BrivaNor.BLL.Company.Account.GetAccountDetails(pname).Rows[0];
            DataTable dt = BrivaNor.BLL.Company.Company.GetCompanyDetails(pname);
            // With no company row, the user is sent to the profile page. The redirect ends the
            // response before Rows[0] below is read.
            if (dt.Rows.Count == 0)
            {
                Response.Redirect("~/m/company/profile/");
            }
            DataRow dr = dt.Rows[0];
            l_CompanyName.Text = dr["qyname"].ToString();
            if (l_CompanyName.Text == "")
            {
                l_CompanyName.Text = pname;
            }
            // isPast equal to 1 hides the needs-approval notice. Any other value shows it.
            if (Convert.ToInt32(drAccount["isPast"]) == 1)
            {
                p_need_approve.Visible = false;
            }
            else
            {
                p_need_approve.Visible = true;
            }
            #region 账户升级提示
            DateTime serverTime = Convert.ToDateTime(drAccount["serverTime"]);//到期时间
            string baotimetype = drAccount["baotimetype"].ToString();//用户层次
            int baotime = Convert.ToInt32(drAccount["baotime"]);//显示月份
            int baoCount = Convert.ToInt32(drAccount["baoCount"]);//发布职位数

            int pastTime = Convert.ToInt32(drAccount["lxfs_time"]);//可下载份数

            // These enum values feed the recommendation-expiry check further down.
            FamousType famous = (FamousType)System.Convert.ToInt32(dt.Rows[0]["famous"]);
            ImageRecruitment imgRecuruitment = (ImageRecruitment)System.Convert.ToInt32(dt.Rows[0]["piczp"]);


            #endregion

            //公司查看人数

            int companyLookCount = Convert.ToInt32(dr["qylookcount"]);
            // A DBNull overtime stays null, which skips both the expiry reset and the near-expiry
            // notice.
            DateTime? overtime = null;
            if (!(dr["overtime"] is DBNull))
            {
                overtime = Convert.ToDateTime(dr["overtime"]);
            }
            l_LookCount.Text = companyLookCount.ToString();

            #region 包月到期
            // Any baotimetype other than the literal 普通服务 whose serverTime is already past
            // triggers the expiry alert.
            if (baotimetype != "普通服务" && serverTime < DateTime.Now)
            {
                Js.JsWindows4Mobile(this, "您的包月/季/年身份已经到期");
            }
            #endregion


            #region 个人资料完成百分比

            // The score starts at 40. It adds 10 for a logo, 10 for an intro, a fixed 10, 10 for a
            // mobile number, and 20 for any posting, for a maximum of 100. For example, logo and
            // mobile present but no intro or postings gives 40+10+10+10 = 70, plus two hint links.
            ProfileFinishPercent = 40;

            #region 头像
            if (!(dr["qyimg"] is DBNull) && dr["qyimg"].ToString() != "")
            {
                ProfileFinishPercent = ProfileFinishPercent + 10;
            }
            else
            {
                ProfileFinishPercentMessage += "<a href=\"/m/company/profile/logo.aspx\">"
                    + "请上传企业Logo图片 "
                    + "<i class=\"icon-double-angle-right right-icon\"></i>"
                    + "</a> ";
            }
            #endregion

            #region 企业名称，经营类型，规模，简介
            bool hasIntro = (!(dr["qyjj"] is DBNull) && dr["qyjj"].ToString() != "");

            if (hasIntro)
            {
                ProfileFinishPercent = ProfileFinishPercent + 10;
            }
            else
            {
                ProfileFinishPercentMessage += "<a href=\"/m/company/profile/default.aspx\">"
                  + "请完善企业基本资料 "
                  + "<i class=\"icon-double-angle-right right-icon\"></i>"
                  + "</a> ";
            }


            #endregion

            #region 联系方式

            // This 10 is added whether or not contact details are filled in.
            ProfileFinishPercent = ProfileFinishPercent + 10;
            if (!(dr["qylxmobile"] is DBNull) && dr["qylxmobile"].ToString() != "")
            {
                ProfileFinishPercent = ProfileFinishPercent + 10;
            }
            else
            {
                ProfileFinishPercentMessage += "<a href=\"/m/company/profile/contact.aspx\">"
               + "请完善联系方式 "
                    + "<i class=\"icon-double-angle-right right-icon\"></i>"
           + "</a> ";
            }

            #endregion


            #endregion

            #endregion

            #region 绑定logo/形象照

            // The raw qyimg value, which may be DBNull, is passed straight to ShowLogo.
            img_CompanyLogo.ImageUrl = BrivaNor.BLL.Company.FileManage.ShowLogo(dr["qyimg"]);

            #endregion

            #region 获取发布职位数，应聘数，邀请数，收藏简历数

            // One query returns all four counts. Person_YPmanage rows are split by whosend into
            // applications, invitations and favourites.
            string sqlPname = SqlEscape(pname);
            string sqlResume = "select "
            + "(select count(*) from invite_info where qyname='" + sqlPname + "') as PostNum,"
            + "(select count(id) from Person_YPmanage where CompanySessName='" + sqlPname
            + "' and whosend='Person') as ApplyJobNum,"
            + "(select count(id) from Person_YPmanage where CompanySessName='" + sqlPname
            + "' and whosend='Company') as InvitationNum,"
           + "(select count(id) from Person_YPmanage where CompanySessName='" + sqlPname
           + "' and whosend='Companyfavorite') as FavoriteResumes";
            DataTable dtCount = DbHelper.ExecuteTable(sqlResume);
            int PostNum = Convert.ToInt32(dtCount.Rows[0]["PostNum"]);
            int ApplyJobNum = Convert.ToInt32(dtCount.Rows[0]["ApplyJobNum"]);
            int InvitationNum = Convert.ToInt32(dtCount.Rows[0]["InvitationNum"]);
            int FavoriteResumes = Convert.ToInt32(dtCount.Rows[0]["FavoriteResumes"]);
            // No postings adds a hint link. Any posting adds the final 20 points.
            if (PostNum == 0)
            {
                ProfileFinishPercentMessage += "<a href=\"/m/company/profile/contact.aspx\">"
                + "发布招聘信息 "
                + "<i class=\"icon-double-angle-right right-icon\"></i>"
                  + "</a> ";
            }
            else
            {
                ProfileFinishPercent = ProfileFinishPercent + 20;
            }
            l_PostNum.Text = PostNum.ToString();
            l_ApplyJobNum.Text = ApplyJobNum.ToString();
            l_FavoriteResumes.Text = FavoriteResumes.ToString();
            l_InvitationNum.Text = InvitationNum.ToString();

            #endregion

            #region 知企招聘图招到期
            // Once a Recommend status has passed its overtime, both piczp and famous are reset to
            // NotApply in the database. The famous value already read stays unchanged for the rest
            // of this request.
            if (overtime != null && famous == FamousType.Recommend && overtime.Value < DateTime.Now)
            {
                string sql = "update Company_Basemeans set piczp=" + ((int)ImageRecruitment.NotApply).ToString()
                    + ",famous=" + ((int)FamousType.NotApply).ToString()
                    + " where pname='" + sqlPname + "'";
                DbHelper.ExecuteNonQuery(sql);
            }
            #endregion

            #region 显示账户升级时间临近
            // The notice shows when serverTime or overtime is between 0 and 7 whole days away.
            // TimeSpan.Days truncates toward zero, so 7.9 days gives 7 and shows, half a day past
            // gives 0 and still shows, and 1.2 days past gives -1 and hides.
            if (overtime != null)
            {
                TimeSpan nowDays = serverTime - DateTime.Now;
                TimeSpan overDays = overtime.Value - DateTime.Now;
                if ((nowDays.Days <= 7 && nowDays.Days > -1)
                    || (overDays.Days <= 7 && overDays.Days > -1))
                {
                    p_overtime.Visible = true;
                }

            }
            #endregion
        }

        /// <summary>
        /// Sends three statements in one batch: it stores the request's REMOTE_ADDR, sets the
        /// company's up_time, and sets uptime on its invite_info rows. In the last statement, only
        /// rows with a non-null uptime match, because the comparison is unknown for null.
        /// </summary>
        private void ChangeCompanyDetailsStatus(string pname)
        {
            string ipAdd = Request.ServerVariables["REMOTE_ADDR"];
            string sqlPname = SqlEscape(pname);
            string sql = "update Company_Login set IPAdd='" + SqlEscape(ipAdd) + "' where qyname='" + sqlPname + "'" + ";"
            + "update Company_Basemeans set up_time=getdate() where pname='" + sqlPname + "'" + ";"
            + "update invite_info set uptime=getdate() where qyname='" + sqlPname + "'"
                + " and (uptime is not null or uptime<getdate())";
            DbHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// Moves famous from NotApply to Apply and rebinds. Apply and Recommend only produce a
        /// message, and any other value does nothing.
        /// </summary>
        protected void btn_apply_famous_Click(object sender, ImageClickEventArgs e)
        {
            string companyPersonName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            DataRow dr = BrivaNor.BLL.Company.Company.GetCompanyDetails(companyPersonName).Rows[0];
            FamousType famous = (FamousType)System.Convert.ToInt32(dr["famous"]);
            switch (famous)
            {
                case FamousType.NotApply:
                    Js.JsWindows4Mobile(this , "您的知企招聘申请已经提交，请等待我们的回复！");
                    string sql = "update [Company_Basemeans]"
                        + " set famous=" + ((int)FamousType.Apply).ToString()
                        + " where pname = '" + SqlEscape(companyPersonName) + "'";
                    DbHelper.ExecuteNonQuery(sql);
                    BindCtrls();
                    break;
                case FamousType.Apply:
                    Js.JsWindows4Mobile(this , "您的知企招聘申请正在审核中，请等待我们的回复！");
                    break;
                case FamousType.Recommend:
                    Js.JsWindows4Mobile(this, "您已经是知企招聘企业了，无需重复申请！");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A logo is required before applying. After that check, piczp follows the same NotApply to
        /// Apply transition as famous.
        /// </summary>
        protected void btn_apply_image_Click(object sender, ImageClickEventArgs e)
        {
            string companyPersonName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            DataRow dr = BrivaNor.BLL.Company.Company.GetCompanyDetails(companyPersonName).Rows[0];
            if (dr["qyimg"] is DBNull || dr["qyimg"].ToString() == "")
            {
                Js.JsWindows4Mobile(this, "请上传企业logo后再申请图招企业");
                return;
            }
            ImageRecruitment imgRecuruitment = (ImageRecruitment)System.Convert.ToInt32(dr["piczp"]);
            switch (imgRecuruitment)
            {
                case ImageRecruitment.NotApply:
                    Js.JsWindows4Mobile(this, "您的图招企业申请已经提交，请等待我们的回复！");
                    string sql = "update [Company_Basemeans]"
                        + " set piczp=" + ((int)ImageRecruitment.Apply).ToString()
                        + " where pname = '" + SqlEscape(companyPersonName) + "'";
                    DbHelper.ExecuteNonQuery(sql);
                    BindCtrls();
                    break;
                case ImageRecruitment.Apply:
                    Js.JsWindows4Mobile(this, "您的图招企业申请正在审核中，请等待我们的回复！");
                    break;
                case ImageRecruitment.Recommend:
                    Js.JsWindows4Mobile(this, "您已经是图招企业了，无需重复申请！");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Upgrades the account to the clicked team row's type. It refuses when the type already
        /// matches, and when the balance is below up_money it ends without a message.
        /// </summary>
        protected void GridView_Team2_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Upgrade")
            {
                int rId = System.Convert.ToInt32(e.CommandArgument);
                string pName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                string sql = "select * from [team] where id=" + rId;
                DataTable dt = DbHelper.ExecuteTable(sql);
                int up_time = (int)dt.Rows[0]["up_time"];
                int need_money = (int)dt.Rows[0]["up_money"];
                string teamAccountType = dt.Rows[0]["team_name"].ToString();
                DataRow drCompanyInfo = BrivaNor.BLL.Company.Account.GetAccountDetails(pName).Rows[0];
                string baotimetype = drCompanyInfo["baotimetype"].ToString();
                if (baotimetype == teamAccountType)
                {
                    Js.JsWindows4Mobile(this, "您已经是“" + baotimetype + "”了，无需升级！");
                    return;
                }
                if (Money.GetRemainAmount(pName) >= need_money)
                {
                    string status = "";
                    // The cost is recorded before the account fields are rewritten.
                    Money.AddCostRecord(pName, need_money, "升级账号为“" + teamAccountType + "”用户", ref status);
                    DateTime serverTime = DateTime.Now;
                    if (!(drCompanyInfo["serverTime"] is DBNull))
                    {
                        serverTime = Convert.ToDateTime(drCompanyInfo["serverTime"]);
                        if (serverTime < DateTime.Now)
                        {
                            serverTime = DateTime.Now;
                        }
                    }
                    // The extension starts from the later of now and the current serverTime. For
                    // example, 10 days left plus up_time 30 gives 40 days from now, and an expired
                    // date gives now plus 30.
                    serverTime = serverTime.AddDays((int)dt.Rows[0]["up_time"]);
                    int baocount = Convert.ToInt32(dt.Rows[0]["zpcount"]);
                    int baotime = Convert.ToInt32(dt.Rows[0]["up_time"]);
                    // lxfs_time is added to the existing value, while baotime and baocount are
                    // replaced.
                    int lxfs_time = Convert.ToInt32(drCompanyInfo["lxfs_time"]) + Convert.ToInt32(dt.Rows[0]["lxfs_time"]);
                    string sqlPName = SqlEscape(pName);
                    DbHelper.ExecuteNonQuery("update Company_Login set baotimetype='" + SqlEscape(teamAccountType) + "',"
                            + "baotime=" + baotime + ","//查看一个月
                            + "baocount=" + baocount + ","//招聘信息个数
                            + "lxfs_time=" + lxfs_time + ","//可下载简历个数
                            + "serverTime='" + serverTime + "' "
                            + "where qyname='" + sqlPName + "'");

                    DataRow drCompanyDetails = BrivaNor.BLL.Company.Company.GetCompanyDetails(pName).Rows[0];
                    DateTime overtime = DateTime.Now;
                    if (!(drCompanyDetails["overtime"] is DBNull))
                    {
                        overtime = Convert.ToDateTime(drCompanyDetails["overtime"]);
                    }
                    // overtime becomes the new serverTime plus up_time days again. For example,
                    // with a new serverTime of now+30 and up_time 30, overtime becomes now+60,
                    // whatever value was read above.
                    overtime = serverTime.AddDays((int)dt.Rows[0]["up_time"]);//知企招聘到期时间
                    // tj and tz equal to "1" set famous and piczp to Recommend respectively. Both
                    // use the same overtime.
                    if (dt.Rows[0]["tj"].ToString() == "1")
                    {//推荐审核通过
                        DbHelper.ExecuteNonQuery("update Company_Basemeans set famous=" + ((int)FamousType.Recommend).ToString()
                            + ", overtime='" + overtime + "' where pname='" + sqlPName + "'");
                    }
                    if (dt.Rows[0]["tz"].ToString() == "1")
                    {//推荐审核通过
                        DbHelper.ExecuteNonQuery("update Company_Basemeans set piczp=" + ((int)ImageRecruitment.Recommend).ToString()
                            + ", overtime='" + overtime + "' where pname='" + sqlPName + "'");

                    }
                    Js.JsWindows4Mobile(this, "您的账户已经升级为“" + teamAccountType + "”用户！");
                    BindCtrls();
                }
            }
        }

    }
}
