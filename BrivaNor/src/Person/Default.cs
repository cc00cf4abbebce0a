using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person;
using BrivaNor.DAL.Person;
using BrivaNor.Model.Person.Resume.Enums;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Person
{
    public class Default : System.Web.UI.Page
    {

        public string sql;

        //资料完整度打分项
        public int wzdCount = 20;
        public string wzdStr;
        public string promoteUrl;
        public Code.promote promote;
        //保存推广总分值
        public int ALLintegral;

        private string sSession;

        private string As;
        private string Ap;
        Class1 C1 = new Class1();

        public int starCount;

        protected System.Web.UI.WebControls.Label l_username;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Image img_face;
        protected System.Web.UI.WebControls.Label l_now_account_status;
        protected System.Web.UI.WebControls.Label l_now_account_status_operate;
        protected System.Web.UI.WebControls.Literal lookCount;
        protected System.Web.UI.WebControls.Literal YPcount;
        protected System.Web.UI.WebControls.Literal favorite;
        

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

#region QQ登录跳转
                if (!BrivaNor.BLL.Person.Account.IsLogin() && !string.IsNullOrEmpty(Request.QueryString["token"]))
                {
                    //根据QC.api.token查找用户名称
                    string name = BrivaNor.BLL.Person.Account.GetUsernameByQQToken(Request.QueryString["token"].ToString());
                    if (string.IsNullOrEmpty(name))
                    {
                        Js.JsWindows("您还未注册个人用户，请重新注册。或在主页手动登录后台重新申请绑定。", "/Person/Register/Default.aspx");
                        Response.End();
                    }
                    else
                    {
                        BrivaNor.BLL.Person.Account.Signin(name);
                    }
                }
#endregion

                BrivaNor.BLL.Person.Account.CheckLogin(); 
                StatusOperate();
                FillDetails();



            }
        }

        void FillDetails()
        {
            string username = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();

            BrivaNor.BLL.Person.Account.UpdateIPAddress(username);

            l_username.Text = username;
            //获取个人资料
            DataTable personal = BrivaNor.BLL.Person.Account.PersonDetails(username);

            string shareUrl = C1.md5(Request.Cookies[Config.SigInCookieName]["name"]); ;
            string pid = personal.Rows.Count > 0 ? personal.Rows[0]["id"].ToString() : "";

            //生成个人推广二维码
            promoteUrl = string.Format("http://{0}/Default.aspx?action=promote&user={1}&pid={2}", Request.Url.Authority, shareUrl, pid);

            promote = new Code.promote();
            if (personal.Rows.Count > 0)
            {
                promote.Pid = int.Parse(pid);
                //判断是否加入推广，否则加入
                if (!promote.Exists_pid())
                {
                    promote.tgURL = shareUrl;
                    promote.Add();
                }
            }


            #region 如果没有简历就提供一个添加基本资料的链接
            if (personal.Rows.Count == 0 || (personal.Rows.Count > 0 && personal.Rows[0]["RealName"].ToString()==""))
            {
                wzdStr += "<a href='/profile/default.aspx'>基本资料</a> ";
                Label2.Text = "提示：您的个人基本资料、联系方式和简历尚未填写完整，这将会影响到企业搜索到你。请尽快填写完整";
                Js.RichJsWindows(this,"提示：您的个人基本资料、联系方式和简历尚未填写完整，请尽快填写完整，<a href=\"/person/profile/\">完善简历</a>");

                return;
            }
            #endregion

            //返回用户id推广总积分
            promote = new Code.promote(int.Parse(pid));
            ALLintegral = promote.integral(int.Parse(pid));

            starCount = Convert.ToInt32(personal.Rows[0]["EducationTypeID"].ToString()); //获取高级推广星级
            DataRow drAccount = personal.Rows[0];
            
            //账户状态
            AccountStatus status = (AccountStatus)Convert.ToInt32(drAccount["status1"]);
            switch (status)
            {
                                case AccountStatus.Common: //个人普通账户
                              l_now_account_status_operate.Text="<a href=\"?Action=PersonVIP\">申请高级人才</a> 服务。";
                              l_now_account_status.Text= "普通用户";
                                    break;
                                case AccountStatus.Recommanded: //个人高级账户
                                    l_now_account_status_operate.Text="您已经是高级人才。";
                                    l_now_account_status.Text = "高级人才";
                                    break;
                                case AccountStatus.ApppyResommand: //等待认证中
                                    l_now_account_status_operate.Text="<a href=\"?Action=PersonVIP\">取消申请高级人才</a>";
                                    l_now_account_status.Text = "高级人才申请中";
                                    break;
                                    default:
                              l_now_account_status_operate.Text="<a href=\"?Action=PersonVIP\">申请高级人才</a> 服务。";
                              l_now_account_status.Text= "普通用户";
                                    break;
            }

            img_face.ImageUrl = BrivaNor.BLL.Person.FileManage.ShowFaceImage(drAccount["Picture"].ToString());

            As = drAccount["status1"].ToString();
            Ap = drAccount["picture"].ToString();

            int newMsgCount = 0;

            //判断一下是否有简历
            if (BrivaNor.BLL.Person.Resumes.PersonResumeNum(username) > 0)
            {
                wzdCount += 10;
                Label2.Text = "提示：您的个人基本资料、联系方式和简历已经填写完整<br /><a href='/person/soldaria/'><span class='qylookls'>※想知道您的简历被哪些企业看过吗※</span></a>";
            }
            else
            {
                newMsgCount++;

                wzdStr += "<a href='/person/willjob/add.aspx'>发布求职意向</a> ";
                Label2.Text = "提示：您的个人基本资料已经填写完整，但还未填写求职简历！<br /><a href='/person/willjob/add.aspx'><span class='qylookls'>※立即填写相关简历※</span></a>";
            }


            //判断是否上传了私人简介视频
            if (!string.IsNullOrEmpty(drAccount["videourl"].ToString()))
                wzdCount += 10;
            else
            {
                newMsgCount++;
                wzdStr += "<a href='/person/profile/vcr.aspx'>上传个人视频简介</a> ";
            }

            //判断是否填写身份证
            if (!drAccount["IdCode"].ToString().Contains("00000000") && !string.IsNullOrEmpty(drAccount["IdCode"].ToString()))
                wzdCount += 2;
            else
            {
                newMsgCount++;
                wzdStr += "<a href='/person/profile/default.aspx#edu'>填写身份证</a> ";
            }

            //判断是否上传了身份证
            if (!string.IsNullOrEmpty(drAccount["IDCode_Pic"].ToString()))
                wzdCount += 4;
            else
            {
                newMsgCount++;
                wzdStr += "<a href='/person/profile/default.aspx#edu'>上传身份证</a> ";
            }

            //判断是否上传了学学历证明
            if (!string.IsNullOrEmpty(drAccount["Education_Pic"].ToString()))
                wzdCount += 4;
            else
            {
                newMsgCount++;
                wzdStr += "<a href='/person/profile/default.aspx#edu'>上传学历图片</a> ";
            }


            //判断是否上传了头像
            if (drAccount["picture"].ToString() != "nohead.jpg" && !string.IsNullOrEmpty(drAccount["picture"].ToString()))
                wzdCount += 10;
            else
            {
                newMsgCount++;
                wzdStr += "<a href='/person/profile/photo.aspx'>上传头像</a> ";
            }

            //判断是否填写过教育背景
            if (!string.IsNullOrEmpty(drAccount["studyhis"].ToString()))
                wzdCount += 10;
            else
            {
                newMsgCount++;
                wzdStr += "<a href='/person/profile/EducationHistory.aspx'>完善教育经历</a> ";
            }

            //判断是否填写过能力与专长
            if (!string.IsNullOrEmpty(drAccount["nengli"].ToString()))
                wzdCount += 10;
            else
            {
                newMsgCount++;
                wzdStr += "<a href='/person/profile/default.aspx#introduce'>完善能力与专长</a> ";
            }

            //判断是否填写过工作经验
            if (!string.IsNullOrEmpty(drAccount["workhis"].ToString()))
                wzdCount += 10;
            else
            {
                newMsgCount++;
                wzdStr += "<a href='/person/profile/WorkHistory.aspx'>完善工作经验</a> ";
            }

            //个人简历
            if (!string.IsNullOrEmpty(drAccount["personintro"].ToString()))
                wzdCount += 10;
            else
            {
                newMsgCount++;
                wzdStr += "<a href='/person/profile/default.aspx#introduce'>个人简历</a> ";
            }


            //资料完整度提醒
#if !DEBUG //调试模式，不显示
            if (wzdCount < 100)
            {
                int topModeHeight = 120 + newMsgCount * 18;
                Js.RichJsWindows(this, "您的简历完整度为<b>" + wzdCount.ToString() + "%</b>，简历完整度为<b>100%</b>的求职信息才会让企业更加青睐。<span class=pop-need-finish-profile>" + wzdStr.Replace("'", "") + "</span>", topModeHeight, 300);
            }
#endif

            int visitcount = Convert.ToInt32(drAccount["lookcount"]);
            lookCount.Text = visitcount < 0 ? "0" : visitcount.ToString();
            YPcount.Text = BrivaNor.BLL.Person.ApplyPost.ApplyNum(username).ToString();
            favorite.Text = BrivaNor.BLL.Person.FavoritePost.GetFavoriteNum(username).ToString();



        }

        //处理用户操作
        void StatusOperate()
        {
            //处理用户申请的高级用户服务
            string u = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            BrivaNor.DAL.Person.Profile.PersonDetails(u);
            string modlist = "";
            AccountStatus userStatus = BrivaNor.BLL.Person.Account.GetUserStatus(u, out modlist);

            if (Request.QueryString["Action"] == "sf")
            {
                Response.Write(userStatus);
                Response.End();
            }

            if (Request.QueryString["Action"] == "PersonVIP")
            {
                if (!string.IsNullOrEmpty(modlist) && modlist != "nohead.jpg")
                {
                    if (userStatus == AccountStatus.Common)
                    {
                        BrivaNor.BLL.Person.Account.ChangeUserStatus(u, AccountStatus.ApppyResommand); //申请个人高级账户服务 - 在待审核状态
                    }
                    else
                    {
                        BrivaNor.BLL.Person.Account.ChangeUserStatus(u, AccountStatus.Common);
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
