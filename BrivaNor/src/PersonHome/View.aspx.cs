/*
 * Shows one applicant's resume to any visitor and controls access to the contact details.
 * BindResume finds the resume from the pname or id query value, loads the profile, education, work
 * history and job intent, and binds them. On first load IntData runs it, counts a view, and picks
 * the contact button and message for a person or company user. Both click handlers rebuild the
 * resume on postback. One checks access through CanReadContactDirectly, and the other applies the
 * free window, the quota or a points charge before BindContact reveals the contacts. resumeid and
 * person_pname are set by BindResume and read by every later step, so it must run first.
 */
using System;
using System.Data;
#region Model
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.BLL.CommonFunction.Time;
using System.Data.SqlClient;
using System.Linq;
#endregion

namespace BrivaNor.PersonHome
{
	public class Resume : Class1
	{
        /// <summary>
        /// Set from the job intent's LatestUpdate in BindResume. The download handler compares its
        /// age in days with the package's baoTime to decide whether a view is free.
        /// </summary>
        public DateTime resume_add_time;
        //不显示真实头像
        public Boolean show_real_photo = false;
        
        /// <summary>
        /// Starts as the id query value and is then replaced by the WillJob row's id found in
        /// BindResume. Download checks and download records are keyed on this value.
        /// </summary>
        public int resumeid;
        /// <summary>
        /// Set from the profile's videoApp column. It stays false when that column is missing or
        /// doesn't parse as a boolean.
        /// </summary>
        public bool videoAPP = false;

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater RB1;
        protected System.Web.UI.WebControls.Repeater qzyx;
        protected System.Web.UI.WebControls.Panel p_contact_cannotread;
        protected System.Web.UI.WebControls.Label l_look_contact_message;
        protected System.Web.UI.WebControls.ImageButton btn_look_contact;
        protected System.Web.UI.WebControls.ImageButton btn_look_contact_by_download;
        protected System.Web.UI.WebControls.Panel p_contact;
        protected System.Web.UI.WebControls.Repeater lxfsRP;
        protected BrivaNor.UC.Common.FooterMini FooterMini1;

        //会员姓名
        public string person_realname = "";
        //视频地址
        public string videoURL = "";

        //意向职位类别
        public string JobName = "";

        /// <summary>
        /// Copied as text from the profile's ShoworDisable column. This class only stores it for
        /// the markup.
        /// </summary>
        public string Contact_ShoworDisable = "";

        //会员pname
        public string person_pname = "";

        /// <summary>
        /// 工作经验
        /// </summary>
        public System.Collections.Generic.List<WorkHistoryListItem> WorkHistory
        {
            // Kept in ViewState so the list travels with the page. The getter returns null until
            // BindResume assigns it.
            get { return (System.Collections.Generic.List<WorkHistoryListItem>)this.ViewState["WorkHistory"]; }
            set { this.ViewState["WorkHistory"] = value; }
        }
        /// <summary>
        /// 教育经历
        /// </summary>
        public System.Collections.Generic.List<EducationHistoryListItem> EducationHistory
        {
            get { return (System.Collections.Generic.List<EducationHistoryListItem>)this.ViewState["EducationHistory"]; }
            set { this.ViewState["EducationHistory"] = value; }
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal in the
        /// concatenated queries below, and null stays null. Example: O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Postbacks skip IntData. The button handlers call BindResume themselves because the
            // plain fields it fills are not kept between requests.
            if (!this.Page.IsPostBack)
            {
                IntData();
            }

        }
        /// <summary>
        /// Runs only from Page_Load on first load. BindResume must come first, because the view
        /// count, the download check and the message all use the person_pname and resumeid it
        /// resolves.
        /// </summary>
        void IntData()
        {
            //解决问题访问量问题
            BindResume();
            if (!this.Page.IsPostBack)
            {
                // Adds one view to the applicant's base record, keyed by the pname that BindResume
                // resolved.
                DAL.Basic.DbHelper.ExecuteNonQuery("update [Person_Basemeans] set lookcount=lookcount+1 where pname='" + SqlText(person_pname) + "'");
            }
            // A logged-in person sees the restricted panel. Only the resume's owner gets the
            // direct contact button, and anyone else gets the privacy message.
            String person_username = BLL.Person.Account.GetCurrentUserUsername();
            if (!string.IsNullOrEmpty(person_username))
            {
                p_contact_cannotread.Visible = true;
                if (person_username == person_pname)
                {
                    btn_look_contact.Visible = true;
                }
                else
                {
                    l_look_contact_message.Text = "您是个人用户，出于隐私保护，不能查看其他个人的联系方式。";
                }
            }

            // For a logged-in company, later checks overwrite l_look_contact_message, so the last
            // condition reached decides the text shown.
            String qyname = BLL.Company.Account.GetCurrentUserUsername();
            if (!string.IsNullOrEmpty(qyname))
            {
                if (!BLL.Company.Account.IsFinishDetails(qyname))
                {
                    l_look_contact_message.Text = "您的资料未填写完整，所以暂时无法查阅人才的联系方式！";
                }
                // Indexing Rows[0] expects the company to have a login row joined to its base
                // record, and an empty result throws here. baoTimeType holds the package name,
                // baoTime the free-window length in days, and lxfs_time the remaining free
                // downloads.
                DataRow drCU = MyDataSet("select [t1].[isPast],[baoTimeType],[baoTime],lxfs_time,t2.[qyname] from [Company_Login] t1 inner join [Company_Basemeans] t2 on (t1.qyname = t2.pname) where t1.qyname='" + SqlText(qyname) + "'", "lookperson").Tables[0].Rows[0];
                string BaoID = drCU["baoTimeType"].ToString();
                DataTable dtBao = DAL.Basic.DbHelper.ExecuteTable("select * from [Team] where team_name='" + SqlText(BaoID) + "'");
                // A missing package only sets a message and does not stop the flow, so the
                // verification check below can replace that text.
                if (dtBao.Rows.Count == 0)
                {
                    l_look_contact_message.Text = "您还没有配置有效服务包，请联系网站管理员升级您的企业账号！";
                }
                // Only isPast equal to 1 lets a company go on. Any other value stops here with the
                // verification message and shows no contact button.
                if (Convert.ToInt32(drCU["isPast"]) != 1)
                {
                    l_look_contact_message.Text = "您的企业还没有通过企业验证，您暂时不能查看求职者联系方式，请联系网站管理员进行企业验证！";
                    return;
                }
                // The cookie name includes the company name, so each company has its own one-day
                // marker. While the cookie exists, repeat first loads add no further BLL.Soldaria.Soldaria
                // record for this company.
                if (!this.Page.IsPostBack && Request.Cookies["qylookls" + qyname] == null)
                {
                    System.Web.HttpCookie lookCookie = new System.Web.HttpCookie("qylookls" + qyname);
                    lookCookie.Expires = DateTime.Now.AddDays(1);
                    Response.Cookies.Add(lookCookie);
                    BLL.Soldaria.Soldaria.Add(person_pname, qyname);
                }
                // Calling ToString on the application setting throws if PageLookMoney was never
                // set.
                string pageLookMoney = Application["PageLookMoney"].ToString();
                // A company that already downloaded this resume gets the direct button with no
                // charge message.
                if (BLL.Company.Download.HaveDownloadedResume(qyname, resumeid))
                {
                    btn_look_contact.Visible = true;
                    return;
                }
                // Any setting other than "1" also gives the direct button. Only "1" leads on to
                // the quota-and-points message.
                if (pageLookMoney != "1")
                {
                    btn_look_contact.Visible = true;
                    return;
                }
                btn_look_contact_by_download.Visible = true;
                // The direct (int) unboxing requires integer columns, so any other stored type
                // throws InvalidCastException.
                int lxfsTime = (int)drCU["lxfs_time"];
                int baoTime = (int)drCU["baoTime"];
                int lookMoney = Convert.ToInt32(Application["PageLookMoneyText"]);
                // Example: baoTime 30, lxfs_time 5 and PageLookMoneyText 10 produce a message
                // offering free downloads of resumes published within 30 days, 5 more free
                // downloads, and then 10 points per resume.
                l_look_contact_message.Text = "您是<b>" + BaoID + "</b>用户，您可以免费下载<b>" + baoTime.ToString() + "</b>天内发布的简历，除此之外您还可以免费下载<b>" + lxfsTime.ToString() + "</b>份简历，超过配额每下载（查看）一份简历联系方式将扣除您<b>" + lookMoney.ToString() + "</b>点。";
            }
        }
        /// <summary>
        /// Fills person_pname, person_realname and resumeid, the history lists and the RB1 and qzyx
        /// repeaters. It returns early through JsWindows when no resume or job intent exists, and
        /// callers keep running after that return.
        /// </summary>
        void BindResume()
        {
            if (!string.IsNullOrEmpty(q("id")))
            {
                // Converting the id throws FormatException when the query value isn't numeric.
                resumeid = Convert.ToInt32(q("id"));
            }
            // A non-empty pname takes priority over the id when choosing the resume row below.
            person_pname = BLL.CommonFunction.Str.StrEncode.FormatStr(Server.UrlDecode(q("pname")));
            string sql = "select r.[id] as ResumeID,r.[pname],p.[realname] as realname from [WillJob] r join Person_Basemeans p on p.pname=r.pname";
            if (!string.IsNullOrEmpty(person_pname))
            {
                sql = sql + " where r.pname='" + SqlText(person_pname) + "'";
            }
            else
            {
                // Re-parsing the id into an int means only digits reach this SQL text.
                sql = sql + "  where r.id='" + Convert.ToInt32(q("id")).ToString() + "'";
            }
            DataTable dtselect = DAL.Basic.DbHelper.ExecuteTable(sql);
            if (dtselect.Rows.Count > 0)
            {
                // The first matching row wins, and its stored id and pname replace the values
                // taken from the query.
                resumeid = Convert.ToInt32(dtselect.Rows[0]["ResumeID"].ToString());
                person_pname = dtselect.Rows[0]["pname"].ToString();
                person_realname = dtselect.Rows[0]["realname"].ToString();
            }
            else
            {
                JsWindows("该会员还未填写求职意向", "/");
                return;
            }
            DataTable temprs = BLL.Person.Profile.GetFullProfile(person_pname);
            // GetFullProfile must return at least one row, because Rows[0] is read without a
            // check.
            Contact_ShoworDisable = temprs.Rows[0]["ShoworDisable"].ToString();
            EducationHistoryModel education = new EducationHistoryModel();
            // Studyhis and Workhis hold packed text that FillDataByString turns into item lists
            // for the ViewState-backed properties.
            education.FillDataByString(temprs.Rows[0]["Studyhis"].ToString());
            EducationHistory = education.Items;
            WorkHistoryModel work = new WorkHistoryModel();
            work.FillDataByString(temprs.Rows[0]["Workhis"].ToString());
            WorkHistory = work.Items;
            // If the first read works but the parse fails, videoURL keeps its new value while
            // videoAPP stays false.
            try
            {
                videoURL = temprs.Rows[0]["videourl"].ToString();
                videoAPP = bool.Parse(temprs.Rows[0]["videoApp"].ToString());
            }
            catch
            {
            }

            RB1.DataSource = temprs;
            RB1.DataBind();

            #region 求职意向
            // With an id in the request, the intent lookup is narrowed to the resolved resumeid.
            // Without one, null lets GetFullResumes choose by pname alone.
            int? jobIntentId = resumeid;
            if (string.IsNullOrEmpty(q("id")))
            {
                jobIntentId = null;
            }
            DataTable dsJobintent = BLL.Person.Resumes.GetFullResumes(jobIntentId, person_pname);
            if (dsJobintent == null || dsJobintent.Rows.Count == 0)
            {
                JsWindows("该会员还未填写求职意向，不可查看。", "/");
                return;
            }
            // Only the first intent row supplies the update time and job name used by the rest of
            // the page.
            resume_add_time = Convert.ToDateTime(dsJobintent.Rows[0]["LatestUpdate"]);
            JobName = dsJobintent.Rows[0]["JobTreeName"].ToString();
            #endregion

            #region 显示求职意向
            qzyx.DataSource = dsJobintent;
            qzyx.DataBind();
            #endregion
        }

        /// <summary>
        /// Repeats IntData's access checks without any messages or charges. The owner passes. A
        /// visitor with no company login fails, as does an unknown or unverified company. A company
        /// that already downloaded the resume passes, and otherwise access depends only on
        /// PageLookMoney not being "1".
        /// </summary>
        private bool CanReadContactDirectly()
        {
            string person_username = BLL.Person.Account.GetCurrentUserUsername();
            if (!string.IsNullOrEmpty(person_username) && person_username == person_pname)
            {
                return true;
            }
            string qyname = BLL.Company.Account.GetCurrentUserUsername();
            if (string.IsNullOrEmpty(qyname))
            {
                return false;
            }
            // Unlike IntData, an empty result here returns false instead of throwing.
            DataTable dtCU = MyDataSet("select [t1].[isPast] from [Company_Login] t1 inner join [Company_Basemeans] t2 on (t1.qyname = t2.pname) where t1.qyname='" + SqlText(qyname) + "'", "lookperson").Tables[0];
            if (dtCU.Rows.Count == 0 || Convert.ToInt32(dtCU.Rows[0]["isPast"]) != 1)
            {
                return false;
            }
            if (BLL.Company.Download.HaveDownloadedResume(qyname, resumeid))
            {
                return true;
            }
            return Application["PageLookMoney"].ToString() != "1";
        }

        /// <summary>
        /// Swaps the restricted panel for the contact repeater bound to the applicant's details.
        /// Callers must settle access before calling it, because it performs no check of its own.
        /// </summary>
        private void BindContact()
        {
            DataTable dt = BLL.Person.Profile.GetPersonDetails(person_pname);
            lxfsRP.DataSource = dt;
            lxfsRP.DataBind();
            p_contact.Visible = true;
            p_contact_cannotread.Visible = false;

        }

        #region 页面控件事件
        /// <summary>
        /// 点击后刷新简历库信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_look_contact_by_download_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Rebuilds the resume first because resumeid, person_pname and resume_add_time are
            // plain fields, empty on postback until BindResume runs.
            BindResume();
            bool can_read = false;
            string person_username = BLL.Person.Account.GetCurrentUserUsername();

            // Person users other than the owner are refused, and contacts stay hidden.
            if (!string.IsNullOrEmpty(person_username) && person_username != person_pname)
            {
                l_look_contact_message.Text = "您是个人用户，出于隐私保护，不能查看其他个人的联系方式。";
                return;
            }
            if (!string.IsNullOrEmpty(person_username) && person_username == person_pname)
            {
                can_read = true;
                show_real_photo = true;
                BindContact();
                return;
            }
            string qyname = BLL.Company.Account.GetCurrentUserUsername();

            // An earlier download or a charging setting other than "1" unlocks the contacts
            // without using quota or points.
            if (BLL.Company.Download.HaveDownloadedResume(qyname, resumeid))
            {
                can_read = true;
            }
            else if (Application["PageLookMoney"].ToString() != "1")
            {
                can_read = true;
            }
            else
            {
                #region 检查收费设置
                // The quota row is read fresh at click time, so the lxfs_time checked below
                // reflects any earlier decrements.
                DataRow drCU = MyDataSet("select [t1].[isPast],[baoTimeType],[baoTime],lxfs_time,t2.[qyname] from [Company_Login] t1 inner join [Company_Basemeans] t2 on (t1.qyname = t2.pname) where t1.qyname='" + SqlText(qyname) + "'", "lookperson").Tables[0].Rows[0];
                string BaoID = drCU["baoTimeType"].ToString();
                DataTable dtBao = DAL.Basic.DbHelper.ExecuteTable("select * from [Team] where team_name='" + SqlText(BaoID) + "'");
                if (dtBao.Rows.Count == 0)
                {
                    l_look_contact_message.Text = "您还没有配置有效服务包，请联系网站管理员升级您的企业账号！";
                }
                // An unverified company only gets a message, and can_read stays false.
                if (Convert.ToInt32(drCU["isPast"]) != 1)
                {
                    l_look_contact_message.Text = "您的企业还没有通过企业验证，您暂时不能查看求职者联系方式，请联系网站管理员进行企业验证！";
                }
                else
                {
                    bool need_pay = true;
                    int baoTime = (int)drCU["baoTime"];
                    // Example: a resume updated 10 days ago with baoTime 30 gives 10 < 30, so the
                    // view is free. The free window records no download, so the next click runs
                    // this check again.
                    if (DateTime.Now.Subtract(resume_add_time).Days < baoTime)
                    {
                        need_pay = false;
                    }
                    else if ((int)drCU["lxfs_time"] <= 0)
                    {
                        need_pay = true;
                    }
                    else
                    {
                        need_pay = false;
                        // Uses one free download, then records it so HaveDownloadedResume lets
                        // later clicks through without charging again.
                        DAL.Basic.DbHelper.ExecuteNonQuery("update Company_Login set lxfs_time=lxfs_time-1 where qyname='" + SqlText(qyname) + "'");
                        BLL.Company.Download.Add(qyname, resumeid);
                        can_read = true;
                    }

                    if (need_pay)
                    {
                        int lookMoney = Convert.ToInt32(Application["PageLookMoneyText"]);
                        // Too low a balance stops here and sends the user toward the recharge page
                        // without charging.
                        if (BLL.Company.Money.GetRemainAmount(qyname) < lookMoney)
                        {
                            string message = "下载本简历需要支付[" + lookMoney.ToString() + "]点，您的余额不足，请充值！";
                            JsWindows(message, "/company/Money/CheckOut.aspx");
                            return;
                        }
                        string error = "";
                        // The URL is lowercased and cut just after ".html" so the cost record
                        // links to the resume page alone. Example: ".../resume/12.html?x=1"
                        // becomes ".../resume/12.html".
                        string url = Request.Url.ToString().ToLower().Trim();
                        if (url.IndexOf(".html") != -1)
                        {
                            url = url.Substring(0, url.IndexOf(".html") + 5);
                        }
                        // AddCostRecord signals success by its return value, and error comes back
                        // by ref. The download is recorded and contacts shown only when the charge
                        // succeeds.
                        if (BLL.Company.Money.AddCostRecord(qyname, lookMoney, "查看简历<a href=\"" + url + "\" target=_blank>" + url + "</a>", ref error))
                        {
                            BLL.Company.Download.Add(qyname, resumeid);
                            can_read = true;
                        }
                        else
                        {
                            JsWindows(error);
                        }
                    }
                    else
                    {
                        can_read = true;
                    }
                }
                #endregion
            }
            if (can_read)
            {
                // The flag is set before BindContact so the markup rendered for this response can
                // use it.
                show_real_photo = true;
                BindContact();

            }
        }

        /// <summary>
        /// 点击后刷新简历库信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_look_contact_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {

            BindResume();

            if (!CanReadContactDirectly())
            {
                return;
            }

            show_real_photo = true;


            BindContact();



        }
        #endregion
    }
}
