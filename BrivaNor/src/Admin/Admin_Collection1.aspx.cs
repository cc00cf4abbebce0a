/*
 * Admin page that lists the collection rules (page-scraping configurations) stored in the
 * collection table and runs them on demand. Page_Load checks permissions, binds one page of rules
 * to RP1, then dispatches on the Action query value: "go" scrapes articles, "goJob" scrapes
 * company and job pages, "bate" shows the raw HTML of a rule's first URL. Each scraping method
 * loads one collection row by id, then for every field sets BodyStart/BodyEnd on the single shared
 * collection object just before extracting, so the marker-then-extract order must be kept.
 * Progress, errors and the final summary of the job scrape go to cjcount.txt, which is also polled
 * for a stop request.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using BrivaNor.Code;

namespace BrivaNor.Admin
{
    public partial class Admin_Collection1 : ClassLibrary1.Class1
    {
        /// <summary>
        /// Number of companies newly created by Collection_Company in this request; used in the
        /// generated user names, the unlicensed limit and the summary text.
        /// </summary>
        public int _qycount = 0;
        /// <summary>
        /// Number of job postings inserted by Collection_Company in this request; reported in the
        /// progress file and the summary.
        /// </summary>
        public int _zwcount = 0;
        /// <summary>
        /// Label written by typeUrl while binding rows; it is not reset between rows.
        /// </summary>
        public string type = null;
        /// <summary>
        /// Shared extractor: every field extraction first sets its BodyStart/BodyEnd markers, so
        /// those properties always hold the markers of the most recent field.
        /// </summary>
        ClassLibrary1.Collection collection = new ClassLibrary1.Collection();
        System.Net.WebClient wc = new System.Net.WebClient();
        /// <summary>
        /// Number of articles inserted by Collection_News in this request; incremented before each
        /// insert, decremented if the insert throws, and used in each generated HTML path.
        /// </summary>
        private int TureCount = 0;
        /// <summary>
        /// Permission helper; a true result from Exists_Purview leads to NoPurview and an early
        /// return throughout this page.
        /// </summary>
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();

        /// <summary>
        /// Static, so one value is shared by every request in the application domain, not per page
        /// instance.
        /// </summary>
        private static int _canshu;

        /// <summary>
        /// When non-zero, the scraping methods use this value as the collection id and ignore the
        /// id query parameter.
        /// </summary>
        public static int CanShu          //当不等于0时，直采集单个数据
        {
            get { return Admin_Collection1._canshu; }
            set { Admin_Collection1._canshu = value; }
        }
        private static int _type;
        public static int Type
        {
            get { return Admin_Collection1._type; }
            set { Admin_Collection1._type = value; }
        }
        /// <summary>
        /// Per-article values reused across loop iterations in Collection_News.
        /// </summary>
        string AddHTMLUrl;
        string article_sql;
        string coll_title;
        string coll_Content;
        private string session;
        


        /// <summary>
        /// Permission order matters: the general code "05" is checked for every request, and a
        /// delete request must also pass code "08" before anything else runs.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();

            // Reads the admin name from the AdminUser cookie; AdminLogin runs first so this cookie
            // is expected to be present.
            session = Request.Cookies["AdminUser"]["name"];
            if (CA.Exists_Purview(session, "05"))
            {
                NoPurview();
                return;
            }
            else
            {
                 if (q("Action") == "Del")
                {
                    if (CA.Exists_Purview(session, "08"))
                    {
                        NoPurview();
                        return;
                    }
                }
            }

            int _pageSize = 30;
            int _pageCount, _iCount;
            // Convert.ToInt32 returns 0 for a missing Page value, so the first request asks the
            // paginator for page index 0.
            int _currentPageIndex = Convert.ToInt32(Request.QueryString["Page"]);

            // Fetches one page of 30 rules, newest id first, and returns the total row and page
            // counts through the out parameters for the pager markup.
            RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "Collection", "id", "id desc", _currentPageIndex, _pageSize, out _iCount, out _pageCount);
            RP1.DataBind();
            paging.InnerHtml = ClassLibrary1.Paginator.Pagination(_currentPageIndex, _pageCount, _iCount);
            // The list is bound before any action runs, so a scrape still renders the rule list
            // (unless the action redirects via JsWindows).
            if (q("Action") == "go")
            {
                Collection_News();
            }
            if (q("Action") == "goJob")
            {
                string msg="";
                // Called with the default type "c", so the summary goes to msg and cjcount.txt
                // rather than to a browser alert; msg is not used afterwards here.
                Collection_Company(ref msg);
            }
            // Preview mode: hides the list panel and shows the raw HTML of only the first of the
            // semicolon-separated URLs, decoded with the rule's Coding.
            if (q("Action") == "bate")
            {
                manage.Visible = false;
                bate.Visible = true;
                int id=int.Parse(q("id"));
                DataRow dr = MyDataSet("select PageUrl,NumStart,Coding from collection where id=" + id, "collection").Tables[0].Rows[0];
                collection.Coding = dr["Coding"].ToString();
                BateHTML.Text = collection.LookHTMLCode(dr["PageUrl"].ToString().Split(';')[0]);
            }

        }




        //企业职位采集
        public void Collection_Company(ref string msg,string type="c")
        {
            if (CA.Exists_Purview(session, "05"))
            {
                NoPurview();
                return;
            }
            string zwName = null;
            string zwContent = null;
            string zwList = null;
            string zwJob = null;
            string coll_money = null;
            string gzyear = null;
            string edu = null;
            string zy = null;
            string sex = null;
            string rs = null;

            string qyName = null;
            string qy_type = null;
            string qytrade = null;
            string qyGeren = null;

            string lxrname = null;
            string lxmobile = null;
            string lxemail = null;
            string lxdizhi = null;
            string logo = null;
            string jobList = "";

            string SQL;
            string[] zwArray = new string[0];
            string username;
            int coll_id = 0;

            // Collection id comes from the static CanShu when it is set, otherwise from the id
            // query value.
            if (CanShu == 0)
            {
                coll_id = int.Parse(q("id"));
            }
            else
            {
                coll_id = CanShu;
            }
            DataRow dr = MyDataSet("select * from collection where id=" + coll_id, "collection").Tables[0].Rows[0];
            collection.Coding = dr["Coding"].ToString();
            // PageUrl holds several company URLs separated by ';'; each is processed
            // independently.
            string[] siteUrl = dr["PageUrl"].ToString().Split(';');
            int _zwCount = siteUrl.Length;

            foreach (string url in siteUrl)
            {
                // When the s_copyright text contains 未, the loop stops once more than two
                // companies have been created, i.e. at most three, and returns before the summary
                // is produced.
                if (HHLimit.Command.s_copyright().Contains("未"))
                {
                    if (_qycount > 2)
                    {
                        return;
                    }
                }
                // Generated account name: the timestamp in yyyyMMddHHmmss form followed by
                // _qycount, so two companies created within the same second still get different
                // names through the counter suffix.
                username = DateTime.Now.ToString("yyyyMMddHHmmss") + _qycount;
                string _sHtml = collection.ReaderHTMLCode(url);

                collection.BodyStart = dr["TitleStart"].ToString();
                collection.BodyEnd = dr["TitleEnd"].ToString();
                // The company name is the title region with every comma-separated string from the
                // rule's Replace column removed (see replacetitle).
                qyName = replacetitle(dr["Replace"].ToString(), collection.Collection_Job_Start(_sHtml).ToString());
                collection.BodyStart = dr["bodyStart"].ToString();
                collection.BodyEnd = dr["bodyEnd"].ToString();
                qyGeren = collection.Collection_Job_Start(_sHtml).ToString();

                collection.BodyStart = dr["TradeS"].ToString();
                collection.BodyEnd = dr["TradeE"].ToString();
                qytrade = collection.Collection_Job_Start(_sHtml).ToString();


                collection.BodyStart = dr["lxrStart"].ToString();
                collection.BodyEnd = dr["lxrEnd"].ToString();
                lxrname = collection.Collection_Job_Start(_sHtml).Trim();

                collection.BodyStart = dr["mobileStart"].ToString();
                collection.BodyEnd = dr["mobileEnd"].ToString();
                lxmobile = collection.Collection_Job_Start(_sHtml).Trim();

                collection.BodyStart = dr["emailStart"].ToString();
                collection.BodyEnd = dr["emailEnd"].ToString();
                lxemail = collection.Collection_Job_Start(_sHtml).Trim();
                lxemail = lxemail.Replace("\"", "");
                lxemail = Regex.Replace(lxemail, ".*?<a.*?href=.*?>(.*?)</a>", "$1");

                collection.BodyStart = dr["dizhiStart"].ToString();
                collection.BodyEnd = dr["dizhiEnd"].ToString();
                lxdizhi = collection.Collection_Job_Start(_sHtml).Trim();

                collection.BodyStart = dr["logoS"].ToString();
                collection.BodyEnd = dr["logoE"].ToString();
                logo = collection.Collection_Job_Start(_sHtml).Trim();

                

                #region
                // Any exception while finding or creating the company skips the whole URL,
                // including its job list, via continue.
                try
                {
                    #region 获得企业信息
                    string qy = null;
                    // Looks up an existing company by extracted name; a null name is sent as an
                    // empty string.
                    using (SqlDataReader _qyDr = BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text, "select pname, qyname from Company_Basemeans where qyname=@qyname", new DbParameter[] { new SqlParameter("@qyname", qyName ?? "") }))
                    {
                        if (!_qyDr.Read())
                        {
                            // New company: a login with a random password hash and random answer
                            // is created first, under the generated user name.
                            BrivaNor.Code.Company_Login qyModel = new BrivaNor.Code.Company_Login()
                            {
                                qyname = username,
                                qypwd = md5(Guid.NewGuid().ToString("N")),
                                regtime = DateTime.Now,
                                question = "123",
                                answer = Guid.NewGuid().ToString("N"),
                                isPast = 1,
                                IPAdd = "127.0.0.1",
                                baoTimeType = "普通服务",
                                baoTime = 1,
                                baoCount = 3,
                                lxfs_time = 0,
                                HostName = "",
                                HostClass = -1,
                                serverTime = DateTime.Now,
                                GuestBook = 0,
                                SMSCount = 0
                            };
                            qyModel.Add();
                            Company_Basemeans cbModel = new Company_Basemeans()
                            {
                                pname = username,
                                qyname = qyName,
                                qyimg = logo,
                                CompanyTypeID = 7,
                                CompanySizeTypeID = 3,
                                TradeID = int.Parse(dr["article_name"].ToString().Split(',')[1]),
                                qytype = "私营企业",
                                qyhy = dr["from_name"].ToString(),
                                qyfromid = dr["from_class"].ToString(),
                                qymoney = "1000",
                                qycltime = DateTime.Now,
                                qyjj = qyGeren,
                                qylxbm = "人事部",
                                qylxr = lxrname,
                                qylxmobile = lxmobile,
                                qyemail = lxemail,
                                qydizhi = lxdizhi,
                                IsPast = 1,
                                Up_Time = DateTime.Now,
                                OverTime = DateTime.Now.AddDays(30),
                                ShowOrDisable = "s_lxdh,s_email",
                                bztx = "高薪,年终奖,公费旅游,公费培训,8小时工作,保险"
                            };
                            // Only when the extracted trade text is longer than two characters,
                            // its first two characters are LIKE-matched in TradeTree and the first
                            // match replaces the default trade id.
                            if (qytrade.Length > 2)
                            {
                                using (SqlDataReader tbDr = (SqlDataReader)ClassLibrary1.C1_DBHelp.ExecuteReader(CommandType.Text, "select id from TradeTree where name like '%' + @name + '%'", new DbParameter[] { new SqlParameter("@name", qytrade.Substring(0, 2)) }))
                                {
                                    if (tbDr.Read())
                                    {
                                        cbModel.TradeID = int.Parse(tbDr["id"].ToString());
                                    }
                                }
                            }
                            cbModel.Add();

                            // Each new company also receives a gold record of 500 with 500
                            // remaining.
                            Qygoldmanage qycount = new Qygoldmanage();
                            {
                                qycount.qyname = username;
                                qycount.Amount = 500;
                                qycount.RemainAmount = 500;
                                qycount.message = "新注册企业";
                                qycount.addgoldtime = System.DateTime.Now;
                                qycount.IsAddMoney = false;
                            }
                            qycount.Add();
                            _qycount++;
                        }
                        else
                        {
                            // Existing company: its pname is used as the owner of the jobs below,
                            // and its up_time is refreshed.
                            username = _qyDr["pname"].ToString();
                            qy = "update Company_Basemeans set up_time=getdate() where pname='" + username.Replace("'", "''") + "'";
                            MysqlExecute(qy);
                        }
                        _qyDr.Close();
                        _qyDr.Dispose();
                    }
                    #endregion
                }
                catch (Exception)
                {
                    continue;
                }
                #endregion

                //job list
                collection.BodyStart = dr["zwListStart"].ToString();
                collection.BodyEnd = dr["zwListEnd"].ToString();
                // The job-list region is extracted with Collection_Job_End rather than
                // Collection_Job_Start.
                zwList = collection.Collection_Job_End(_sHtml).Trim();


                //接着采集职位详细页面
                Regex regex_img = new Regex(@"(?is)<a[^>]*?href=(['""]?)(?<url>[^'""\s>]+)[^>]*>(?<text>(?:(?!</?a\b).)*)</a>");
                MatchCollection matches_img = regex_img.Matches(zwList);
                jobList = "";
                foreach (Match match in matches_img)
                {
                    jobList += match.Groups["url"].Value + ";";
                }



                // Links are joined with ';' and split back with empty entries removed, giving one
                // array entry per href.
                zwArray = jobList.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                // Starts at index 1, so the first extracted link is not fetched.
                for (int i = 1; i < zwArray.Length; i++)
                {
                    // Reads cjcount.txt before every job; if it contains "stop" the remaining jobs
                    // of this company are skipped, though the outer loop continues with the next
                    // company URL.
                    if (BrivaNor.BLL.CommonFunction.Files.TxtFile.ReadFile(Server.MapPath("cjcount.txt")).Contains("stop"))
                    {
                        break;
                    }
                    // Job URLs are built by prefixing the rule's zwListHost to the extracted href;
                    // an empty page is skipped.
                    _sHtml = collection.ReaderHTMLCode(dr["zwListHost"] + zwArray[i]);
                    if (_sHtml == "")
                    {
                        continue;
                    }
                    collection.BodyStart = dr["zwStart"].ToString();
                    collection.BodyEnd = dr["zwEnd"].ToString();
                    zwName = collection.Collection_Job_Start(_sHtml).Trim();
                    collection.BodyStart = dr["zwsmStart"].ToString();
                    collection.BodyEnd = dr["zwsmEnd"].ToString();
                    zwContent = collection.Collection_Job_Start(_sHtml);

                    collection.BodyStart = dr["moneyStart"].ToString();
                    collection.BodyEnd = dr["moneyEnd"].ToString();
                    coll_money = collection.Collection_Job_Start(_sHtml).Trim();

                    collection.BodyStart = dr["gzYearStart"].ToString();
                    collection.BodyEnd = dr["gzYearEnd"].ToString();
                    gzyear = collection.Collection_Job_Start(_sHtml).Trim();

                    collection.BodyStart = dr["xlStart"].ToString();
                    collection.BodyEnd = dr["xlEnd"].ToString();
                    edu = collection.Collection_Job_Start(_sHtml).Trim();

                    collection.BodyStart = dr["zyStart"].ToString();
                    collection.BodyEnd = dr["zyEnd"].ToString();
                    zy = collection.Collection_Job_Start(_sHtml).Trim();

                    collection.BodyStart = dr["sexStart"].ToString();
                    collection.BodyEnd = dr["sexEnd"].ToString();
                    sex = collection.Collection_Job_Start(_sHtml).Trim();

                    collection.BodyStart = dr["rsStart"].ToString();
                    collection.BodyEnd = dr["rsEnd"].ToString();
                    rs = collection.Collection_Job_Start(_sHtml).Trim();
                    double t;
                    // A head-count that does not parse as a number becomes "10".
                    if (!double.TryParse(rs, out t))
                    {
                        rs = "10";
                    }
                    
                    //开始对数据进行过滤
                    try
                    {
                        BrivaNor.Invite_Info ivModel = new BrivaNor.Invite_Info();
                        // Duplicate check: a job is inserted only when no invite_info row has the
                        // same company name and job title.
                        using (SqlDataReader zwreader = BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text, "select zpzw from invite_info where qyname=@qyname and zpzw=@zpzw", new DbParameter[] { new SqlParameter("@qyname", username), new SqlParameter("@zpzw", zwName) }))
                        {
                            if (!zwreader.Read())
                            {
                                // Job category defaults to the rule's article_class; a jobTree row
                                // whose name contains the title's first two characters replaces
                                // it.
                                ivModel.zpzwid = dr["article_class"].ToString();
                                if (!string.IsNullOrEmpty(zwName))
                                {
                                    using (SqlDataReader typeDr = (SqlDataReader)ClassLibrary1.C1_DBHelp.ExecuteReader(CommandType.Text, "select id from jobTree where name like '%' + @name + '%'", new DbParameter[] { new SqlParameter("@name", zwName.Substring(0, 2)) }))
                                    {
                                        if (typeDr.Read())
                                        {
                                            ivModel.zpzwid = typeDr["id"].ToString();
                                        }
                                    }
                                }

                                ivModel.zpzw = zwName;//职位名称
                                ivModel.gztype = 2; //工作类型
                                ivModel.zprs = int.Parse(rs);//招聘人数
                                ivModel.zpsex = sex;//性别
                                ivModel.zpminyear = 18;//最小年龄
                                ivModel.zpmaxyear = 45;//最大年龄
                                ivModel.zpzy = zy;//专业要求
                                ivModel.EducationTypeID = 6;//学历要求
                                // Education defaults to 6 and is replaced only by an exact name
                                // match in EducationType.
                                if (!string.IsNullOrEmpty(edu))
                                {
                                    using (SqlDataReader eduDr = (SqlDataReader)ClassLibrary1.C1_DBHelp.ExecuteReader(CommandType.Text, "select id from EducationType where name=@name", new DbParameter[] { new SqlParameter("@name", edu) }))
                                    {
                                        if (eduDr.Read())
                                        {
                                            ivModel.EducationTypeID = int.Parse(eduDr["id"].ToString());
                                        }
                                    }
                                }
                                ivModel.gzyear = 0;
                                ivModel.langid = "-1";//外语
                                ivModel.langlevel = "一般";//水平
                                ivModel.zpzz = 3;//招聘职数
                                // from_class "-1" means the location is taken from the job page:
                                // its first two characters are looked up in FromTree, and text
                                // shorter than two characters gets a random id; other values leave
                                // zpfromid unset here.
                                qy_type = dr["from_class"].ToString();
                                if (qy_type == "-1")
                                {
                                    collection.BodyStart = dr["fromS"].ToString();
                                    collection.BodyEnd = dr["fromE"].ToString();
                                    qy_type = collection.Collection_Job_Start(_sHtml.Trim());
                                    if (qy_type.Length >= 2)
                                    {
                                        qy_type = qy_type.Substring(0, 2);
                                        BrivaNor.Code.FromTree ft = new FromTree(qy_type);
                                        if (ft == null)
                                        {
                                            ivModel.zpfromid = FromTree.RandomID().ToString();
                                        }
                                        ivModel.zpfromid = ft.id.ToString();
                                    }
                                    else
                                    {
                                        ivModel.zpfromid = FromTree.RandomID().ToString();
                                    }
                                }
                                ivModel.zpother = zwContent;
                                ivModel.zpman = lxrname;
                                ivModel.zpmobile = lxmobile;
                                ivModel.zpemail = lxemail;
                                ivModel.qylxfs = lxdizhi;
                                ivModel.qyname = username;
                                ivModel.urgent = 0;//紧急
                                ivModel.hot = 0;//热门
                                ivModel.height = 0;
                                ivModel.bumen = "人事部";
                                ivModel.ExperienceID = 5;
                                // Re-extracts the experience region and keeps only its first
                                // character for an exact ExperienceType match, e.g. "3年以上" is
                                // looked up as "3"; no match keeps ExperienceID 5.
                                collection.BodyStart = dr["gzYearStart"].ToString();
                                collection.BodyEnd = dr["gzYearEnd"].ToString();
                                string gzYear = collection.Collection_Job_Start(_sHtml);
                                if (!string.IsNullOrEmpty(gzYear))
                                {
                                    gzYear = gzYear.Substring(0, 1);
                                }
                                using (SqlDataReader rs2Dr = (SqlDataReader)ClassLibrary1.C1_DBHelp.ExecuteReader(CommandType.Text, "select id from ExperienceType where name=@name", new DbParameter[] { new SqlParameter("@name", gzYear ?? "") }))
                                {
                                    if (rs2Dr.Read())
                                    {
                                        ivModel.ExperienceID = int.Parse(rs2Dr["id"].ToString());
                                    }
                                }
                                ivModel.SalaryTypeID = 6;
                                // Salary: the part before the first '-' is LIKE-matched, e.g.
                                // "3000-5000" searches for 3000; any failure leaves SalaryTypeID
                                // at 6.
                                try
                                {
                                    coll_money = coll_money.Split('-')[0];
                                    using (SqlDataReader zwmoney = (SqlDataReader)ClassLibrary1.C1_DBHelp.ExecuteReader(CommandType.Text, "select top 1 id from SalaryType where name like '%' + @name + '%'", new DbParameter[] { new SqlParameter("@name", coll_money) }))
                                    {
                                        if (zwmoney.Read())
                                        {
                                            ivModel.SalaryTypeID = int.Parse(zwmoney["id"].ToString());
                                        }
                                    }
                                }
                                catch
                                {
                                    ivModel.SalaryTypeID = 6;
                                }
                                ivModel.overtime = DateTime.Now.AddDays(30);
                                ivModel.ispast = 0;
                                ivModel.Add();   //向invite表中插入数据

                                _zwcount++;
                                // Progress text with the running job count is written after each
                                // insert so an outside reader of cjcount.txt can follow the run.
                                BrivaNor.BLL.CommonFunction.Files.TxtFile.WriteFile("采集中，已完成任务" + _zwcount + "条", false, "cjcount.txt");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        BrivaNor.BLL.CommonFunction.Files.TxtFile.WriteFile(ex.ToString(), true, "cjcount.txt");
                    }
                }

            }
            // Refers to the parameter type, not the field; Page_Load passes nothing, so its
            // default "c" applies.
            if (type != "c")
            {
                JsWindows("本次采集完成，共加入企业信息" + _qycount + "条，职位信息" + _zwcount + "个", "Admin_Collection.aspx");
            }
            else
            {
                msg = "本次采集完成，共加入企业信息" + _qycount + "条，职位信息" + _zwcount + "个";
                BrivaNor.BLL.CommonFunction.Files.TxtFile.WriteFile(msg, false, "cjcount.txt");
            }
        }



        //新闻资讯采集
        public void Collection_News()
        {
            if (CA.Exists_Purview(session, "05"))
            {
                NoPurview();
                return;
            }
            int coll_id;
            if (CanShu == 0)
            {
                coll_id = int.Parse(q("id"));
            }
            else
            {
                coll_id = CanShu;
            }
            DataRow dr = MyDataSet("select * from collection where id=" + coll_id, "collection").Tables[0].Rows[0];
            collection.Coding = dr["Coding"].ToString();
            int NumStart = int.Parse(dr["NumStart"].ToString());             //采集开始
            int NumCount = int.Parse(dr["NumCount"].ToString());             //采集数量
            int article_class = int.Parse(dr["article_class"].ToString());   //栏目


            // Numbered mode, e.g. NumStart 5 and NumCount 3 fetch pages 5, 6 and 7 of the PageUrl
            // pattern.
            if (NumStart != 0)
            {
                for (int i = NumStart; i < NumStart + NumCount; i++)
                {
                    //采集标题
                    collection.BodyStart = dr["TitleStart"].ToString();
                    collection.BodyEnd = dr["TitleEnd"].ToString();
                    // Title and body are fetched with separate Collection_Article_Start calls,
                    // each after its own markers are set.
                    coll_title = replacetitle(dr["Replace"].ToString(), collection.Collection_Article_Start(dr["PageUrl"].ToString(), i).Trim());
                    //判断title页面是否出错      
                    if (coll_title.Contains("无法打开页面"))
                    {
                        continue;
                    }
                    collection.BodyStart = dr["bodyStart"].ToString();
                    collection.BodyEnd = dr["bodyEnd"].ToString();
                    coll_Content = replacetitle(dr["Replace"].ToString(), collection.Collection_Article_Start(dr["PageUrl"].ToString(), i).Trim());
                    //判断content页面是否出错        
                    if (coll_Content.Contains("无法打开页面"))
                    {
                        continue;
                    }

                    TureCount++;          //当采集成功时，计数标示增加1


                    // Static page path from the current second plus TureCount, e.g.
                    // News_<timestamp>_2.html for the second article.
                    AddHTMLUrl = "/HTML/News_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + TureCount + ".html";

                    // Quotes in title and content are doubled so the text can sit inside the SQL
                    // string literals.
                    article_sql = "insert into [Article_Content] (Pid,Title,TitleColor,Content,UserName,AddTime,ArticleFrom,ArticleFromName,ArticleGet,LookCount,AddHTMLUrl,orders,marquee) values ('" + article_class + "','" + coll_title.Replace("'", "''") + "','','" + coll_Content.Replace("'", "''") + "','Administrator','" + DateTime.Now.ToString() + "','-1','所有地区','互联网','0','" + AddHTMLUrl + "',0 ,0)";

                    try
                    {
                        MysqlExecute(article_sql);
                    }
                    catch { TureCount--; }
                }



                //上传完所有采集数据后，begin设置为aplus
                if (TureCount > 0)
                {
                    int Numplus = NumStart + NumCount;
                    string sqlplus = "update collection set NumStart='" + Numplus + "' where id='" + coll_id + "'";

                    MysqlExecute(sqlplus);
                }

                JsWindows("采集完成，本次采集需完成" + NumCount + "条数据，共完成" + TureCount + "条数据。", "Admin_Collection.aspx");

            }
            else          //按目录采集；采列所有数据；
            {
                // List mode: each semicolon-separated URL is one article page and the total URL
                // count is reported as the target.
                string[] siteUrl = dr["PageUrl"].ToString().Split(';');         //所有URL地址
                int Num = siteUrl.Length;

                foreach (string url in siteUrl)
                {
                    //采集标题
                    collection.BodyStart = dr["TitleStart"].ToString();
                    collection.BodyEnd = dr["TitleEnd"].ToString();
                    coll_title = replacetitle(dr["Replace"].ToString(), collection.Collection_Article_Start(url).Trim());
                    //判断title页面是否出错      
                    if (coll_title.Contains("无法打开页面"))
                    {
                        continue;
                    }

                    collection.BodyStart = dr["bodyStart"].ToString();
                    collection.BodyEnd = dr["bodyEnd"].ToString();
                    coll_Content = replacetitle(dr["Replace"].ToString(), collection.Collection_Article_Start(url).Trim());

                    //判断content页面是否出错        
                    if (coll_Content.Contains("无法打开页面"))
                    {
                        continue;
                    }

                    TureCount++;          //当采集成功时，计数标示增加1

                    AddHTMLUrl = "/HTML/News_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + TureCount + ".html";

                    article_sql = "insert into [Article_Content] (Pid,Title,TitleColor,Content,UserName,AddTime,ArticleFrom,ArticleFromName,ArticleGet,LookCount,AddHTMLUrl,orders,marquee) values ('" + article_class + "','" + coll_title.Replace("'", "''") + "','','" + coll_Content.Replace("'", "''") + "','Administrator','" + DateTime.Now.ToString() + "','-1','所有地区','互联网','0','" + AddHTMLUrl + "',0 ,0)";

                    try
                    {
                        MysqlExecute(article_sql);
                    }
                    catch { TureCount--; }
                }

                JsWindows("采集完成，本次采集需完成" + Num + "条数据，共完成" + TureCount + "条数据。", "Admin_Collection.aspx");
            }
        }






















        /// <summary>
        /// Data-binding helper: Eval reads the current RP1 row, so it is only valid while binding.
        /// Returns the start-scraping link for article or company rules and null for any other
        /// type.
        /// </summary>
        public string actionUrl()
        {
            string action = null;
            string collectionType = this.Eval("type").ToString();
            if (collectionType == "article")
            {
                action = "<a href=\"Admin_Collection.aspx?Action=go&id=" + this.Eval("id") + "\">采集</a>";
            }
            else if (collectionType == "company")
            {
                action = "<a href=\"Admin_Collection.aspx?Action=goJob&id=" + this.Eval("id") + "\">采集</a>";
            }
            return action;
        }

        /// <summary>
        /// Same type dispatch as actionUrl but links to the edit page of the matching rule editor;
        /// other types get null.
        /// </summary>
        public string actionUrledit()
        {
            string action = null;
            string collectionType= this.Eval("type").ToString();
            if (collectionType=="article")
            {
                action = "<a href=\"Admin_Collection_Article.aspx?Action=edit&id=" + this.Eval("id") + "\">修改</a>";
            }
            else if (collectionType=="company")
            {
                action = "<a href=\"Admin_Collection_Job.aspx?Action=edit&id=" + this.Eval("id") + "\">修改</a>";
            }
            return action;
        }
        /// <summary>
        /// Link to ws.aspx for bulk scraping: article rows pass type=a, every other type passes
        /// type=c.
        /// </summary>
        public string collection_type()
        {
            string _unit = this.Eval("type").ToString();
            if (_unit == "article")
            {
                _unit = "<a href='../ws.aspx?id=" + this.Eval("id") + "&type=a'>超大量采集</a>";
            }
            else
            {
                _unit = "<a href='../ws.aspx?id=" + this.Eval("id") + "&type=c'>超大量采集</a>";
            }
            return _unit;
        }

        /// <summary>
        /// Sets the field type for known row types; an unknown type returns the label left by the
        /// previous row, or null for the first row.
        /// </summary>
        public string typeUrl()
        {
            string act=this.Eval("type").ToString();
            switch (act)
            {
                case "article":
                    type="文章 内容采集";
                    break;
                case "person":
                    type="个人 资料采集";
                    break;
                case "company":
                    type="企业 资料采集";
                    break;
            }
            return type;
        }

        /// <summary>
        /// Removes each comma-separated string in guolv from title, e.g. guolv "_news,-site" turns
        /// "Hello_news-site" into "Hello"; an empty guolv returns the title unchanged.
        /// </summary>
        protected string replacetitle(string guolv,string title)
        {
            if (guolv!="")
            {
                string[] guo=guolv.Split(',');
                foreach (string e in guo)
                {
                    title = title.Replace(e, "");
                }
            }
            return title;
        }
        //***********授权用户判断计数
        private bool no_copyright()
        {
            bool s = true;
            if (HHLimit.Command.s_copyright().Contains("未"))
            {                   //用户限制
                if (Request.Cookies["CollCookies"] == null)
                {
                    HttpCookie delcookie = new HttpCookie("CollCookies");
                    DateTime mydate = DateTime.Now;
                    delcookie["time"] = mydate.AddDays(1).ToString();
                    delcookie.Expires = mydate.AddDays(1); //1天，将cookies放至客户端
                    Response.Cookies.Add(delcookie);
                }
                else
                {
                    JsWindows("未授权用户，每天只可采集一次信息。请与" + Request.Cookies["CollCookies"]["time"] + "后再次操作。", "Admin_Index_Right.aspx");
                    s = false;
                    return s;
                }
            }
            return s;
        }

    }
}
