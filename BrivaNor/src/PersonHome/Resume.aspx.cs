/*
 * Displays a job seeker's resume and serves several action requests against the same page.
 * Page_Load first handles the hunter actions, keyed on the hunter_person cookie. AddGroup files a
 * resume under a group, gz records a follow, and firstOpenPage and hunterlook return contact
 * details as JSON; hunterlook first deducts coins when the resume has no earlier download record.
 * After those branches, a first load still runs IntData. IntData binds the resume, logs views and
 * decides, for a person or company visitor, whether the contact panel or a download button and
 * message is shown. The button handlers call BindResume first, because it fills resumeid and
 * person_pname for the later steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Data;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Model.Hunter;
using BrivaNor.Model.Dictionary;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Hunter;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.Model.Message.Enums;
using BrivaNor.BLL.Dictionary;
using BrivaNor.DAL.Basic;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Company.Account.Enums;


namespace BrivaNor.PersonHome
{
    public class Resume : Class1
    {
        public string person_realname = "";
        public string pnsName = "";
        public string pageID = "";
        public string JobName = "";
        public string Contact_ShoworDisable = "";
        public int resumeid = 0;
        /// <summary>
        /// Filled from the resume's status column in BindResume; int.TryParse leaves 0 when that
        /// value is not an integer.
        /// </summary>
        public int goldWill =0;
        public string person_pname = "";
        /// <summary>
        /// Set true when a prior download is found, in the download handler when a company passes
        /// its checks, and in the look handler.
        /// </summary>
        public bool show_real_photo = false; //控制默认情况看不到联系方式和头像（那会是别的东西的头像比如公司或者qq）
        public DateTime resume_add_time;//这个简历加入时间
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Panel p_contact_cannotread;
        protected Label l_look_contact_message;
        protected ImageButton btn_look_contact;
        protected ImageButton btn_look_contact_by_download;
        protected Panel p_contact;
        protected Repeater lxfsRP;
        protected Repeater RB1;
        protected Repeater qzyx;
        protected Repeater grouplayerList;
        protected BrivaNor.UC.Common.FooterMini FooterMini1;
        protected Panel p_company;
        protected DropDownList ddl_post;
        protected Button btn_invite;
        protected Button btn_favorite;
        /// <summary>
        /// Stays null until BindResume assigns it, and survives postbacks through view state.
        /// </summary>
        public List<WorkHistoryListItem> WorkHistory
        {
            get { return ((List<WorkHistoryListItem>)ViewState["WorkHistory"]); }
            set { ViewState["WorkHistory"] = value; }
        }
        public List<EducationHistoryListItem> EducationHistory
        {
            get { return ((List<EducationHistoryListItem>)ViewState["EducationHistory"]); }
            set { ViewState["EducationHistory"] = value; }
        }
        /// <summary>
        /// phone, qq and email are filled by hunterLookWillJob just before it sends them as JSON.
        /// </summary>
        public string phone = "";
        public string qq = "";
        public string email = "";
        Class1 c1 = new Class1();

        /// <summary>
        /// Shared by the AddGroup and firstOpenPage branches; hunterlook and hunterLookWillJob
        /// create their own instances.
        /// </summary>
        QyDownWillJob qydownwilljob = new QyDownWillJob();

        /// <summary>
        /// Doubles single quotes for use inside quoted SQL literals; null becomes the empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            pageID = Request.QueryString["id"];
            // AddGroup adds a download record under the chosen group when this hunter has none for
            // the resume, and otherwise moves the existing record to that group. A non-numeric
            // groupID, WillJobID or cookie id makes Int32.Parse throw.
            if (Request.QueryString["action"] == "AddGroup")//添加分组
            {
                if (Request.Cookies["hunter_person"] == null)
                {
                    c1.JsonWrite(-1, "未登录猎头");
                    return;
                }
                string comid = Request.Cookies["hunter_person"]["id"];
                string groupID = Request["groupID"];
                string WillJobID = Request["WillJobID"];
                if (!qydownwilljob.ExistsWillJob(Int32.Parse(WillJobID), Int32.Parse(comid)))
                {

                    // The record added here is the same kind that hunterlook checks through
                    // ExistsWillJob, so a later hunterlook for this resume goes straight to the
                    // contact details.
                    qydownwilljob.WillJobClassID = Int32.Parse(groupID);
                    qydownwilljob.WillJobID = Int32.Parse(WillJobID);
                    qydownwilljob.CompanyPName = comid;
                    qydownwilljob.DownloadDate = System.DateTime.Now;
                    qydownwilljob.msg = "你下载了一份简历，并加入了分组";
                    qydownwilljob.Add();
                    c1.JsonWrite(0, "操作完成");
                }
                else
                {

                    // Update receives the cookie id and groupID as strings, while ExistsWillJob
                    // above parses the cookie id to int.
                    qydownwilljob.Update(Int32.Parse(WillJobID), comid, groupID);
                    c1.JsonWrite(-1, "这份简历您已经下载过了，更新了分组");

                }
            }
            // gz records that the logged-in hunter follows the person whose id is in pageID,
            // unless There reports an existing follow. Both outcomes reply with code -1, and the
            // message carries the result.
            if (c1.q("action") == "gz")
            {
                int bgzID = Int32.Parse(c1.q("pageID"));
                int comid = -1;
                guanzhu gz = new guanzhu();
                if (Request.Cookies["hunter_person"] != null)
                {
                    c1.Hunter_Person_Login();
                    comid = Int32.Parse(Request.Cookies["hunter_person"]["id"]);
                    if (gz.There(comid, bgzID))
                    {
                        c1.JsonWrite(-1, "已经关注过了");
                    }
                    else
                    {


                        // Each follow stores the follower type Hunter_Person, the followed type
                        // Person and group 0.
                        gz.guanzhu_ID = comid;
                        gz.gzsf = "Hunter_Person";
                        gz.beiguanzhu_ID = bgzID;
                        gz.bgzsf = "Person";
                        gz.gurouID = 0;
                        gz.Add();

                        c1.JsonWrite(-1, "关注成功");
                    }

                }
                else
                {
                    c1.JsonWrite(-1, "请登录猎头或企业后在操作");
                }
            }
            // firstOpenPage returns contact details only when this hunter already has a download
            // record for the resume, so reopening a downloaded resume charges nothing. Every other
            // case replies -1 with an empty message.
            if (c1.q("action") == "firstOpenPage")
            {
                if (Request.Cookies["hunter_person"] != null)
                {
                    string id = c1.q("id");
                    string comId = Request.Cookies["hunter_person"]["id"];
                    if (qydownwilljob.ExistsWillJob(int.Parse(id), int.Parse(comId)))
                    {
                        hunterLookWillJob(Int32.Parse(id));
                    }
                    else
                    {
                        c1.JsonWrite(-1,"");
                    }
                   
                }
                else
                {
                    c1.JsonWrite(-1, "");
                }
            }
            // hunterlook rejects a missing cookie or an empty cookie id first and ends the request
            // there, before any parsing.
            if (Request.QueryString["action"] == "hunterlook")
            {
                
                    if (Request.Cookies["hunter_person"] == null || String.IsNullOrEmpty(Request.Cookies["hunter_person"]["id"]))
                    {
                       
                        c1.JsonWrite(-1, "未登录猎头");
                        return;

                    }
                        string comid = Request.Cookies["hunter_person"]["id"];

                        // gold is the price sent with the request. When it is absent, a resume not
                        // yet downloaded gets no deduction, no record and no reply from this
                        // branch.
                        string gold = Request["gold"];


                        int id = Int32.Parse(Request["id"]);
                        // This local shadows the field of the same name, so the branch works on a
                        // fresh instance.
                        QyDownWillJob qydownwilljob = new QyDownWillJob();
                        // A resume this hunter has already downloaded skips the charge entirely
                        // and goes to the else branch.
                        if (!qydownwilljob.ExistsWillJob(id, Int32.Parse(comid)))
                        {
                           
                            if (!string.IsNullOrEmpty(gold))
                            {
                                int intgood = Int32.Parse(gold);

                                Qygoldmanage qygoldmanage = new Qygoldmanage();

                                // The account is looked up by the cookie id used as its name.
                                qygoldmanage.GetModel_QyName(comid);
                                // A positive gold takes the silver path. Only a positive
                                // HunterGold balance is required before deducting, so a balance of
                                // 10 with gold 4 leaves 6.
                                if (intgood > 0)
                                {
                                    if (qygoldmanage != null)
                                    {
                                        int ishavegold = qygoldmanage.HunterGold;
                                        if (ishavegold > 0)
                                        {
                                            qygoldmanage.HunterGold = ishavegold - intgood;
                                            qygoldmanage.message = "查看简历号： " + id + " 扣除银币" + intgood + " 点";
                                            qygoldmanage.addgoldtime = DateTime.Now;
                                            // The balance change is saved before the download
                                            // record, and the contact details are sent last.
                                            qygoldmanage.Add();
                                            qydownwilljob.WillJobID = id;
                                            qydownwilljob.CompanyPName = comid;
                                            qydownwilljob.DownloadDate = DateTime.Now;
                                            qydownwilljob.WillJobClassID = 0;
                                            qydownwilljob.Add();
                                            hunterLookWillJob(id);
                                        }
                                        else
                                        {
                                            c1.JsonWrite(-1, "银币不够，请找您的所在猎头公司获取");
                                        }

                                    }
                                    else//如果没有年费
                                    {
                                        qygoldmanage.qyname = comid;
                                        qygoldmanage.message = "新猎头注册";
                                        qygoldmanage.hunterType = 0;
                                        qygoldmanage.Add();

                                        c1.JsonWrite(-1, "银币不够，请找您的所在猎头公司获取");

                                    }

                                }
                                else
                                {
                                    // A gold of zero or less takes the gold-coin path, priced from
                                    // application settings. Both Application values must be
                                    // present and numeric, or int.Parse throws.
                                    int freeResumeCount = int.Parse(Application["PageLookMoney"].ToString());//免费下载数量
                                    int resumePrice = int.Parse(Application["PageLookMoneyText"].ToString());//下载简历单价
                                    // When PageLookMoney is 0 or less, the contacts are sent with
                                    // no charge and no download record.
                                    if (freeResumeCount > 0)
                                    {
                                        // Any positive RemainAmount passes. A balance of 50 with a
                                        // price of 20 leaves 30, recorded with a message naming
                                        // the resume id and the price.
                                        if (qygoldmanage.RemainAmount > 0)
                                        {

                                            qygoldmanage.RemainAmount = qygoldmanage.RemainAmount - resumePrice;
                                            qygoldmanage.addgoldtime = DateTime.Now;
                                            qygoldmanage.message = "查看简历号： " + id + " 扣除金币" + resumePrice + " 点";
                                            qygoldmanage.Add();
                                            qydownwilljob.WillJobID = id;
                                            qydownwilljob.CompanyPName = comid;
                                            qydownwilljob.DownloadDate = DateTime.Now;
                                            qydownwilljob.WillJobClassID = 0;
                                            // With this record in place, later hunterlook or
                                            // firstOpenPage requests for this resume cost nothing.
                                            qydownwilljob.Add();


                                            hunterLookWillJob(id);


                                        }
                                        else//如果没有年费
                                        {
                                            c1.JsonWrite(-1, "金币不够了哦");
                                        }



                                    }
                                    else
                                    {

                                        hunterLookWillJob(id);

                                    }
                                }
                            }

                        }
                        else
                        {
                            hunterLookWillJob(id);

                        }
                
            }
            // This runs even after an action branch has written its reply.
            if (!Page.IsPostBack)
            {
                IntData();
            }
        }
        /// <summary>
        /// Reads the owner's Person_Basemeans row for the given willjob id and sends mobile, email,
        /// QQ and a small face-image path as JSON with code 0. The left join still yields a row
        /// with empty fields when no person matches. An unknown id yields no row, and Rows[0]
        /// throws.
        /// </summary>
        private void hunterLookWillJob(int id)
        {
            QyDownWillJob qydownwilljob = new QyDownWillJob();
            string comid = Request.Cookies["hunter_person"]["id"];
            Class1 c1 = new Class1();
            DataTable dtLxfs = MyDataSet("select p.* from willjob w left join Person_Basemeans p on (p.Pname=w.Pname) where w.id=" + id, "person_base").Tables[0];
            phone = dtLxfs.Rows[0]["Mobile"].ToString();
            qq = dtLxfs.Rows[0]["Oicq"].ToString();
            email = dtLxfs.Rows[0]["Email"].ToString();

            LitJson.JsonData jd = new LitJson.JsonData();
            jd["phone"] = phone;
            jd["email"] = email;
            jd["qq"] = qq;
            // The picture column is appended to a relative path under
            // Person/UpImage/faceimage/small.
            jd["pic"] =  "../Person/UpImage/faceimage/small/" + dtLxfs.Rows[0]["picture"].ToString();
            c1.JsonWrite(0,jd);

        }
        private void IntData()
        {
            // BindResume must run first, because every later step here uses the resumeid and
            // person_pname it sets.
            BindResume();
            //获取分组
            if (Request.Cookies["hunter_person"] != null)
            {
                int whoID;
                int.TryParse(Request.Cookies["hunter_person"]["id"], out whoID);
                grouplayerList.DataSource = MyDataSet("select * from WillJobClass where whoID=" + whoID + "", "group").Tables[0];
                grouplayerList.DataBind();
            }
            // IntData is only called on a first load, so this check passes and each page view adds
            // one to lookcount.
            if (!Page.IsPostBack)
            {
                string modifylookcount = "update [Person_Basemeans] set lookcount=lookcount+1 where pname='" + EscapeSql(person_pname) + "'";
                DbHelper.ExecuteNonQuery(modifylookcount);
            }

            //浏览记录
            if (Request.Cookies["hunter_person"] != null)
            {
                if (Request.Cookies["hunterlook_" + resumeid] == null)
                {

                    HunterResumeHistory hrh = new HunterResumeHistory();

                    int rid = 0;
                    // A missing or non-numeric id falls through to a lookup by the pname value. If
                    // that lookup finds nothing, rid stays 0 and the history row is written with
                    // willJobID 0.
                    try
                    {
                        rid = int.Parse(Request.QueryString["id"]);
                    }
                    catch
                    {
                        string gname = Server.UrlDecode(q("pname"));
                        string getresumeidSql = "select r.[id] as ResumeID from [WillJob] r join Person_Basemeans p on p.pname=r.pname";
                        if (!String.IsNullOrEmpty(person_pname))
                        {
                            getresumeidSql += " where r.pname='" + EscapeSql(gname) + "'";
                        }
                        DataTable dtresumeid = DbHelper.ExecuteTable(getresumeidSql);
                        if (dtresumeid.Rows.Count > 0)
                        {
                            rid = int.Parse(dtresumeid.Rows[0]["ResumeID"].ToString());
                        }
                    }
                    hrh.willJobID = rid;
                    hrh.hunterID = int.Parse(Request.Cookies["hunter_person"]["id"]);
                    hrh.looktime = DateTime.Now;
                    hrh.Add();

                    HttpCookie cookie = new HttpCookie("hunterlook_" + resumeid);
                    cookie.Expires = DateTime.Now.AddDays(1);
                    Response.Cookies.Add(cookie);
                }
            }

            //查看个人联系方式开始
            string myPname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            // A person visitor sees the locked contact panel. Only the resume owner gets the look
            // button; everyone else gets the privacy message.
            if (!String.IsNullOrEmpty(myPname))
            {
                p_contact_cannotread.Visible = true;
                if (myPname == person_pname)
                {
                    btn_look_contact.Visible = true;
                    //show_real_photo --->本人可看 所以也就不需要设置 
                }
                else
                {
                    l_look_contact_message.Text = "您是个人用户，出于隐私保护，不能查看其他个人的联系方式。";
                }
            }
            //查看企业联系方式开始:满足4个条件(1)是否是企业,(2)是否填写企业信息即是否成为正规的企业用户,(3)是否通过审核,(4)金币(点)是否足够
            string myqyname = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            if (!String.IsNullOrEmpty(myqyname))
            { //(1)是否是企业开始
                // Any company user gets the company panel and its post list, before any of the
                // checks below; the post query is parameterised with the company name.
                p_company.Visible = true;
                ddl_post.DataSource = DbHelper.ExecuteTable(CommandType.Text, "select id, zpzw from invite_info where qyname=@qyname order by id desc", new System.Data.SqlClient.SqlParameter("@qyname", myqyname));
                ddl_post.DataBind();
                if (!BrivaNor.BLL.Company.Account.IsFinishDetails(myqyname))
                {
                    l_look_contact_message.Text = "您的资料未填写完整，所以暂时无法查阅人才的联系方式！";
                }
                //获取当前企业的审核状态,以及此企业(服务包)可以自动下载简历的数量
                DataRow companydr = MyDataSet("select [t1].[isPast],[baoTimeType],[baoTime],lxfs_time,t2.[qyname] from [Company_Login] t1 inner join [Company_Basemeans] t2 on (t1.qyname = t2.pname) where t1.qyname='" + EscapeSql(myqyname) + "'", "lookperson").Tables[0].Rows[0];
                string typename = companydr["baoTimeType"].ToString();
                DataTable teamDt = DbHelper.ExecuteTable("select * from [Team] where team_name='" + EscapeSql(typename) + "'");
                string dayorAn = "";
                // Later assignments to the same label replace this message, and a verified company
                // hides the label altogether.
                if (teamDt.Rows.Count==0)
                {
                    l_look_contact_message.Text = "您还没有配置有效服务包，请联系网站管理员升级您的企业账号！"; 
                }
                else
                {
                    dayorAn = teamDt.Rows[0]["dayorAn"].ToString();
                }
                // isPast is cast to IsPastStatus, and any value other than 通过验证 leaves the contact
                // details hidden.
                IsPastStatus isPast = (IsPastStatus)Convert.ToInt32(companydr["isPast"]);
                if (isPast != IsPastStatus.通过验证)
                {
                    l_look_contact_message.Text = "您的企业还没有通过企业验证，您暂时不能查看求职者联系方式，请联系网站管理员进行企业验证！";
                }
                else
                {
                    l_look_contact_message.Visible = false;
                    // This is always a first load here. The qylookls cookie limits Soldaria.Add to
                    // once a day per browser for this company, whichever resume it views.
                    if (!Page.IsPostBack)
                    {
                        if (Request.Cookies["qylookls" + myqyname] == null)
                        {
                            HttpCookie cookie = new HttpCookie("qylookls" + myqyname);
                            cookie.Expires = DateTime.Now.AddDays(1);
                            Response.Cookies.Add(cookie);
                            //查看次数只会加一次
                            BrivaNor.BLL.Soldaria.Soldaria.Add(person_pname, myqyname);
                        }
                    }
                    //开关   搜索页面都共用这个开关
                    string islookpersonswitch =Application["PageLookMoney"].ToString();
                    // A prior download record shows the contact at once. BindResume runs a second
                    // time here, after show_real_photo is set.
                    bool board = Download.HaveDownloadedResume(myqyname, resumeid);
                    if (board)
                    {
                        show_real_photo = true;
                        BindResume();
                        BindContact();
                    }
                    else if (islookpersonswitch != "1")
                    {
                        btn_look_contact.Visible = true;
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(myqyname))
                        {
                            btn_look_contact_by_download.Visible = true;
                            // The casts need both columns to be non-null ints. For example,
                            // baoTime 30 and lxfs_time 5 give a message offering free downloads of
                            // resumes published within 30 days, plus 5 more.
                            int lxfs_time = (int)companydr["lxfs_time"];//会员免费看的简历份数
                            int baoTime = (int)companydr["baoTime"];//会员能免费看多久以内的简历内容
                            int price = Convert.ToInt32(Application["PageLookMoneyText"]);
                            l_look_contact_message.Text = "您是<b>" + typename + "</b>用户，您可以免费下载<b>" + baoTime + "</b>天内发布的简历，除此之外您还可以免费下载<b>" + lxfs_time + "</b>份简历，超过配额每下载（查看）一份简历联系方式将扣除您<b>" + price + "</b>点。";
                        }
                        else
                        {
                            //未登录
                            btn_look_contact_by_download.Visible = true;
                        }
                    }
                }
            }
            //查看企业联系方式结束
        }
        private void BindResume()
        {

            // resumeid takes the id value first, but the row found below replaces it.
            if (!String.IsNullOrEmpty(q("id")))
            {
                resumeid = Convert.ToInt32(q("id"));
            }
            // The pname value is URL-decoded and passed through StrEncode.FormatStr. When it is
            // present, the lookup filters by pname alone and ignores the id.
            person_pname = StrEncode.FormatStr(Server.UrlDecode(q("pname")));
            //1.求出person_pname //2.求出realname
            string getresumeidSql = "select r.[id] as ResumeID,r.[pname],p.[realname] as realname from [WillJob] r join Person_Basemeans p on p.pname=r.pname";
            if (!String.IsNullOrEmpty(person_pname))
            {
                getresumeidSql += " where r.pname='" + EscapeSql(person_pname) + "'";
            }
            else
            {
                // With no pname, the id must be numeric or Convert.ToInt32 throws.
                getresumeidSql += "  where r.id='" + @Convert.ToInt32(q("id")) + "'";
            }
            DataTable dtresumeid = DbHelper.ExecuteTable(getresumeidSql);
            if (dtresumeid.Rows.Count > 0)
            {

                // The first matching row wins, so for a pname with several resumes, resumeid
                // becomes the row the database returns first, even if a different id was given.
                resumeid = Convert.ToInt32(dtresumeid.Rows[0]["ResumeID"].ToString());
                person_pname = dtresumeid.Rows[0]["pname"].ToString();
                person_realname = dtresumeid.Rows[0]["realname"].ToString();

            }
            else
            {
                JsWindows("该会员还未填写求职意向", "/");
                return;
            }
            //获取个人基本资料
            DataTable dtprofile = Profile.GetFullProfile(person_pname);
            // Rows[0] assumes GetFullProfile returned a row; pnsName comes only from it.
            this.pnsName = dtprofile.Rows[0]["pnsName"].ToString();
            Contact_ShoworDisable = dtprofile.Rows[0]["ShoworDisable"].ToString();
            EducationHistoryModel edumodel = new EducationHistoryModel();
            edumodel.FillDataByString(dtprofile.Rows[0]["Studyhis"].ToString());
            this.EducationHistory = edumodel.Items;

            WorkHistoryModel workmodel = new WorkHistoryModel();
            workmodel.FillDataByString(dtprofile.Rows[0]["Workhis"].ToString());
            this.WorkHistory = workmodel.Items;
            RB1.DataSource = dtprofile;
            RB1.DataBind();
            // When an id was given, the resume lookup uses the resolved resumeid, which can differ
            // from the requested id.
            int? id = resumeid;
            if (String.IsNullOrEmpty(q("id")))
                id = null;
            DataTable dtresumes = BrivaNor.BLL.Person.Resumes.GetFullResumes(id, person_pname);
            if (dtresumes == null || dtresumes.Rows.Count == 0)
            {
                JsWindows("该会员还未填写求职意向，不可查看。", "/");
                return;
            }
            else
            {
                // This update time sets the free window in the download handler, and goldWill
                // takes the status column.
                this.resume_add_time = Convert.ToDateTime(dtresumes.Rows[0]["LatestUpdate"]);
                int.TryParse(dtresumes.Rows[0]["status"].ToString(), out goldWill);
                qzyx.DataSource = dtresumes;
                qzyx.DataBind();
            }

        }
        /// <summary>
        /// 绑定个人联系方式
        /// </summary>
        private void BindContact()
        {
            //获取个人联系方式
            DataTable dtlxfs = Profile.GetPersonDetails(person_pname);
            // The contact repeater gets the person's details, and the locked panel is swapped for
            // the contact panel.
            lxfsRP.DataSource = dtlxfs;
            lxfsRP.DataBind();
            p_contact.Visible = true;
            p_contact_cannotread.Visible = false;

        }

        /// <summary>
        /// Handles the download button. It may first reward a referrer, then rebinds the resume and
        /// decides by visitor type whether to show the contact, charging a company once its free
        /// quotas are used up.
        /// </summary>
        protected void btn_look_contact_by_download_Click(object sender, ImageClickEventArgs e)
        {

            //推荐人采集看过简历后的 状态改 变 与 奖励的添加
            if (!String.IsNullOrEmpty(Request.QueryString["hid"]))
            {
                // With hid present, the referral record named by ztID is confirmed with status 2,
                // and the account named by hid is credited. downWillSure makes this happen only
                // the first time, and a non-numeric ztID makes int.Parse throw.
                string qyname = c1.q("hid");
                string hr_zt_ID = c1.q("ztID");
                BrivaNor.Code.Hunter_ztTable hunter_model = new BrivaNor.Code.Hunter_ztTable(int.Parse(hr_zt_ID));
                if (!hunter_model.downWillSure)
                {
                    //状态改变
                    hunter_model.downWillSure = true;
                    hunter_model.status = 2;
                    hunter_model.Update();

                    ///发放提成到账户
                    Qygoldmanage mg = new Qygoldmanage();
                    mg.GetModel_QyName(qyname);
                    // With a prior balance of 100, the credit of 200 leaves 300.
                    mg.Amount = 200;//用户获得的数量
                    mg.RemainAmount = mg.RemainAmount + mg.Amount;//用户本次修改之后所拥有的数量
                    mg.message = "您推荐的简历被企业下载了，奖励" + mg.Amount + "点金币，再接再厉！";//摘要，可以写成"冻结金币中的+50"
                    mg.personid = 0;
                    mg.hunterType = 0;
                    mg.Add();
                }
            }
            BindResume();
            bool show_resume = false;
            //查看国Check个人联系方式开始
            string myPname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            // A person user who is not the owner gets the privacy message, and the owner sets
            // show_resume. Any other visitor, even with an empty company name, goes through the
            // company checks.
            if (!String.IsNullOrEmpty(myPname) && myPname != person_pname)
            {
                l_look_contact_message.Text = "您是个人用户，出于隐私保护，不能查看其他个人的联系方式。";
            }
            else if (!String.IsNullOrEmpty(myPname) && myPname == person_pname)
            {
                show_resume = true;
            }
            else//Check企业
            {
                //Check完个人用户不用check企业用户----开始

                string myqyname = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                // An earlier download, or the paid switch set to anything but "1", means no
                // charge.
                bool board = Download.HaveDownloadedResume(myqyname, resumeid);
                if (board)
                {
                    show_resume = true;
                }
                else if (Application["PageLookMoney"].ToString() != "1")
                {
                    show_resume = true;
                }
                else
                {
                    //获取当前企业的审核状态,以及此企业(服务包)可以自动下载简历的数量
                    string sqltx = "select [t1].[isPast],[baoTimeType],[baoTime],lxfs_time,t2.[qyname] from [Company_Login] t1 inner join [Company_Basemeans] t2 on (t1.qyname = t2.pname) where t1.qyname='" + EscapeSql(myqyname) + "'";
                    // Rows[0] assumes a matching company row exists.
                    DataRow companydr = MyDataSet(sqltx, "lookperson").Tables[0].Rows[0];
                    string typename = companydr["baoTimeType"].ToString();
                    DataTable teamDt = DbHelper.ExecuteTable("select * from [Team] where team_name='" + EscapeSql(typename) + "'");
                    string dayorAn = "";
                    if (teamDt.Rows.Count == 0)
                    {
                        l_look_contact_message.Text = "您还没有配置有效服务包，请联系网站管理员升级您的企业账号！";
                    }
                    else
                    {
                        dayorAn = teamDt.Rows[0]["dayorAn"].ToString();

                    }
                    IsPastStatus isPast = (IsPastStatus)Convert.ToInt32(companydr["isPast"]);
                    if (isPast != IsPastStatus.通过验证)
                    {
                        l_look_contact_message.Text = "您的企业还没有通过企业验证，您暂时不能查看求职者联系方式，请联系网站管理员进行企业验证！";
                    }
                    else
                    {
                        //能够显示简历
                        bool dock = true;//剔除简历X天以内的费用;

                        int baoTime = (int)companydr["baoTime"];

                        // Whole days since the last update are compared with baoTime, so a resume
                        // updated 10 days ago is free under a baoTime of 30.
                        if (DateTime.Now.Subtract(resume_add_time).Days < baoTime)//在下载服务有效期之内
                        {
                            dock = false;//不扣费哦
                            Download.Add(myqyname, resumeid);//保存为已下载过
                        }
                        else
                        {
                            int lxfs_time = (int)companydr["lxfs_time"];//查看简历剩余条数

                            // Outside that window, one free download is spent by decrementing
                            // lxfs_time in Company_Login; a value of 0 falls through to payment.
                            if (lxfs_time > 0)//Check企业的剩余查看简历的条数
                            {
                                dock = false;//不扣费哦
                                DbHelper.ExecuteNonQuery("update Company_Login set lxfs_time=lxfs_time-1 where qyname='" + EscapeSql(myqyname) + "'");
                                Download.Add(myqyname, resumeid);//保存为已下载过
                                show_resume = true;
                            }
                        }
                        //Check完剔除
                        if (dock)
                        {
                            //获取下载简历的价格
                            int price = Convert.ToInt32(Application["PageLookMoneyText"]);
                            //取企业余额
                            int RemainAmount = BrivaNor.BLL.Company.Money.GetRemainAmount(myqyname);
                            // For example, a price of 20 against a balance of 15 stops here, with
                            // a message and the checkout page as target.
                            if (RemainAmount < price)
                            {
                                string error = "下载本简历需要支付[" + price + "]点，您的余额不足，请充值！";
                                JsWindows(error, "/company/Money/CheckOut.aspx");
                                return;
                            }
                            string error1 = "";
                            //添加付费记录
                            string url = this.Request.Url.ToString().ToLower().Trim();
                            if (url.IndexOf(".html") != -1)
                            {
                                url = url.Substring(0, url.IndexOf(".html") + 5);
                            }
                            // Download.Add runs only when the cost record succeeds, so a failed
                            // charge leaves the resume undownloaded and the contact hidden.
                            if (BrivaNor.BLL.Company.Money.AddCostRecord(myqyname, price, "查看简历<a href=\"" + url + "\" target=_blank>" + url + "</a>", ref error1))
                            {
                                Download.Add(myqyname, resumeid);//保存为已下载过
                                show_resume = true;
                            }
                            else
                            {
                                JsWindows(error1);
                            }
                        }
                        else
                        {
                            show_resume = true;
                        }
                    }
                }
                //Check完企业用户用户----结束
                if (show_resume)
                {
                    show_real_photo = true;
                    BindContact();
                }
            }
        }
        /// <summary>
        /// 企业收藏简历
        /// </summary>
        protected void btn_favorite_Click(object sender, EventArgs e)
        {
            // BindResume runs first to set resumeid and person_pname. An existing Companyfavorite
            // record for this company and resume stops with a message; otherwise one is added.
            BindResume();
            string myqyname = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            var key = new BrivaNor.Model.PersonYPmanage.Models.SearchKey { CompanyPName = myqyname, WillJobID = resumeid, WhoSend = BrivaNor.Model.PersonYPmanage.Enums.WhoSendType.Companyfavorite };
            if (BLL.PersonYPmanage.PersonYPmanage.GetData(key, 1).Rows.Count > 0)
            {
                JsWindows("已经收藏过了");
                return;
            }
            BLL.PersonYPmanage.PersonYPmanage.Add_CompanyFavResume(resumeid, person_pname, myqyname);
            JsWindows("收藏成功");
        }
        /// <summary>
        /// 企业向求职者发面试邀请（所选职位）
        /// </summary>
        protected void btn_invite_Click(object sender, EventArgs e)
        {
            // The duplicate check includes the selected post, so a resume can be invited once per
            // post. An empty selection makes Convert.ToInt32 throw.
            BindResume();
            string myqyname = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            int postid = Convert.ToInt32(ddl_post.SelectedValue);
            var key = new BrivaNor.Model.PersonYPmanage.Models.SearchKey { CompanyPName = myqyname, WillJobID = resumeid, PostID = postid, WhoSend = BrivaNor.Model.PersonYPmanage.Enums.WhoSendType.Company };
            if (BLL.PersonYPmanage.PersonYPmanage.GetData(key, 1).Rows.Count > 0)
            {
                JsWindows("已经邀请过了");
                return;
            }
            BLL.PersonYPmanage.PersonYPmanage.Add(resumeid, person_pname, postid, myqyname, BrivaNor.Model.PersonYPmanage.Enums.WhoSendType.Company, BrivaNor.Model.PersonYPmanage.Enums.PersonYPmanageStatus.CompanyInvitation);
            JsWindows("面试邀请已经发出");
        }
        /// <summary>
        /// 看联系方式
        /// </summary>
        protected void btn_look_contact_Click(object sender, ImageClickEventArgs e)
        {
            // Shows the contact with no quota or charge step. IntData makes this button visible to
            // the resume owner, and to a verified company when the paid switch is off.
            show_real_photo = true;
            BindResume();
            BindContact();
        }
    }
}
