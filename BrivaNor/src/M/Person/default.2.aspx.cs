/*
 * Mobile home page of a logged-in person. It handles account-status actions from the query string,
 * then fills in the name, photo, account status, counts and a resume completeness score. Page_Load
 * calls StatusOperate before FillDetails, so any status change requested in the URL is made before
 * the details are read and shown. FillDetails builds wzdStr, a run of links to sections still
 * missing, and wzdCount, the completeness percentage. It shows them in a popup when the score is
 * under 100, unless the basic profile step check has already shown its own message.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace BrivaNor.M.Person
{
    public partial class Default : System.Web.UI.Page
    {
        public string sql;
        private string sSession;
        string As;
        string Ap;
        public string wzdStr;
        /// <summary>
        /// Base score of 20. FillDetails adds 20 when the user has any resume and 10 for each of
        /// six filled profile items, so the top is 20 + 20 + 6 × 10 = 100.
        /// </summary>
        public int wzdCount = 20;
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Person.Account.CheckLogin4Mobile();  

            if (!Page.IsPostBack)
            {
                // Runs first and only on the first request. For Action=sf it ends the response
                // before anything below executes.
                StatusOperate();

                string username = BLL.Person.Account.GetCurrentUserUsername();

                string title = "", message = "";

                //绑定个人详细资料
                if (!BLL.Person.Profile.CheckPersonDetailsStep4Mobile(username, out title, out message))
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, title, message);
                    // Passing true only suppresses the completeness popup inside FillDetails; the
                    // rest of the page is still filled.
                    FillDetails(true);
                }
                else
                {
                    FillDetails(false);
                }
            }
        }
        /// <summary>
        /// 绑定个人详细资料
        /// </summary>
        private void FillDetails(bool force_redirect)
        {
            string username = BLL.Person.Account.GetCurrentUserUsername();
 
            //更新最近登录IP地址
            BLL.Person.Account.UpdateIPAddress(username);
            l_username.Text = username;
            DataTable dt = BLL.Person.Account.PersonDetails(username);
            // With no details row or an empty RealName, the page gets the ordinary-user labels and
            // one link to the profile page. The photo, counts and score are then left unset.
            if (dt.Rows.Count == 0 || (dt.Rows.Count > 0 && dt.Rows[0]["RealName"].ToString() == ""))
            {
                wzdStr += "<a href='/m/person/profile/'>完善基本资料</a> ";
                 BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "您的个人基本资料、联系方式和简历尚未填写完整，请尽快填写完整，<a href=\"/m/person/profile/\">完善简历 <i class=\"icon-double-angle-right right-icon\"></a></i>");

                l_now_account_status.Text = "普通用户";
                l_now_account_status_operate.Text = "<a href=\"?Action=PersonVIP\">申请高级人才服务，增加简历曝光率<i class=\"icon-double-angle-right right-icon\"></i></a>";
            }
            else
            {
                DataRow dr = dt.Rows[0];
                // The status column is cast to AccountStatus. Any value outside the three named
                // cases is shown as an ordinary user.
                switch ((Model.Person.Resume.Enums.AccountStatus)Convert.ToInt32(dr["status"]))
                {
                    case Model.Person.Resume.Enums.AccountStatus.Ordinary:
                        l_now_account_status_operate.Text = "<a href=\"?Action=PersonVIP\">申请高级人才服务，增加简历曝光率 <i class=\"icon-double-angle-right right-icon\"></i></a>";
                        l_now_account_status.Text = "普通用户";
                        break;
                    case Model.Person.Resume.Enums.AccountStatus.Senior:
                        l_now_account_status_operate.Text = "您已经是高级人才。";
                        l_now_account_status.Text = "高级人才";
                        break;
                    case Model.Person.Resume.Enums.AccountStatus.WaitSetSenior:
                        l_now_account_status_operate.Text = "<a href=\"?Action=PersonVIP&amp;Cancel=1\">取消申请高级人才 <i class=\"icon-double-angle-right right-icon\"></i></a>";
                        l_now_account_status.Text = "高级人才申请中";
                        break;
                    default:
                        l_now_account_status_operate.Text = "<a href=\"?Action=PersonVIP\">申请高级人才服务，增加简历曝光率 <i class=\"icon-double-angle-right right-icon\"></i></a>";
                        l_now_account_status.Text = "普通用户";
                        break;
                }

                this.img_face.ImageUrl = BLL.Person.FileManage.ShowFaceImage(dr["Picture"].ToString());
                As = dr["status"].ToString();
                Ap = dr["picture"].ToString();
           

                int num = 0;
                // Any resume count above zero earns 20 points. Otherwise a link to the
                // job-intention add page is appended.
                int pResumeNum = BLL.Person.Resumes.PersonResumeNum(username);
                if (pResumeNum > 0)
                {
                    this.wzdCount += 20;
                }
                else
                {
                    num++;
                    this.wzdStr += "<a href='/m/person/willjob/add.aspx'>发布求职意向 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
                }
                // The ID number counts only when it is non-empty and contains no run of eight
                // zeros.
                if (!dr["IdCode"].ToString().Contains("00000000") && !string.IsNullOrEmpty(dr["IdCode"].ToString()))
                {
                    this.wzdCount += 10;
                }
                else
                {
                    num++;
                    this.wzdStr += "<a href='/m/person/profile/default.aspx#edu'>填写身份证 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
                }
                // "nohead.jpg" counts as no photo, the same test StatusOperate applies before
                // allowing the senior application.
                if ((dr["picture"].ToString()!="nohead.jpg")&&!string.IsNullOrEmpty(dr["picture"].ToString()))
                {
                    this.wzdCount += 10;
                }
                else
                {
                    num++;
                    this.wzdStr += "<a href='/m/person/profile/photo.aspx'>上传头像 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
                }
                if (!string.IsNullOrEmpty(dr["studyhis"].ToString()))
                {
                    this.wzdCount += 10;
                }
                else
                {
                    num++;
                    this.wzdStr += "<a href='/m/person/profile/EducationHistory.aspx'>完善教育经历 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
                }
                if (!string.IsNullOrEmpty(dr["nengli"].ToString()))
                {
                    this.wzdCount += 10;
                }
                else
                {
                    num++;
                    this.wzdStr += "<a href='/m/person/profile/default.aspx#introduce'>完善能力与专长 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
                }
                if (!string.IsNullOrEmpty(dr["workhis"].ToString()))
                {
                    this.wzdCount += 10;
                }
                else
                {
                    num++;
                    this.wzdStr += "<a href='/m/person/profile/WorkHistory.aspx'>完善工作经验 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
                }
                if (!string.IsNullOrEmpty(dr["personintro"].ToString()))
                {
                    this.wzdCount += 10;
                }
                else
                {
                    num++;
                    this.wzdStr += "<a href='/m/person/profile/default.aspx#introduce'>个人简历 <i class=\"icon-double-angle-right right-icon\"></i></a> ";
                }
                // Example: a user with resumes and every item filled except work history and photo
                // scores 20 + 20 + 4 × 10 = 80, and sees the popup with two links. Single quotes
                // are removed from the links before they go into the message.
                if (!force_redirect && wzdCount < 100)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "您的简历完整度为<b>" + wzdCount + "%</b>，简历完整度为<b>100%</b>的求职信息才会让企业更加青睐。<span class=pop-need-finish-profile>" + wzdStr.Replace("'", "") + "</span>");
                }
                
                int totalCount = Convert.ToInt32(dr["lookcount"]);
                // A negative stored view count is shown as 0.
                this.lookCount.Text = totalCount < 0 ? "0" : totalCount.ToString();
                this.YPcount.Text = BLL.Person.ApplyPost.ApplyNum(username).ToString();
                this.favorite.Text = BLL.Person.FavoritePost.GetFavoriteNum(username).ToString();
            }
        }
        /// <summary>
        /// 操作账号类型
        /// </summary>
        private void StatusOperate()
        {
            string username = BLL.Person.Account.GetCurrentUserUsername();
            DataTable dt = DAL.Person.Profile.PersonDetails(username);
            string picture = "";
            // Returns the current status and, through the out parameter, the picture name. Both
            // decide what the query actions below do.
            Model.Person.Resume.Enums.AccountStatus statu = BLL.Person.Account.GetUserStatus(username, out picture);
            // Writes only the status value and ends the response, so none of the page is rendered.
            if (Request.QueryString["Action"] == "sf")
            {
                Response.Write(statu);
                Response.End();
            }
            if (Request.QueryString["Action"] == "PersonVIP")
            {
                // The senior application needs an uploaded photo, meaning a picture name that is
                // non-empty and not "nohead.jpg".
                if (!string.IsNullOrEmpty(picture) && picture != "nohead.jpg")
                {
                    // Ordinary without Cancel=1 moves to WaitSetSenior, and WaitSetSenior with
                    // Cancel=1 returns to Ordinary. Other combinations leave the status unchanged,
                    // and the same message is shown in every case.
                    if (statu == Model.Person.Resume.Enums.AccountStatus.Ordinary && Request.QueryString["Cancel"] != "1")
                    {
                        BLL.Person.Account.ChangeUserStatus(username, Model.Person.Resume.Enums.AccountStatus.WaitSetSenior);
                    }
                    else if (statu == Model.Person.Resume.Enums.AccountStatus.WaitSetSenior && Request.QueryString["Cancel"] == "1")
                    {
                        BLL.Person.Account.ChangeUserStatus(username, Model.Person.Resume.Enums.AccountStatus.Ordinary);
                    }
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "已发送申请，请等待管理员审核通过。");
                }
                else
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "您未上传照片，无法申请该项服务。");
                }
            }
        }
    }
}
