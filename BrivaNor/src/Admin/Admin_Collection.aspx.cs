/*
 * Runs the admin page for collection rules: lists stored rules a page at a time and, depending on
 * the Action query value, either scrapes news articles or company and job listings from remote
 * pages into the site's tables, or shows the raw source of a rule's first page. Each collection
 * run loads one row from the collection table and reads its start and end marker columns one pair
 * at a time. For each field it sets BodyStart and BodyEnd on the shared ClassLibrary1.Collection
 * instance and then calls an extraction method on the fetched HTML. Text headed for SQL passes
 * through SqlText, and each run ends with a JsWindows message showing how many rows were added.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using BrivaNor.Code;

namespace BrivaNor.Admin
{
    public class Admin_Collection1 : Class1
    {
        /// <summary>
        /// Static, so one value is shared by every request in the application; when it is nonzero,
        /// both collection methods use it as the rule id instead of the id query value.
        /// </summary>
        static int _canshu;
        static int _type;

        public static int CanShu
        {
            set { _canshu = value; }
            get { return _canshu; }
        }
        public static int Type
        {
            set { _type = value; }
            get { return _type; }
        }

        /// <summary>
        /// Set by typeUrl and returned from it, so a row with an unrecognised type gets whatever
        /// label this field last held, or null.
        /// </summary>
        public string type;
        string AddHTMLUrl;//生成页面地址
        string article_sql;//插入中文数据库内容
        string coll_title;
        string coll_Content;
        int TureCount;//成功数量
        private string session;
        protected HtmlForm form1;
        protected HtmlGenericControl manage;
        protected Repeater RP1;
        protected HtmlGenericControl paging;
        protected HtmlGenericControl bate;
        protected TextBox BateHTML;
        /// <summary>
        /// Permission checks run before anything else, then the rule list is bound; the collection
        /// actions run after binding and end with a JsWindows message.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"]["name"];
            // When Exists_Purview returns true for code "05", the page shows NoPurview and stops;
            // deleting also checks code "08".
            if (CA.Exists_Purview(session, "05"))
            {
                NoPurview();
                return;
            }
            if (q("Action") == "Del")
            {
                if (CA.Exists_Purview(session, "08"))
                {
                    NoPurview();
                    return;
                }
            }
            int pagesize = 30;
            int pageCount;
            int total;
            // Convert.ToInt32 turns a missing Page value (null) into 0, which goes to the
            // paginator as the current page.
            int CurrentPage = Convert.ToInt32(Request.QueryString["Page"]);
            // Returns one page of 30 Collection rows, newest id first, and fills total and
            // pageCount for the pager markup built next.
            this.RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "Collection", "id", "id desc", CurrentPage, pagesize, out total, out pageCount);
            this.RP1.DataBind();
            this.paging.InnerHtml = ClassLibrary1.Paginator.Pagination(CurrentPage, pageCount, total);
            if (q("Action") == "go")
            {
                Collection_News();
            }
            if (q("Action") == "goJob")
            {
                Collection_Company();
            }
            // Preview mode hides the rule list and shows the fetched HTML of the first URL in the
            // semicolon-separated PageUrl; Coding is set first so the fetch uses the rule's
            // encoding.
            if (q("Action") == "bate")
            {
                manage.Visible = false;
                bate.Visible = true;
                int id = int.Parse(q("id"));
                System.Data.DataRow row = MyDataSet("select PageUrl,NumStart,Coding from collection where id=" + id.ToString(), "collection").Tables[0].Rows[0];
                collection.Coding = row["Coding"].ToString();
                BateHTML.Text = collection.LookHTMLCode(row["PageUrl"].ToString().Split(new char[] { ';' })[0]);//采集页面源代码
            }
        }
        //采集企业/职位方法
        public void Collection_Company()
        {
            // For each company URL in the rule, fetches the page and extracts name, contact,
            // mobile, email and address. It then inserts the company, or reuses an existing row
            // with the same name, and follows the job links found in the job-list area to insert
            // each job not already stored.
            if (CA.Exists_Purview(session, "05"))
            {
                NoPurview();
                return;
            }
            string CompanyName = null;
            string LinkMan = null;
            string Zw = null;//整体职位信息
            string Zwzw2 = null;//装置后面跟着该公司id
            string ZwTitle = null;//职位名称
            string ZwSex = null;
            string ZwDesc = null;//职位描述
            string ZwMoney = null;//月薪范围
            string ZwYear = null;//经验
            string ZwXl = null;//学历
            string ZwMajor = null;//专业
            string ZwTotal = null;//招聘人数
            string sqlZwzp;
            string urlZwzp;
            string[] arrayUrlZwzp = new string[] { };//职位列表数组
            string zwmahkey;
            string LxrForegin;
            string LxrMobile;
            string LxrEmail;
            string LxrAddress;
            int SaveCount = 0;//入库公司数量
            int SaveCountZw = 0;//入库职位数量
            int Coding = 0;
            // With CanShu left at 0 the rule id comes from the query string, and int.Parse throws
            // if id is missing or not numeric.
            if (_canshu == 0)
            {
                Coding = int.Parse(q("id"));
            }
            else
            {
                Coding = _canshu;
            }

            // Rows[0] assumes the id exists; an unknown id throws IndexOutOfRangeException.
            System.Data.DataRow row = MyDataSet("select * from collection where id=" + Coding.ToString(), "collection").Tables[0].Rows[0];
            collection.Coding = row["Coding"].ToString();
            string[] PageUrl = row["PageUrl"].ToString().Split(new char[] { ';' });//公司列表数组
            int count = PageUrl.Length;
            foreach (string item in PageUrl)
            {
                // Generated login key: the 14-digit yyyyMMddHHmmss timestamp followed by
                // SaveCount, so two companies saved within the same second still get different
                // keys (…0, then …1).
                zwmahkey = DateTime.Now.ToString("yyyyMMddHHmmss") + SaveCount.ToString();
                urlZwzp = collection.ReaderHTMLCode(item);
                
                //取得名称
                collection.BodyStart = row["TitleStart"].ToString();
                collection.BodyEnd = row["TitleEnd"].ToString();
                // Each field needs its own BodyStart/BodyEnd pair set right before the extraction
                // call, because the collection object keeps only the last markers set.
                CompanyName = SqlText(replacetitle(row["Replace"].ToString(), collection.Collection_Job_Start(urlZwzp)));
                collection.BodyStart = row["bodyStart"].ToString();
                collection.BodyEnd = row["bodyEnd"].ToString();
                LinkMan = SqlText(collection.Collection_Job_Start(urlZwzp));
                //联系人				
                collection.BodyStart = row["lxrStart"].ToString();
                collection.BodyEnd = row["lxrEnd"].ToString();
                LxrForegin = SqlText(collection.Collection_Job_Start(urlZwzp).Trim());
                //手机				
                collection.BodyStart = row["mobileStart"].ToString();
                collection.BodyEnd = row["mobileEnd"].ToString();
                LxrMobile = SqlText(collection.Collection_Job_Start(urlZwzp).Trim());
                //邮箱				
                collection.BodyStart = row["emailStart"].ToString();
                collection.BodyEnd = row["emailEnd"].ToString();
                LxrEmail = collection.Collection_Job_Start(urlZwzp).Trim().Replace("\"", "");
                LxrEmail = SqlText(Regex.Replace(LxrEmail, ".*?<a.*?href=.*?>(.*?)</a>", "$1"));
                //地址				
                collection.BodyStart = row["dizhiStart"].ToString();
                collection.BodyEnd = row["dizhiEnd"].ToString();
                LxrAddress = SqlText(collection.Collection_Job_Start(urlZwzp).Trim());
                //入库try{};catch{};
                SqlDataReader rZpzw = null;
                // Any failure here, including a reader or SQL error, closes the reader and skips
                // this company's jobs entirely; SaveCount grows only when the statement runs.
                try
                {
                    string Zsql = null;
                    // Looks for an existing company with the same qyname; when there is a match,
                    // its pname replaces the generated key so the jobs below attach to that
                    // company.
                    rZpzw = (SqlDataReader)BrivaNor.Code.DbHelper.ExecuteReader(System.Data.CommandType.Text, "select pname, qyname from Company_Basemeans where qyname='" + CompanyName + "'", null);
                    if (!rZpzw.Read())//如果没有使用该公司名称
                    {
                        // A new company is written to three tables in one batch: login, base
                        // details and a gold ledger row, all keyed by the generated key.
                        // article_name must contain a comma, since its second comma-separated part
                        // is used; without one, Split(',')[1] throws and the catch skips the
                        // company.
                        Zsql = "insert into Company_Login values ('" + SqlText(zwmahkey) + "','" + md5(zwmahkey) + "',getdate(),'123','123',0,'192.168.1.1','普通服务',1,3,0,'','',getdate(), 0, 0);INSERT [Company_Basemeans] ( [pname], [qyname], [qyname_en], [yyzz], [CompanyTypeID], [CompanySizeTypeID], [TradeID], [qytype], [qyhy], [qyfrom], [qyfromid], [qymoney], [qyimg], [qyfrdb], [_qyrycount], [qycltime], [qyjj], [qylxbm], [qylxr], [qylxrzw], [qylxmobile], [qyqq], [qyemail], [qycz], [qydizhi], [qyhttp], [qylookcount], [IsPast], [Piczp], [Famous], [Up_Time], [Color], [OverTime], [MapKey], [TemplateNum], [ShowOrDisable], [smsSwitch], [Company_Skin_ID], [bztx]) VALUES ('" + SqlText(zwmahkey) + "', '" + CompanyName + "', NULL, NULL, 10, 3, 12, '私营企业', '" + SqlText(row["article_name"].ToString().Split(',')[1]) + "', '" + SqlText(row["from_name"]?.ToString()) + "', '" + SqlText(row["from_class"]?.ToString()) + "', '500', NULL, NULL, NULL, getdate(), '" + LinkMan + "', '人事部', '" + LxrForegin + "', NULL, '" + LxrMobile + "', NULL, '" + LxrEmail + "', NULL, '" + LxrAddress + "', NULL, 1, 1, 0, 0, getdate(), NULL, NULL, NULL, NULL, 's_lxdh,s_email', NULL, 0, NULL);insert into qygoldmanage ([qyname] ,[Amount] ,[RemainAmount] ,[message] ,[addgoldtime] ,[personid] ,[IsAddMoney]) values ('" + SqlText(zwmahkey) + "',0,0,'新注册企业',getdate(),NULL,1);";
                    }
                    else
                    {
                        zwmahkey = rZpzw["pname"].ToString();
                        Zsql = "update Company_Basemeans set up_time=getdate() where pname='" + SqlText(zwmahkey) + "'";
                    }
                    MysqlExecute(Zsql);
                    rZpzw.Close();
                    rZpzw.Dispose();
                    SaveCount += 1;
                }
                catch { if (rZpzw != null) rZpzw.Close(); continue; }
                //取得整体职位列表区域
                collection.BodyStart = row["zwListStart"].ToString();
                collection.BodyEnd = row["zwListEnd"].ToString();
                // A semicolon is inserted after each href= so that each extracted link value
                // starts with ';'.
                Zw = collection.Collection_Job_End(urlZwzp).Trim().Replace("href=", "href=;");
                Zw = Regex.Replace(Zw, "(</?)A\\b", "$1a");
                Zw = Zw.Replace("\"", "");
                // Removing "amp;" turns &amp; in link query strings back into a plain &.
                Zw = Zw.Replace("amp;", "");
                // When anchors carry target= or title= attributes, the link ends at the first
                // space; otherwise it ends at the closing '>'.
                if (Zw.Contains("target=") || Zw.Contains("title="))
                {
                    Zwzw2 = Regex.Replace(Zw, ".*?<a.*?href=(.*?) .*?>.*?</a>", "$1");
                }
                else
                {
                    Zwzw2 = Regex.Replace(Zw, ".*?<a.*?href=(.*?)>.*?</a>", "$1");
                }
                // Removes tags left over after the anchor extraction, leaving only the
                // ';'-prefixed link values.
                Zwzw2 = Regex.Replace(Zwzw2, "<.*?>.*?", "");
                // Example: <a href=/j/1 target=_blank>A</a><a href=/j/2 target=_blank>B</a>
                // becomes ";/j/1;/j/2", which splits into "", "/j/1", "/j/2"; the loop therefore
                // starts at index 1 to skip the leading empty piece.
                arrayUrlZwzp = Zwzw2.Split(new char[] { ';' });//职位列
                for (int j = 1; j < arrayUrlZwzp.Length; j++)
                {
                    // Relative job links are joined to zwListHost; a page that comes back empty is
                    // skipped.
                    urlZwzp = collection.ReaderHTMLCode(row["zwListHost"].ToString() + arrayUrlZwzp[j]);
                    if (urlZwzp == "") continue;
                    collection.BodyStart = row["zwStart"].ToString();
                    collection.BodyEnd = row["zwEnd"].ToString();
                    ZwTitle = SqlText(collection.Collection_Job_Start(urlZwzp).Trim());
                    collection.BodyStart = row["zwsmStart"].ToString();
                    collection.BodyEnd = row["zwsmEnd"].ToString();
                    ZwDesc = SqlText(collection.Collection_Job_Start(urlZwzp)); ;
                    collection.BodyStart = row["moneyStart"].ToString();
                    collection.BodyEnd = row["moneyEnd"].ToString();
                    ZwMoney = collection.Collection_Job_Start(urlZwzp).Trim();
                    collection.BodyStart = row["gzYearStart"].ToString();
                    collection.BodyEnd = row["gzYearEnd"].ToString();
                    ZwYear = collection.Collection_Job_Start(urlZwzp).Trim();
                    collection.BodyStart = row["xlStart"].ToString();
                    collection.BodyEnd = row["xlEnd"].ToString();
                    ZwXl = collection.Collection_Job_Start(urlZwzp).Trim();
                    collection.BodyStart = row["zyStart"].ToString();
                    collection.BodyEnd = row["zyEnd"].ToString();
                    ZwMajor = SqlText(collection.Collection_Job_Start(urlZwzp).Trim());
                    collection.BodyStart = row["sexStart"].ToString();
                    collection.BodyEnd = row["sexEnd"].ToString();
                    ZwSex = SqlText(collection.Collection_Job_Start(urlZwzp).Trim());
                    collection.BodyStart = row["rsStart"].ToString();
                    collection.BodyEnd = row["rsEnd"].ToString();
                    ZwTotal = collection.Collection_Job_Start(urlZwzp).Trim();
                    double sj;
                    // A head count that does not parse as a number is stored as "10".
                    if (!double.TryParse(ZwTotal, out sj))
                    {
                        ZwTotal = "10";
                    }
                    try
                    {
                        // A job is inserted only if this company has no job with the same title,
                        // so rerunning a rule does not duplicate jobs; errors on one job are
                        // swallowed and the loop moves on.
                        using (SqlDataReader rCompany = (SqlDataReader)BrivaNor.Code.DbHelper.ExecuteReader(System.Data.CommandType.Text, "select zpzw from invite_info where qyname='" + SqlText(zwmahkey) + "' and zpzw='" + ZwTitle + "'", null))//判断出来的标题是否已添加
                        {
                            if (!rCompany.Read())//如果不重复类别
                            {
                                sqlZwzp = "INSERT [dbo].[Invite_Info] ([zpzwid], [zpzw], [gztype], [zprs], [zpsex], [zpminyear], [zpmaxyear], [zpzy], [zpxl], [gzyear], [langid], [_lang], [langlevel], [zpzz], [zphk], [zpfromid], [_zpfrom], [zpday], [zpother], [zpman], [zpmobile], [zpemail], [qylxfs], [qyname], [_qyname2], [lookcount], [_famous], [urgent], [hot], [height], [bumen], [desp], [EducationTypeID], [ExperienceID], [SalaryTypeID], [uptime], [overtime], [addtime]) VALUES ('" + SqlText(row["article_class"]?.ToString()) + "', '" + ZwTitle + "', 2, '" + SqlText(ZwTotal) + "', '" + ZwSex + "', 20, 30, '" + ZwMajor + "', 0, 0, '1', '英语', '一般', 3, NULL, '" + SqlText(row["from_class"]?.ToString()) + "', '" + SqlText(row["from_name"]?.ToString()) + "', 10,'" + ZwDesc + "', '" + LxrForegin + "', '" + LxrMobile + "', '" + LxrEmail + "', '" + LxrAddress + "', '" + SqlText(zwmahkey) + "', '', '1', '普通', 0, 0, 0, '人事部', NULL, 5, 5, 6,getdate(), getdate()+60, getdate())";
                                MysqlExecute(sqlZwzp);
                                SaveCountZw++;
                            }
                        }
                    }
                    catch { }
                }
            }
            // Reports the companies saved, new or updated, and the new jobs, then returns to this
            // page.
            JsWindows("本次采集完成，共加入企业信息" + SaveCount.ToString() + "条，职位信息" + SaveCountZw.ToString() + "个", "Admin_Collection.aspx");
        }
        /// <summary>
        /// Runs in one of two modes, chosen by NumStart. A nonzero NumStart pages through numbered
        /// URLs and saves the next start number for the following run, while zero treats PageUrl as
        /// a semicolon-separated list of article URLs. Title and body are each fetched with their
        /// own marker pair, cleaned by replacetitle, and inserted into Article_Content only if
        /// neither contains the "无法打开页面" text.
        /// </summary>
        public void Collection_News()
        {
            if (CA.Exists_Purview(session, "05"))
            {
                NoPurview();
                return;
            }
            int id;
            if (_canshu == 0)
            {
                id = int.Parse(q("id"));
            }
            else
            {
                id = _canshu;
            }

            System.Data.DataRow row = MyDataSet("select * from collection where id=" + id.ToString(), "collection").Tables[0].Rows[0];
            collection.Coding = row["Coding"].ToString();
            // NumStart is the first page number to fetch and NumCount how many to fetch;
            // article_class gives the Pid of the inserted articles.
            int start = int.Parse(row["NumStart"].ToString());
            int end = int.Parse(row["NumCount"].ToString());
            int class_id = int.Parse(row["article_class"].ToString());
            if (start != 0)
            {
                // Example: NumStart 5 and NumCount 10 fetch pages 5 to 14; after at least one
                // successful insert, NumStart is set to 15.
                for (int i = start; i < (start + end); i++)
                {
                    collection.BodyStart = row["TitleStart"].ToString();
                    collection.BodyEnd = row["TitleEnd"].ToString();
                    coll_title = replacetitle(row["Replace"].ToString(), collection.Collection_Article_Start(row["PageUrl"].ToString(), i).Trim());
                    if (!coll_title.Contains("无法打开页面"))
                    {
                        collection.BodyStart = row["bodyStart"].ToString();
                        collection.BodyEnd = row["bodyEnd"].ToString();
                        coll_Content = replacetitle(row["Replace"].ToString(), collection.Collection_Article_Start(row["PageUrl"].ToString(), i).Trim());
                        if (!coll_Content.Contains("无法打开页面"))
                        {
                            // The page number is appended to the timestamp so articles saved
                            // within the same second get distinct AddHTMLUrl values.
                            AddHTMLUrl = "/HTML/News_" + DateTime.Now.ToString("yyyyMMddHHmmss") + i.ToString() + ".html";
                            article_sql = "insert into [Article_Content] (Pid,Title,TitleColor,Content,UserName,AddTime,ArticleFrom,ArticleFromName,ArticleGet,LookCount,AddHTMLUrl,orders,marquee) values ('" + class_id + "','" + SqlText(coll_title) + "','','" + SqlText(coll_Content)
                                + "','Administrator','" + DateTime.Now.ToString() + "','-1','所有地区','互联网','0','" + AddHTMLUrl + "',0 ,0)";
                            try
                            {
                                MysqlExecute(article_sql);
                                TureCount++;
                            }
                            catch { }

                        }
                    }
                }
                // NumStart advances only if at least one insert succeeded, so a run that saves
                // nothing can be repeated over the same range.
                if (TureCount > 0)
                {
                    int count = start + end;
                    MysqlExecute("update collection set NumStart='" + count.ToString() + "' where id='" + id.ToString() + "'");
                }
                JsWindows("采集完成，本次采集需完成" + end.ToString() + "条数据，共完成" + TureCount.ToString() + "条数据。", "Admin_Collection.aspx");
            }
            else
            {
                // List mode: each semicolon-separated entry is fetched as a full URL, and the
                // reported total is the number of entries.
                string[] PageUrl = row["PageUrl"].ToString().Split(new char[] { ';' });
                int count = PageUrl.Length;
                foreach (string item in PageUrl)
                {
                    collection.BodyStart = row["TitleStart"].ToString();
                    collection.BodyEnd = row["TitleEnd"].ToString();
                    coll_title = replacetitle(row["Replace"].ToString(), collection.Collection_Article_Start(item).Trim());
                    if (!coll_title.Contains("无法打开页面"))
                    {
                        collection.BodyStart = row["bodyStart"].ToString();
                        collection.BodyEnd = row["bodyEnd"].ToString();
                        coll_Content = replacetitle(row["Replace"].ToString(), (collection.Collection_Article_Start(item).Trim()));
                        if (!coll_Content.Contains("无法打开页面"))//对标题和内容做限制
                        {
                            // Counted once title and body pass the check, ahead of the insert.
                            TureCount++;
                            AddHTMLUrl = "/HTML/News_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".html";
                            article_sql = "insert into [Article_Content] (Pid,Title,TitleColor,Content,UserName,AddTime,ArticleFrom,ArticleFromName,ArticleGet,LookCount,AddHTMLUrl,orders,marquee) values ('" + class_id + "','" + SqlText(coll_title) + "','','" + SqlText(coll_Content)
                                + "','Administrator','" + DateTime.Now.ToString() + "','-1','所有地区','互联网','0','" + AddHTMLUrl + "',0 ,0)";
                            try
                            {
                                MysqlExecute(article_sql);
                            }
                            catch { }
                        }
                    }
                }
                JsWindows("采集完成，本次采集需完成" + count.ToString() + "条数据，共完成" + TureCount.ToString() + "条数据。", "Admin_Collection.aspx");
            }
        }
        //操作功能
        public string actionUrl()
        {
            // Called from the repeater template through Eval, so it only works during data
            // binding; types other than article and company get null, which renders as no link.
            string collection_action = null;
            string type = this.Eval("type").ToString();
            if (type == "article")
            {
                collection_action = "<a href=\"Admin_Collection.aspx?Action=go&id=" + this.Eval("id") + "\">采集</a>";
            }
            else if (type == "company")
            {
                collection_action = "<a href=\"Admin_Collection.aspx?Action=goJob&id=" + this.Eval("id") + "\">采集</a>";
            }
            return collection_action;
        }
        /// <summary>
        /// Same pattern as actionUrl, but it points to the matching edit page.
        /// </summary>
        public string actionUrledit()
        {
            string collection_action = null;
            string type = this.Eval("type").ToString();
            if (type == "article")
            {
                collection_action = "<a href=\"Admin_Collection_Article.aspx?Action=edit&id=" + this.Eval("id") + "\">修改</a>";
            }
            else if (type == "company")
            {
                collection_action = "<a href=\"Admin_Collection_Job.aspx?Action=edit&id=" + this.Eval("id") + "\">修改</a>";
            }
            return collection_action;
        }
        /// <summary>
        /// Any type other than "article" gets type=c in the ws.aspx link.
        /// </summary>
        public string collection_type()
        {
            string collection_type = this.Eval("type").ToString();
            if (collection_type == "article")
            {
                collection_type = "<a href='../ws.aspx?id=" + this.Eval("id") + "&type=a'>超大量采集</a>";
            }
            else
            {
                collection_type = "<a href='../ws.aspx?id=" + this.Eval("id") + "&type=c'>超大量采集</a>";
            }
            return collection_type;
        }
        //采集类别
        public string typeUrl()
        {
            // Maps the stored type code to a display label, writing it into the type field as it
            // goes.
            string type_name = this.Eval("type").ToString();
            switch (type_name)
            {
                case "article": type = "文章 内容采集"; break;
                case "person": type = "个人 资料采集"; break;
                case "company": type = "企业 资料采集"; break;
                default: break;
            }
            return type;
        }
        //替换标题
        protected string replacetitle(string guolv, string title)//guolv 过滤标题 title被过滤的标题
        {
            // guolv is a comma-separated list of text to remove, and each piece is deleted from
            // title in turn; for example "-News,[ad]" turns "Hello-News[ad]" into "Hello". An
            // empty piece, such as one from a trailing comma, makes String.Replace throw
            // ArgumentException.
            if (guolv != "")//被过滤的内容不为空时
            {
                foreach (string str in guolv.Split(new char[] { ',' }))
                {
                    title = title.Replace(str, "");
                }
            }
            return title;
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a '…' SQL literal, so O'Neil becomes
        /// O''Neil; null passes through as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Returns false, after showing a message, when HHLimit.Command.s_copyright() contains 未
        /// and the CollCookies cookie already exists; the first such call instead writes the cookie
        /// with a one-day expiry and returns true.
        /// </summary>
        private bool no_copyright()
        {
            bool Exists = true;
            if (HHLimit.Command.s_copyright().Contains("未"))//如果授权的剩余信息条数<0
            {
                if (Request.Cookies["CollCookies"] == null)
                {
                    HttpCookie cookie = new HttpCookie("CollCookies");
                    DateTime now = DateTime.Now;
                    cookie["time"] = now.AddDays(1).ToString();//cookie键值对 time,
                    cookie.Expires = now.AddDays(1);//缓存时间是一天之内
                    Response.Cookies.Add(cookie);//把未授权的一天只能操作一次写入到client
                }
                else
                {
                    // The message shows the time stored in the cookie, which is one day after the
                    // cookie was written.
                    JsWindows("未授权用户，每天只可采集一次信息。请与" + Request.Cookies["CollCookies"]["time"] + "后再次操作。", "Admin_Index_Right.aspx");
                    Exists = false;
                }
            }
            return Exists;
        }
        /// <summary>
        /// Holds the current Coding, BodyStart and BodyEnd between calls, so every extraction
        /// depends on the values set just before it.
        /// </summary>
        private ClassLibrary1.Collection collection = new ClassLibrary1.Collection();//数据采集类 ClassLibrary1
        private System.Net.WebClient wc = new System.Net.WebClient();//实例化webclient类
        /// <summary>
        /// Supplies Exists_Purview for the permission checks in Page_Load and both collection
        /// methods.
        /// </summary>
        Code.Admin CA = new Code.Admin();
    }
}
