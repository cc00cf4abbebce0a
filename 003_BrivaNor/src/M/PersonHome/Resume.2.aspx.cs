namespace BrivaNor.M.PersonHome
{
    using BrivaNor.BLL.CommonFunction.Function;
    using BrivaNor.BLL.Person;
    using BrivaNor.DAL.Basic;
    using BrivaNor.M.UC.Ctrls;
    using BrivaNor.Model.Person.Resume.Model;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.BLL.Soldaria;
    using BrivaNor.BLL.CommonFunction.Str;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    public class Resume : Class1
    {
        protected Repeater RB1;
        protected Repeater qzyx;
        protected Panel p_contact_cannotread;
        protected Label l_look_contact_message;
        protected Button btn_look_contact;
        protected Button btn_look_contact_by_download;
        protected Panel p_contact;
        protected Repeater lxfsRP;

        public string person_realname = "";
        public string JobName = "";
        public string Contact_ShoworDisable = "";
        public int resumeid = 0;
        public string person_pname = "";
        public bool show_real_photo = false;
        public DateTime resume_add_time;

        public List<BrivaNor.Model.Person.Resume.Model.WorkHistoryListItem> WorkHistory
        {
            get { return (List<BrivaNor.Model.Person.Resume.Model.WorkHistoryListItem>)ViewState["WorkHistory"]; }
            set { ViewState["WorkHistory"] = value; }
        }
        public List<BrivaNor.Model.Person.Resume.Model.EducationHistoryListItem> EducationHistory
        {
            get { return (List<BrivaNor.Model.Person.Resume.Model.EducationHistoryListItem>)ViewState["EducationHistory"]; }
            set { ViewState["EducationHistory"] = value; }
        }

        /// <summary>
        /// 页面加载事件---------------------
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
           
            if (!Page.IsPostBack)
            {
                IntData();
            }
        }

        private void IntData()
        {
            BindResume();

            #region 计算简历查看量-------------------
            if (!Page.IsPostBack)
            {
                string tempSql = "update [Person_Basemeans] set lookcount=lookcount+1 where pname=@pname";
                DbHelper.ExecuteScalar(CommandType.Text, tempSql, new SqlParameter[] { new SqlParameter("@pname", person_pname) });
            }
            #endregion

            #region 权限处理-------------------
            string personUsername = Account.GetCurrentUserUsername();
            if (!string.IsNullOrEmpty(personUsername))
            {
                p_contact_cannotread.Visible = true;
                if (personUsername == person_pname)
                {
                    btn_look_contact.Visible = true;
                }
                else
                    l_look_contact_message.Text = "您是个人用户，出于隐私保护，不能查看其他个人的联系方式。";
            }

            string companyUsername = BLL.Company.Account.GetCurrentUserUsername();
            if (!string.IsNullOrEmpty(companyUsername))
            {
                if (!BLL.Company.Account.IsFinishDetails(companyUsername))
                {
                    l_look_contact_message.Text = "您的资料未填写完整，所以暂时无法查阅人才的联系方式！";
                }
                int BaoTime = 0;
                string baoTimeType = "";
                DataRow dr = QueryTable("select [t1].[isPast],[baoTimeType],[baoTime],lxfs_time,t2.[qyname] from [Company_Login] t1 inner join [Company_Basemeans] t2 on (t1.qyname = t2.pname) where t1.qyname=@qyname", new SqlParameter("@qyname", companyUsername)).Rows[0];
                baoTimeType = dr["baoTimeType"].ToString();
                DataTable dt = QueryTable("select * from [Team] where team_name=@team_name", new SqlParameter("@team_name", baoTimeType));
                string teamDayorAn = "";
                if (dt.Rows.Count == 0)
                {
                    l_look_contact_message.Text = "您还没有配置有效服务包，请联系网站管理员升级您的企业账号！";
                }
                else
                {
                    teamDayorAn = dt.Rows[0]["dayorAn"].ToString();
                }

                Model.Company.Account.Enums.IsPastStatus isPast = (Model.Company.Account.Enums.IsPastStatus)Convert.ToInt32(dr["isPast"]);
                if (isPast != Model.Company.Account.Enums.IsPastStatus.Approved)
                {
                    l_look_contact_message.Text = "您的企业还没有通过企业验证，您暂时不能查看求职者联系方式，请联系网站管理员进行企业验证！";
                    return;
                }

                if (!Page.IsPostBack)
                {
                    #region 当前企业的简历查阅量+1
                    if (Request.Cookies["qylookls" + companyUsername] == null)
                    {
                        HttpCookie aCookie = new HttpCookie("qylookls" + companyUsername);
                        aCookie.Expires = DateTime.Now.AddDays(1);
                        Response.Cookies.Add(aCookie);
                        Soldaria.Add(person_pname, companyUsername);// 插入企业简历查阅log
                    }
                    #endregion
                }
                string PageLookMoney = Application["PageLookMoney"].ToString();
                if (BLL.Company.Download.HaveDownloadedResume(companyUsername, resumeid))
                {
                    btn_look_contact.Visible = true;
                }
                else if (PageLookMoney != "1")
                {
                    btn_look_contact.Visible = true;
                }
                else if (!string.IsNullOrEmpty(companyUsername))//企业用户
                {
                    btn_look_contact_by_download.Visible = true;
                    int lxfs_time = (int)dr["lxfs_time"];
                    BaoTime = (int)dr["baoTime"];
                    int PageLookMoneyText = Convert.ToInt32(Application["PageLookMoneyText"]);
                    l_look_contact_message.Text = "您是<b>" + baoTimeType + "</b>用户，您可以免费下载<b>" + BaoTime + "</b>天内发布的简历，" +
                        "除此之外您还可以免费下载<b>" + lxfs_time + "</b>份简历，超过配额每下载（查看）一份简历联系方式将扣除您<b>" + PageLookMoneyText + "</b>点。";
                }
                else
                {
                    btn_look_contact_by_download.Visible = true;
                }
            }
            
            #endregion
        }
        private void BindResume()
        {
            if (!string.IsNullOrEmpty(q("id")))
            {
                resumeid = Convert.ToInt32(q("id"));
            }
            person_pname = StrEncode.FormatStr(Server.UrlDecode(q("pname")));
            string sql = "select r.[id] as ResumeID,r.[pname],p.[realname] as realname from [WillJob] r join Person_Basemeans p on p.pname=r.pname";
            SqlParameter parameter;
            if (!string.IsNullOrEmpty(person_pname))
            {
                sql += " where r.pname=@pname";
                parameter = new SqlParameter("@pname", person_pname);
            }
            else
            {
                sql += "  where r.id=@id";
                parameter = new SqlParameter("@id", Convert.ToInt32(q("id")));
            }
            DataTable dt = QueryTable(sql, parameter);
            if (dt.Rows.Count > 0)
            {
                resumeid = Convert.ToInt32(dt.Rows[0]["ResumeID"].ToString());
                person_pname = dt.Rows[0]["pname"].ToString();
                person_realname = dt.Rows[0]["realname"].ToString();
            }
            else
            {
                Js.JsWindows4Mobile((Page)this, "该会员还未填写求职意向", "/m");
                return;
            }
            DataTable dt1 = Profile.GetFullProfile(person_pname);
            Contact_ShoworDisable = dt1.Rows[0]["ShoworDisable"].ToString();

            EducationHistoryModel educationHistoryModel = new EducationHistoryModel();
            educationHistoryModel.FillDataByString(dt1.Rows[0]["Studyhis"].ToString());
            EducationHistory = educationHistoryModel.Items;

            WorkHistoryModel workHistoryModel = new WorkHistoryModel();
            workHistoryModel.FillDataByString(dt1.Rows[0]["Workhis"].ToString());
            WorkHistory = workHistoryModel.Items;

            RB1.DataSource = dt1;
            RB1.DataBind();
            int? id = resumeid;
            if (string.IsNullOrEmpty(q("id"))) id = null;
            DataTable dt2 = Resumes.GetFullResumes(id, person_pname);
            if (dt2 == null || dt2.Rows.Count == 0)
            {
                Js.JsWindows4Mobile((Page)this, "该会员还未填写求职意向，不可查看。", "/m");
            }
            else
            {
                resume_add_time = Convert.ToDateTime(dt2.Rows[0]["LatestUpdate"]);
                JobName = dt2.Rows[0]["JobTreeName"].ToString();
                qzyx.DataSource = dt2;
                qzyx.DataBind();
            }
        }


        private static DataTable QueryTable(string sql, params SqlParameter[] parameters)
        {
            DataTable table = new DataTable();
            using (SqlDataReader reader = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                table.Load(reader);
            }
            return table;
        }

        private void BindContact()
        {
            DataTable dt = BLL.Person.Profile.GetPersonDetails(person_pname);
            lxfsRP.DataSource = dt;
            lxfsRP.DataBind();

            p_contact.Visible = true;
            p_contact_cannotread.Visible = false;
        }

        protected void btn_look_contact_by_download_Click(object sender, EventArgs e)
        {
            BindResume();
            bool haveDownloaded = false;
            string currentUserName = Account.GetCurrentUserUsername();
            if (!string.IsNullOrEmpty(currentUserName) && currentUserName != person_pname)
            {
                l_look_contact_message.Text = "您是个人用户，出于隐私保护，不能查看其他个人的联系方式。";
            }
            else if (!string.IsNullOrEmpty(currentUserName) && currentUserName == person_pname)
            {
                haveDownloaded = true;
            }
            else
            {

                string currentCompanyUserName = BLL.Company.Account.GetCurrentUserUsername();
                if (BLL.Company.Download.HaveDownloadedResume(currentCompanyUserName, resumeid))
                {
                    haveDownloaded = true;
                }
                else
                    if (Application["PageLookMoney"].ToString() != "1")
                    {
                        haveDownloaded = true;
                    }
                    else
                    {


                        DataRow dr = QueryTable("select [t1].[isPast],[baoTimeType],[baoTime],lxfs_time,t2.[qyname] from [Company_Login] t1 inner join [Company_Basemeans] t2 on (t1.qyname = t2.pname) where t1.qyname=@qyname", new SqlParameter("@qyname", currentCompanyUserName)).Rows[0];
                        string baoTimeType = dr["baoTimeType"].ToString();
                        DataTable dt1 = QueryTable("select * from [Team] where team_name=@team_name", new SqlParameter("@team_name", baoTimeType));
                        string teamDayorAn = "";
                        if (dt1.Rows.Count == 0)
                        {
                            l_look_contact_message.Text = "您还没有配置有效服务包，请联系网站管理员升级您的企业账号！";
                        }
                        else
                        {
                            teamDayorAn = dt1.Rows[0]["dayorAn"].ToString();
                        }

                        Model.Company.Account.Enums.IsPastStatus isPast = (Model.Company.Account.Enums.IsPastStatus)Convert.ToInt32(dr["isPast"]);
                        if (isPast != Model.Company.Account.Enums.IsPastStatus.Approved)
                        {
                            l_look_contact_message.Text = "您的企业还没有通过企业验证，您暂时不能查看求职者联系方式，请联系网站管理员进行企业验证！";
                        }
                        else
                        {


                            bool canFreeDwonload = true;
                            int BaoTime = (int)dr["baoTime"];
                            if (DateTime.Now.Subtract(resume_add_time).Days < BaoTime)
                            {
                                canFreeDwonload = false;
                            }
                            else
                            {

                                int lxfs_time = (int)dr["lxfs_time"];
                                if (lxfs_time > 0)
                                {
                                    canFreeDwonload = false;
                                    DbHelper.ExecuteScalar(CommandType.Text, "update Company_Login set lxfs_time=lxfs_time-1 where qyname=@qyname", new SqlParameter[] { new SqlParameter("@qyname", currentCompanyUserName) });
                                    BLL.Company.Download.Add(currentCompanyUserName, resumeid);
                                    haveDownloaded = true;
                                }
                                else
                                {
                                    canFreeDwonload = true;
                                }


                            }
                            if (canFreeDwonload)
                            {
                                int needScore = Convert.ToInt32(Application["PageLookMoneyText"]);
                                int companyRemainScore = BLL.Company.Money.GetRemainAmount(currentCompanyUserName);//企业账户余额
                                if (companyRemainScore < needScore)
                                {
                                    string message = "下载本简历需要支付[" + needScore + "]点，您的余额不足，请充值！";
                                    Js.JsWindows4Mobile((Page)this, message);
                                    return;
                                }

                                string strMsg = "";
                                string viewDetailsUrl = Request.Url.ToString().ToLower().Trim();
                                if (viewDetailsUrl.IndexOf(".html") != -1)
                                {
                                    viewDetailsUrl = viewDetailsUrl.Substring(0, viewDetailsUrl.IndexOf(".html") + 5);
                                }
                                if (BLL.Company.Money.AddCostRecord(currentCompanyUserName, needScore, "查看简历<a href=\"" + viewDetailsUrl + "\">" + viewDetailsUrl + "</a>", ref strMsg))
                                {
                                    BLL.Company.Download.Add(currentCompanyUserName, resumeid);
                                    haveDownloaded = true;
                                }
                                else
                                {
                                    JsWindows(strMsg);
                                }
                            }
                            else
                            {
                                haveDownloaded = true;
                            }
                        }
                    }


                if (haveDownloaded)
                {
                    show_real_photo = true;
                    BindContact();
                }
            }
        }

        protected void btn_look_contact_Click(object sender, EventArgs e)
        {
            show_real_photo = true;
            BindResume();
            BindContact();
        }


    }
}
