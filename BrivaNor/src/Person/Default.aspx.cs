/*
 * Drives the personal user's dashboard on first load. A visitor who is not signed in but has a
 * "token" query value is signed in by that token; if no username matches it, the visitor gets an
 * alert and the response ends. After the login check, StatusOperate runs first and may answer a
 * status or VIP request and end the response. If it does not, FillDetails computes a profile
 * completeness percentage and builds links to the missing parts. It then fills the status, photo
 * and count labels.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BrivaNor.BLL.Person;
using BrivaNor.Model.Person.Resume.Enums;

namespace BrivaNor.Person
{
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// The completeness score starts at 20 for basic details. A resume adds 20, and six profile
        /// parts add 10 each, which gives at most 100.
        /// </summary>
        public int wzdCount = 20;
        public string sql;
        private string sSession;
        string As;
        string Ap;
        /// <summary>
        /// Collects a link for each missing profile part; these links are shown in the completeness
        /// popup.
        /// </summary>
        public string wzdStr;

        protected void Page_Load(object sender, EventArgs e)
        {
                if (!IsPostBack)
                {

                    if (Account.IsLogin() == false)
                    {
                        //如果是QQ跳转过来的url
                        if (!string.IsNullOrEmpty(Request.QueryString["token"]))
                        {
                            string token = Request.QueryString["token"].ToString();
                            string username = Account.GetUsernameByQQToken(token);
                            if (string.IsNullOrEmpty(username))
                            {
                                BLL.CommonFunction.WebPage.Js.JsWindows("您还未注册个人用户，请重新注册。或在主页手动登录后台重新申请绑定。", "/person/register.aspx");
                                // Response.End stops the page after the alert, so no login check
                                // or dashboard output follows.
                                Response.End();
                            }
                            else
                            {
                                //自动登录
                                Account.Signin(username);
                            }
                        }
                    }






                    // This runs after the token branch, so a token sign-in has already taken
                    // effect when it is checked.
                    Account.CheckLogin();

                    // StatusOperate must come first, because for its Action requests it writes a
                    // plain reply and ends the response before the dashboard is filled.
                    StatusOperate();
                    FillDetails();
                }
        }

        private void FillDetails()
        {
            string username = Account.GetCurrentUserUsername();

            //更新用户账号ID和地址
            Account.UpdateIPAddress(username);

            l_username.Text = username;

            DataTable dt = Account.PersonDetails(username);


            // With no row or an empty RealName, only the basic-details prompt is shown. The score,
            // status labels and counts are skipped.
            if (dt.Rows.Count == 0 || (dt.Rows.Count > 0 && dt.Rows[0]["RealName"].ToString() == ""))
            {
                wzdStr += "<a href='reg_Basemeans.aspx'>基本资料</a> ";
                Label2.Text = "提示：您的个人基本资料、联系方式和简历尚未填写完整，这将会影响到企业搜索到你。请尽快填写完整";
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "提示：您的个人基本资料、联系方式和简历尚未填写完整，请尽快填写完整，<a href=\"/person/profile/\">完善简历</a>");
            }
            else
            {
                DataRow dr;
                dr = dt.Rows[0];


                // The numeric status is cast to the enum. Values outside the three known states
                // are shown as a normal user.
                switch ((AccountStatus)Convert.ToInt32(dr["status"]))
                {
                    case AccountStatus.Normal:
                        l_now_account_status_operate.Text = "<a href=\"?Action=PersonVIP\">申请高级人才</a> 服务。";
                        l_now_account_status.Text = "普通用户";
                        break;
                    case AccountStatus.Senior:
                        l_now_account_status_operate.Text = "您已经是高级人才。";
                        l_now_account_status.Text = "高级人才";
                        break;
                    case AccountStatus.Junior:
                        l_now_account_status_operate.Text = "<a href=\"?Action=PersonVIP\">取消申请高级人才</a>";
                        l_now_account_status.Text = "高级人才申请中";
                        break;
                    default:
                        l_now_account_status_operate.Text = "<a href=\"?Action=PersonVIP\">申请高级人才</a> 服务。";
                        l_now_account_status.Text = "普通用户";
                        break;
                }

                img_face.ImageUrl = FileManage.ShowFaceImage(dr["Picture"].ToString());


                As = dr["status"].ToString();
                Ap = dr["picture"].ToString();



                // Counts the missing items. The popup's first size argument is 120 plus 18 per
                // missing item, so three missing items give 174.
                int nb = 0;

                // Having at least one resume adds 20; having none adds a "post job intention" link
                // instead.
                int count = Resumes.PersonResumeNum(username);
                if (count > 0)
                {
                    wzdCount = wzdCount + 20;
                    Label2.Text = "提示：您的个人基本资料、联系方式和简历已经填写完整<br /><a href='/person/soldaria/'><span class='qylookls'>※想知道您的简历被哪些企业或猎头们看过吗※</span></a>";
                }
                else
                {
                    nb++;
                    wzdStr += "<a href='/person/willjob/add.aspx'>发布求职意向</a> ";
                    Label2.Text = "提示：您的个人基本资料已经填写完整，但还未填写求职简历！<br /><a href='/person/willjob/add.aspx'><span class='qylookls'>※立即填写相关简历※</span></a>";
                }

                // An ID code that contains "00000000", or is empty, counts as missing.
                if (!dr["IdCode"].ToString().Contains("00000000") && !string.IsNullOrEmpty(dr["IdCode"].ToString()))
                {
                    wzdCount = wzdCount + 10;
                }
                else
                {
                    nb++;
                    wzdStr += "<a href='/person/profile/default.aspx#edu'>填写身份证</a> ";
                }
                // The default "nohead.jpg" picture counts as having no photo.
                if (dr["picture"].ToString() != "nohead.jpg" && !string.IsNullOrEmpty(dr["picture"].ToString()))
                {
                    wzdCount = wzdCount + 10;
                }
                else
                {
                    nb++;
                    wzdStr += "<a href='/person/profile/photo.aspx'>上传头像</a> ";
                }
                if (!string.IsNullOrEmpty(dr["studyhis"].ToString()))
                {
                    wzdCount = wzdCount + 10;
                }
                else
                {
                    nb++;
                    wzdStr += "<a href='/person/profile/EducationHistory.aspx'>完善教育经历</a> ";
                }
                if (!string.IsNullOrEmpty(dr["nengli"].ToString()))
                {
                    wzdCount = wzdCount + 10;
                }
                else
                {
                    nb++;
                    wzdStr += "<a href='/person/profile/default.aspx#introduce'>完善能力与专长</a> ";
                }
                if (!string.IsNullOrEmpty(dr["workhis"].ToString()))
                {
                    wzdCount = wzdCount + 10;
                }
                else
                {
                    nb++;
                    wzdStr += "<a href='/person/profile/WorkHistory.aspx'>完善工作经验</a> ";
                }
                if (!string.IsNullOrEmpty(dr["personintro"].ToString()))
                {
                    wzdCount = wzdCount + 10;
                }
                else
                {
                    nb++;
                    wzdStr += "<a href='/person/profile/default.aspx#introduce'>个人简历</a> ";
                }
                // The popup appears only below 100. For example, with a resume but no ID code and
                // no photo, the score is 20+20+4*10 = 80, with two links.
                if (wzdCount < 100)
                {
                    // Removing single quotes strips the quotes around each href, so the links are
                    // embedded with unquoted attribute values.
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您的简历完整度为<b>" + wzdCount + "%</b>，简历完整度为<b>100%</b>的求职信息才会让企业更加青睐。<span class=pop-need-finish-profile>" + wzdStr.Replace("'", "") + "</span>", 120 + nb * 18, 300);
                }
                YPcount.Text = ApplyPost.ApplyNum(username).ToString();
                favorite.Text = FavoritePost.GetFavoriteNum(username).ToString();
            }
        }
        /// <summary>
        /// Handles the two Action requests, and each one writes a plain-text reply and ends the
        /// response. "sf" writes the user's status as its enum name. "PersonVIP" needs an uploaded
        /// photo other than "nohead.jpg". It moves a Normal user to Junior and moves any other
        /// status, Senior included, back to Normal. The same confirmation text is sent in both
        /// cases.
        /// </summary>
        private void StatusOperate()
        {
            string username = Account.GetCurrentUserUsername();
            DataTable dt = DAL.Person.Profile.PersonDetails(username);

            string picture = "";
            AccountStatus userstatus = Account.GetUserStatus(username, out picture);

            if (Request.QueryString["Action"] == "sf")
            {
                Response.Write(userstatus);
                Response.End();
            }
            if (Request.QueryString["Action"] == "PersonVIP")
            {
                if (!string.IsNullOrEmpty(picture) && picture != "nohead.jpg")
                {
                    if (userstatus == AccountStatus.Normal)
                    {
                        Account.ChangeUserStatus(username, AccountStatus.Junior);
                    }
                    else
                    {
                        Account.ChangeUserStatus(username, AccountStatus.Normal);
                    }
                    Response.Write("已发送申请，请等待管理员审核通过。");
                    Response.End();
                }
                else
                {
                    Response.Write("您未上传照片，无法申请该项服务。");
                    Response.End();
                }
            }
        }

    }
}
