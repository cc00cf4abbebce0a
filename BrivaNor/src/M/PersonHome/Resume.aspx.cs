/*
 * Shows one person's resume on the mobile site and decides whether, and at what cost, the viewer
 * may see the contact details. BindResume resolves the person and resume from the pname or id
 * value and sets person_pname, resumeid and resume_add_time. Page fields are rebuilt on every
 * request, so each click handler calls it again first. IntData runs on the first request: it
 * counts the view and picks the contact button and message for a logged-in person or company. The
 * download button applies the charging rules in order: earlier download, charging off, day window,
 * free lookups, then points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.Person.Resume;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.Data;

namespace BrivaNor.M.PersonHome
{
    public partial class Resume : Class1
    {
        #region 相关变量

        /// <summary>
        /// 个人昵称（个人实名）
        /// </summary>
        public string person_realname = "";
        /// <summary>
        /// 求职意向
        /// </summary>
        public string JobName = "";
        /// <summary>
        /// 简历最后更新时间
        /// </summary>
        public DateTime resume_add_time;

        /// <summary>
        /// 教育经历
        /// </summary>
        public List<EducationHistoryListItem> EducationHistory
        {
            get
            {
                // Null until BindResume stores the parsed history; kept in ViewState so the list
                // survives postbacks.
                return (List<EducationHistoryListItem>)ViewState["EducationHistory"];
            }
            set
            {
                ViewState["EducationHistory"] = value;
            }
        }
        /// <summary>
        /// 工作经历
        /// </summary>
        public List<WorkHistoryListItem> WorkHistory
        {
            get
            {
                // Null until BindResume stores the parsed history; kept in ViewState so the list
                // survives postbacks.
                return (List<WorkHistoryListItem>)ViewState["WorkHistory"];
            }
            set
            {
                ViewState["WorkHistory"] = value;
            }
        }

        /// <summary>
        /// 联系人是否显示，controlmode;Disable(不显示);Enable(显示)
        /// </summary>
        public string Contact_ShoworDisable = "";

        /// <summary>
        /// Login name of the person whose resume is shown. BindResume fills it, and it keys the SQL
        /// updates, the owner check and the contact lookup.
        /// </summary>
        public string person_pname = "";

        /// <summary>
        /// 简历id
        /// </summary>
        public int resumeid;

        #endregion
        /// <summary>
        /// 是否以查看照片
        /// </summary>
        public bool show_real_photo;

        #region page_load

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
                IntData();
        }

        /// <summary>
        /// Doubles each single quote so a value placed between quotes in the concatenated SQL stays
        /// one string literal; O'Neil becomes O''Neil. A null value passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        private void IntData()
        {
            // BindResume must run first, because the view counter and the owner check below need
            // person_pname.
            BindResume();
            // Adds one to lookcount on the shown person's Person_Basemeans row on each
            // first-request load.
            if (!Page.IsPostBack)
                DbHelper.ExecuteNonQuery("update [Person_Basemeans] set lookcount=lookcount+1 where pname='" + EscapeSql(person_pname) + "'");

            string p_username= BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            // A logged-in person sees the no-contact panel. Only the resume's owner gets the
            // direct contact button; anyone else gets a privacy message.
            if (!string.IsNullOrEmpty(p_username))
            {
                p_contact_cannotread.Visible = true;
                if (p_username == person_pname)
                {
                    btn_look_contact.Visible = true;
                }
                else
                {
                    l_look_contact_message.Text = "您是个人用户，出于隐私保护，不能查看其他个人的联系方式。";
                }

            }

            // Company branch. Each check below may overwrite l_look_contact_message, so the last
            // message that applies is the one shown.
            string company = BLL.Company.Account.GetCurrentUserUsername();
            if (!string.IsNullOrEmpty(company))
            {
                //判断是否完善资料
                if (!BLL.Company.Account.IsFinishDetails(company))
                {
                    l_look_contact_message.Text = "您的资料未填写完整，所以暂时无法查阅人才的联系方式！";
                }

                // Rows[0] requires a Company_Login row joined to Company_Basemeans for this
                // company, or indexing throws. baoTimeType is the package name, baoTime the free
                // day window, and lxfs_time the remaining free lookups.
                DataRow dr = MyDataSet("select [t1].[isPast],[baoTimeType],[baoTime],lxfs_time,t2.[qyname] from [Company_Login] t1 inner join [Company_Basemeans] t2 on (t1.qyname = t2.pname) where t1.qyname='" + EscapeSql(company) + "'", "lookperson").Tables[0].Rows[0];

                string resumeDate = dr["baoTimeType"].ToString();
                // A package name with no Team row only sets a message; processing continues.
                DataTable dt_TeamTemp = DbHelper.ExecuteTable("select * from [Team] where team_name='" + EscapeSql(resumeDate) + "'");
                string resumeMoneyWay = "";
                if (dt_TeamTemp.Rows.Count == 0)
                {
                    l_look_contact_message.Text = "您还没有配置有效服务包，请联系网站管理员升级您的企业账号！";
                }
                else
                {
                    resumeMoneyWay = dt_TeamTemp.Rows[0]["dayorAn"].ToString();
                }

                // An unverified company (isPast not 1) stops here, before any view record, button
                // or charge message is set.
                if (Convert.ToInt32(dr["isPast"]) != 1)
                {
                    l_look_contact_message.Text = "您的企业还没有通过企业验证，您暂时不能查看求职者联系方式，请联系网站管理员进行企业验证！";
                    return;
                }

                // The cookie name holds the company but not the resume. Once it is set,
                // Soldaria.Add is skipped for every resume this browser views until the cookie
                // expires a day later.
                if ((!Page.IsPostBack) && Request.Cookies["qylookls" + company] == null)
                {
                    HttpCookie qyck = new HttpCookie("qylookls" + company);
                    qyck.Expires = DateTime.Now.AddDays(1d);
                    Response.Cookies.Add(qyck);
                    BrivaNor.BLL.Soldaria.Soldaria.Add(person_pname, company);

                }
               

                // PageLookMoney is an application-wide setting, where "1" turns on charging.
                // ToString throws if the entry was never set.
                var PageLookMoney = Application["PageLookMoney"].ToString();

                //如果已下载，不再处理
                if (BrivaNor.BLL.Company.Download.HaveDownloadedResume(company, resumeid))
                {
                    btn_look_contact.Visible = true;
                    return;
                }

                //查看简历是否需要扣费
                if (PageLookMoney != "1")
                {
                    btn_look_contact.Visible = true;
                    return;
                }

                //如果已登录企业用户
                if (!string.IsNullOrEmpty(company))
                {
                    //已登录，显示         下载查看简历按钮
                    btn_look_contact_by_download.Visible = true;

                    // Direct casts need these columns to come back as int; any other type, or
                    // DBNull, throws InvalidCastException.
                    int ResumeLookTimes = (int)dr["lxfs_time"];
                    int DownloadedResumeDaysInPackage = (int)dr["baoTime"];
                    int PageLookMoneyText = Convert.ToInt32(Application["PageLookMoneyText"]);
                    // Tells the company its package name, the day window for free downloads, the
                    // free lookups left, and the points charged per extra lookup.
                    l_look_contact_message.Text = "您是<b>" + resumeDate + "</b>用户，您可以免费下载<b>" + DownloadedResumeDaysInPackage + "</b>天内发布的简历，除此之外您还可以免费下载<b>" + ResumeLookTimes + "</b>份简历，超过配额每下载（查看）一份简历联系方式将扣除您<b>" + PageLookMoneyText + "</b>点。";
                }
                else
                {    //未登录，显示登录   下载查看简历按钮
                    btn_look_contact_by_download.Visible = true;
                }

            }

        }

        /// <summary>
        /// 绑定简历详细信息
        /// </summary>
        private void BindResume()
        {
            // resumeid starts from the id value when one is given; it is replaced below if a
            // WillJob row is found.
            if( !string.IsNullOrEmpty( q("id") ) )
                resumeid = Convert.ToInt32( q("id") );
            // The pname value is URL-decoded and then passed through StrEncode.FormatStr before
            // use.
            person_pname = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr( Server.UrlDecode( q( "pname" ) ) );
            //判断是否存在求职意向，没有则显示未填写。
            string sql = "select r.[id] as ResumeID,r.[pname],p.[realname] as realname from [WillJob] r join Person_Basemeans p on p.pname=r.pname";
            // With a pname, the WillJob row is found by name. Otherwise it is found by id, which
            // is converted to int first so only a number reaches the SQL; a non-numeric id throws.
            if (!string.IsNullOrEmpty(person_pname))
            { sql += " where r.pname='" + EscapeSql(person_pname) + "'"; }
            else
            { sql += "  where r.id='" + Convert.ToInt32(q("id")).ToString() + "'";}
            DataTable dt_PersonName = DbHelper.ExecuteTable(sql);
            // Values from the found row replace the inputs, so later steps use the stored id and
            // name even when only one of them was given.
            if (dt_PersonName.Rows.Count > 0)
            {
                resumeid = Convert.ToInt32(dt_PersonName.Rows[0]["ResumeID"].ToString());
                person_pname = dt_PersonName.Rows[0]["pname"].ToString();
                person_realname = dt_PersonName.Rows[0]["realname"].ToString();
            }
            else
            {
                // With no row, Js.JsWindows4Mobile gets a message and the path /m. return leaves
                // only BindResume, so the caller keeps running with the fields as they were.
                Js.JsWindows4Mobile( this, "该会员还未填写求职意向","/m" );
                return;
            }
            //根据资料类型绑定简历基本信息
            System.Data.DataTable DT_BaseInfo = BrivaNor.BLL.Person.Profile.GetFullProfile(person_pname);
            // GetFullProfile must return at least one row, as Rows[0] is read directly. Studyhis
            // and Workhis hold text that FillDataByString parses into history items.
            Contact_ShoworDisable = DT_BaseInfo.Rows[0]["ShoworDisable"].ToString();
            EducationHistoryModel educationHistoryModel = new EducationHistoryModel();
            educationHistoryModel.FillDataByString( DT_BaseInfo.Rows[0]["Studyhis"].ToString() );
            this.EducationHistory = educationHistoryModel.Items;
            
            WorkHistoryModel workHistoryModel = new WorkHistoryModel();
            workHistoryModel.FillDataByString( DT_BaseInfo.Rows[0]["Workhis"].ToString() );
            this.WorkHistory = workHistoryModel.Items;

            //绑定个人简历基本信息
            RB1.DataSource = DT_BaseInfo;
            RB1.DataBind();

            //查询简历(应聘状态)
            int? CondResumeID=new Nullable<int>( resumeid );
            // CondResumeID becomes null when no id came in, so GetFullResumes receives only
            // person_pname to select by.
            if( string.IsNullOrEmpty( q( "id" ) ) )
                CondResumeID = null;
            DataTable DT_w = BrivaNor.BLL.Person.Resumes.GetFullResumes( CondResumeID, person_pname );
            if( DT_w == null || DT_w.Rows.Count == 0 )
            {
                Js.JsWindows4Mobile( this, "该会员还未填写求职意向，不可查看。","/m" );
                return;
            }
            // LatestUpdate becomes resume_add_time, which the download handler compares against
            // the package's day window.
            resume_add_time = Convert.ToDateTime(DT_w.Rows[0]["LatestUpdate"]);
            JobName = DT_w.Rows[0]["JobTreeName"].ToString();
            //绑定简历小类（工种方向）
            qzyx.DataSource = DT_w;
            qzyx.DataBind();

        }
        #endregion

        #region 绑定基本资料

        /// <summary>
        /// 绑定基本资料
        /// </summary>
        private void BindContact()
        {
            //筛选个人基本资料
            DataTable DT_PerInfo = BrivaNor.BLL.Person.Profile.GetPersonDetails( person_pname );
            // Binds the person's details and swaps the no-contact panel for the contact panel.
            // Both click handlers call this last, after BindResume has set person_pname.
            lxfsRP.DataSource = DT_PerInfo;
            lxfsRP.DataBind();
            p_contact.Visible = true;
            p_contact_cannotread.Visible = false;
        }
        #endregion

        protected void btn_look_contact_by_download_Click( object sender, EventArgs e )
        {
            // Fields are not carried over from the first request, so BindResume runs again to set
            // person_pname, resumeid and resume_add_time before any check.
            BindResume();
            //如果登录用户是个人，确定是本人
            bool not_down = false;
            string p_username = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            // A logged-in person other than the owner gets the privacy message. The owner returns
            // with nothing shown, because IntData already gave the owner the direct button.
            if (!string.IsNullOrEmpty(p_username) && p_username!= person_pname)
            {
                l_look_contact_message.Text = "您是个人用户，出于隐私保护，不能查看其他个人的联系方式。";
                return;
            }
            else if (!string.IsNullOrEmpty(p_username) && p_username == person_pname)
            {
                return;
            }
            else
            {

                #region 显示公司联系方式
                string company = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();

                //如果已下载，不再处理
                if (BrivaNor.BLL.Company.Download.HaveDownloadedResume(company, resumeid))
                {
                    not_down = true;
                }
                else if (Application["PageLookMoney"].ToString() != "1")
                {
                    not_down = true;
                }
                else
                {
                    DataRow dr = MyDataSet("select [t1].[isPast],[baoTimeType],[baoTime],lxfs_time,t2.[qyname] from [Company_Login] t1 inner join [Company_Basemeans] t2 on (t1.qyname = t2.pname) where t1.qyname='" + EscapeSql(company) + "'", "lookperson").Tables[0].Rows[0];

                    string resumeDate = dr["baoTimeType"].ToString();
                    DataTable dt_TeamTemp = DbHelper.ExecuteTable("select * from [Team] where team_name='" + EscapeSql(resumeDate) + "'");
                    string resumeMoneyWay = "";
                    // A missing package only sets a message; the checks go on.
                    if (dt_TeamTemp.Rows.Count == 0)
                    {
                        l_look_contact_message.Text = "您还没有配置有效服务包，请联系网站管理员升级您的企业账号！";
                    }
                    else
                    {
                        resumeMoneyWay = dt_TeamTemp.Rows[0]["dayorAn"].ToString();
                    }

                    // An unverified company gets a message, and not_down stays false, so no
                    // contacts are shown.
                    if (Convert.ToInt32(dr["isPast"]) != 1)
                    {
                        l_look_contact_message.Text = "您的企业还没有通过企业验证，您暂时不能查看求职者联系方式，请联系网站管理员进行企业验证！";
                    }
                    else
                    {
                        bool flag = true;

                        int DownloadedResumeDaysInPackage = (int)dr["baoTime"];
                        //该条简历在规定的时间内，直接免费
                        if ((DateTime.Now.Subtract(resume_add_time).Days) < (DownloadedResumeDaysInPackage))
                        {
                            flag = false;
                        }
                        //该条简历时间超出，并且有额外次数，减次数
                        else if ((int)dr["lxfs_time"] > 0)
                        {
                            flag = false;
                            DbHelper.ExecuteNonQuery("update Company_Login set lxfs_time=lxfs_time-1 where qyname='" + EscapeSql(company) + "'");
                            //记录下载记录
                            BrivaNor.BLL.Company.Download.Add(company, resumeid);
                            not_down = true;
                        }
                        //该条简历时间超出，额外次数也没，计费（还要加上检查已经下载过记录）
                        if (flag)
                        {
                            var PageLookMoneyText = Convert.ToInt32(Application["PageLookMoneyText"]);
                            string errMsg;
                            // With too few points, an alert states the price and the handler
                            // returns without recording anything.
                            if (BrivaNor.BLL.Company.Money.GetRemainAmount(company) < PageLookMoneyText)
                            {
                                errMsg = "下载本简历需要支付[" + PageLookMoneyText.ToString() + "]点，您的余额不足，请充值！";
                                Js.JsWindows4Mobile(this, errMsg);
                                return;
                            }
                            errMsg = "";
                            // The lower-cased URL is cut just after ".html" (5 characters),
                            // dropping any query string, so "/m/r/7.html?a=1" becomes
                            // "/m/r/7.html". A URL without ".html" stays whole.
                            string urlTt = Request.Url.ToString().ToLower().Trim();
                            if (urlTt.IndexOf(".html") != -1)
                            {
                                urlTt = urlTt.Substring(0, urlTt.IndexOf(".html") + 5);
                            }
                            // AddCostRecord charges the points with a description linking the
                            // resume. The download is recorded only on success; on failure its
                            // errMsg is shown.
                            if (Money.AddCostRecord(company, PageLookMoneyText, "查看简历<a href=\"" + urlTt + "\">" + urlTt + "</a>", ref errMsg))
                            {
                                //记录下载记录
                                BrivaNor.BLL.Company.Download.Add(company, resumeid);
                                not_down = true;

                            }
                            else
                            {
                                JsWindows(errMsg);
                            }
                        }
                        else
                        {
                            not_down = true;
                        }


                    }
                }
                #endregion
            }
            // The real photo flag and the contact details are set only when one of the rules above
            // allowed it.
            if (not_down)
            {
                show_real_photo = true;
                BindContact();
            }
        }

        protected void btn_look_contact_Click( object sender, EventArgs e )
        {
            // No charge check is made here. IntData makes this button visible for the resume's
            // owner, for an already-downloaded resume, and when charging is off.
            show_real_photo = true;
            BindResume();
            BindContact();
        }
    }
}
