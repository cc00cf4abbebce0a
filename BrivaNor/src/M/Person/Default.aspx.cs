/*
 * Builds the mobile personal-centre home page for the logged-in job seeker. Page_Load checks the
 * login, then on first load runs StatusOperate to handle the Action query string before
 * FillDetails fills the account status, face image, counters and a resume-completeness score. When
 * the profile-step check fails, Js.JsWindows4Mobile gets that check's returnUrl and message, and
 * FillDetails runs with force_redirect true. The score starts at 20 and rises for each filled
 * item; each missing item appends a link to wzdStr.
 */
namespace BrivaNor.M.Person
{
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.BLL.Person;
    using BrivaNor.Model.Person.Resume.Enums;
    using System;
    using System.Data;
    using System.Web.UI.WebControls;

    public class Default : System.Web.UI.Page
    {
        public string sql;
        private string sSession;
        private string accountStatus;
        private string picture;
        /// <summary>
        /// Completeness percentage: a base of 20, plus 20 for having a resume and 10 for each of
        /// six profile items, so a full profile reaches exactly 100.
        /// </summary>
        public int wzdCount = 20;
        /// <summary>
        /// Collects HTML links for the missing items; it starts null, which string concatenation
        /// treats as empty.
        /// </summary>
        public string wzdStr;
        protected Image img_face;
        protected Label l_username;
        protected Label l_now_account_status;
        protected Label l_now_account_status_operate;
        protected Literal lookCount;
        protected Literal YPcount;
        protected Literal favorite;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs on every request, postbacks included.
            BrivaNor.BLL.Person.Account.CheckLogin4Mobile();
            if (!this.Page.IsPostBack)
            {
                // StatusOperate runs first, so any Action request is handled before the details
                // are read and displayed.
                this.StatusOperate();
                string u = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                string returnUrl = "";
                string alertMessage = "";
                if (!BrivaNor.BLL.Person.Profile.CheckPersonDetailsStep4Mobile(u, ref returnUrl, ref alertMessage))
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, returnUrl, alertMessage);
                    // Passing true skips the completeness alert inside FillDetails.
                    this.FillDetails(true);
                }
                else
                {
                    this.FillDetails(false);
                }
            }
        }

        private void FillDetails(bool force_redirect)
        {
            string username = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            BrivaNor.BLL.Person.Account.UpdateIPAddress(username);
            this.l_username.Text = username;
            DataTable table = BrivaNor.BLL.Person.Account.PersonDetails(username);
            // A missing row or an empty RealName counts as an unfilled profile: only the profile
            // link and the normal-user status are set, and the score alert, face image and
            // counters are left untouched.
            if ((table.Rows.Count == 0) || ((table.Rows.Count > 0) && (table.Rows[0]["RealName"].ToString() == "")))
            {
                this.wzdStr = this.wzdStr + "<a href='/m/person/profile/'>完善基本资料</a> ";
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "您的个人基本资料、联系方式和简历尚未填写完整，请尽快填写完整，<a href=\"/m/person/profile/\">完善简历 <i class=\"icon-double-angle-right right-icon\"></a></i>");
                this.l_now_account_status.Text = "普通用户";
                this.l_now_account_status_operate.Text = "<a href=\"?Action=PersonVIP\">申请高级人才服务，增加简历曝光率<i class=\"icon-double-angle-right right-icon\"></i></a>";
            }
            else
            {
                DataRow row = table.Rows[0];
                // The status column is cast straight to AccountStatus; any value other than
                // Normal, Upgrade or Applying falls to default and shows as a normal user.
                AccountStatus status = (AccountStatus)Convert.ToInt32(row["status"]);
                switch (status)
                {
                    case AccountStatus.Normal:
                        this.l_now_account_status_operate.Text = "<a href=\"?Action=PersonVIP\">申请高级人才服务，增加简历曝光率 <i class=\"icon-double-angle-right right-icon\"></i></a>";
                        this.l_now_account_status.Text = "普通用户";
                        break;

                    case AccountStatus.Upgrade:
                        this.l_now_account_status_operate.Text = "您已经是高级人才。";
                        this.l_now_account_status.Text = "高级人才";
                        break;

                    case AccountStatus.Applying:
                        this.l_now_account_status_operate.Text = "<a href=\"?Action=PersonVIP&amp;Cancel=1\">取消申请高级人才 <i class=\"icon-double-angle-right right-icon\"></i></a>";
                        this.l_now_account_status.Text = "高级人才申请中";
                        break;

                    default:
                        this.l_now_account_status_operate.Text = "<a href=\"?Action=PersonVIP\">申请高级人才服务，增加简历曝光率 <i class=\"icon-double-angle-right right-icon\"></i></a>";
                        this.l_now_account_status.Text = "普通用户";
                        break;
                }
                this.img_face.ImageUrl = BrivaNor.BLL.Person.FileManage.ShowFaceImage(row["Picture"].ToString());
                this.accountStatus = row["status"].ToString();
                this.picture = row["picture"].ToString();
                int missingCount = 0;
                if (Resumes.PersonResumeNum(username) > 0)
                {
                    this.wzdCount += 20;
                }
                else
                {
                    missingCount++;
                    this.wzdStr = this.wzdStr + "<a href='/m/person/willjob/add.aspx'>发布求职意向 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
                }
                // The ID number counts only when it is non-empty and does not contain eight zeros
                // in a row.
                if (!row["IdCode"].ToString().Contains("00000000") && !string.IsNullOrEmpty(row["IdCode"].ToString()))
                {
                    this.wzdCount += 10;
                }
                else
                {
                    missingCount++;
                    this.wzdStr = this.wzdStr + "<a href='/m/person/profile/default.aspx#edu'>填写身份证 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
                }
                // nohead.jpg counts as no photo, the same rule StatusOperate applies before
                // allowing an application.
                if ((row["picture"].ToString() != "nohead.jpg") && !string.IsNullOrEmpty(row["picture"].ToString()))
                {
                    this.wzdCount += 10;
                }
                else
                {
                    missingCount++;
                    this.wzdStr = this.wzdStr + "<a href='/m/person/profile/photo.aspx'>上传头像 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
                }
                if (!string.IsNullOrEmpty(row["studyhis"].ToString()))
                {
                    this.wzdCount += 10;
                }
                else
                {
                    missingCount++;
                    this.wzdStr = this.wzdStr + "<a href='/m/person/profile/EducationHistory.aspx'>完善教育经历 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
                }
                if (!string.IsNullOrEmpty(row["nengli"].ToString()))
                {
                    this.wzdCount += 10;
                }
                else
                {
                    missingCount++;
                    this.wzdStr = this.wzdStr + "<a href='/m/person/profile/default.aspx#introduce'>完善能力与专长 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
                }
                if (!string.IsNullOrEmpty(row["workhis"].ToString()))
                {
                    this.wzdCount += 10;
                }
                else
                {
                    missingCount++;
                    this.wzdStr = this.wzdStr + "<a href='/m/person/profile/WorkHistory.aspx'>完善工作经验 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
                }
                if (!string.IsNullOrEmpty(row["personintro"].ToString()))
                {
                    this.wzdCount += 10;
                }
                else
                {
                    missingCount++;
                    this.wzdStr = this.wzdStr + "<a href='/m/person/profile/default.aspx#introduce'>个人简历 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
                }
                // The completeness alert appears only when force_redirect is false and the score
                // is under 100; for example, a resume and an ID with nothing else give 20+20+10 =
                // 50%.
                if (!(force_redirect || (this.wzdCount >= 100)))
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "您的简历完整度为<b>" + this.wzdCount.ToString() + "%</b>，简历完整度为<b>100%</b>的求职信息才会让企业更加青睐。<span class=pop-need-finish-profile>" + this.wzdStr.Replace("'", "") + "</span>");
                }
                int viewCount = Convert.ToInt32(row["lookcount"]);
                // A negative view count is shown as 0.
                this.lookCount.Text = (viewCount < 0) ? "0" : viewCount.ToString();
                this.YPcount.Text = BrivaNor.BLL.Person.ApplyPost.ApplyNum(username).ToString();
                this.favorite.Text = BrivaNor.BLL.Person.FavoritePost.GetFavoriteNum(username).ToString();
            }
        }

        private void StatusOperate()
        {
            string username = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            BrivaNor.DAL.Person.Profile.PersonDetails(username);
            string faceImage = "";
            // GetUserStatus also returns the face image file name through the out parameter, which
            // is used below to require a photo before applying.
            AccountStatus status = BrivaNor.BLL.Person.Account.GetUserStatus(username, out faceImage);
            // Action=sf writes only the status value and ends the response, so the rest of the
            // page does not run.
            if (base.Request.QueryString["Action"] == "sf")
            {
                base.Response.Write(status);
                base.Response.End();
            }
            if (base.Request.QueryString["Action"] == "PersonVIP")
            {
                // Applying requires an uploaded photo that is not nohead.jpg.
                if (!string.IsNullOrEmpty(faceImage) && (faceImage != "nohead.jpg"))
                {
                    // Normal without Cancel=1 moves to Applying, and Applying with Cancel=1 moves
                    // back to Normal; any other combination leaves the status unchanged, and the
                    // confirmation alert below is shown in each case.
                    if (status == AccountStatus.Normal && base.Request.QueryString["Cancel"] != "1")
                    {
                        BrivaNor.BLL.Person.Account.ChangeUserStatus(username, AccountStatus.Applying);
                    }
                    else if (status == AccountStatus.Applying && base.Request.QueryString["Cancel"] == "1")
                    {
                        BrivaNor.BLL.Person.Account.ChangeUserStatus(username, AccountStatus.Normal);
                    }
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "已发送申请，请等待管理员审核通过。");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "您未上传照片，无法申请该项服务。");
                }
            }
        }
    }
}
