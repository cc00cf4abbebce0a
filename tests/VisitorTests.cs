using System.Text.RegularExpressions;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>Visitor jobs V02-V19: the lists and pages a visitor browses. The rows they list are made by other
/// jobs' pages (a company posts a job...); here they are put in the stand-in directly by <see cref="Site.Sql"/>.</summary>
[Collection("site")]
public class VisitorTests
{
    readonly Site site;
    readonly string tag = "v" + Guid.NewGuid().ToString("N").Substring(0, 8);
    public VisitorTests(Site site) => this.site = site;

    /// <summary>A company (login, public profile) with two current posts, the first urgent; returns the post ids.</summary>
    int[] CompanyWithPosts(string pname)
    {
        site.Sql("INSERT INTO Company_Login (qyname, qypwd, regtime, isPast, baotimetype) VALUES (@p0, 'x', getdate(), 1, N'普通服务');" +
             "INSERT INTO Company_Basemeans (pname, qyname, qyfrom, qyjj, qylxr, qylxmobile, qyemail, qydizhi, isPast, famous, piczp, qycltime, up_time, TemplateNum, TradeID) " +
             "VALUES (@p0, @p1, N'广东', N'简介' + @p1, N'张三', '13800000000', 'a@b.c', N'大道1号', 1, 1, 1, '2010-01-01', getdate(), 1, 1)", pname, "公司" + pname);
        return new[] { "urgent", "plain" }.Select((kind, i) => Convert.ToInt32(site.Sql(
            "INSERT INTO invite_info (zpzwid, zpzw, gztype, zprs, zpsex, zpminyear, zpmaxyear, zpfromid, zpmoney, zpother, qyname, addtime, uptime, overtime, urgent, famous, lookcount, EducationTypeID, ExperienceID, SalaryTypeID, ispast, Hunter, desp) " +
            "VALUES (1, @p0, 1, 2, N'不限', 18, 40, 1, '3000', N'要求', @p1, getdate(), getdate(), dateadd(day, 30, getdate()), @p2, '1', 0, 1, 1, 1, 1, 0, N'职位描述');" +
            "SELECT @@IDENTITY", "职位" + kind + pname, pname, i == 0 ? 2 : 1))).ToArray();
    }

    [Fact]
    public void V02_SearchAndBrowseJobs()
    {
        var b = new Browser(site);
        CompanyWithPosts(tag);
        var home = b.Get("PersonDH/Default.aspx");
        Assert.Contains("职位urgent" + tag, home.Html);
        var latest = b.Get("PersonDH/Latest.aspx?key=" + tag);
        Assert.Contains("职位urgent" + tag, latest.Html);
        Assert.Contains("职位plain" + tag, latest.Html);
        Assert.Contains("/companyhome/post.aspx?pn=" + tag, latest.Html);
        var urgent = b.Get("PersonDH/Urgent.aspx?key=" + tag);
        Assert.Contains("职位urgent" + tag, urgent.Html);
        Assert.DoesNotContain("职位plain" + tag, urgent.Html);
    }

    [Fact]
    public void V02_PageOutOfRangeAndNoMatch()
    {
        var b = new Browser(site);
        CompanyWithPosts(tag);
        // a page past the end is asked again with the last page, also when one row matches; a page below 1 is page 1
        Assert.Contains("职位urgent" + tag, b.Get("PersonDH/Latest.aspx?pagesize=1&page=9&key=" + tag).Html);
        Assert.Contains("职位urgent" + tag, b.Get("PersonDH/Urgent.aspx?page=2&key=" + tag).Html);
        Assert.Contains("职位urgent" + tag, b.Get("PersonDH/Latest.aspx?page=-3&key=" + tag).Html);
        Assert.Contains("暂无职位", b.Get("PersonDH/Latest.aspx?key=none" + tag).Html);
        // a key with plus signs is read as typed; a post updated on the last day of last month is within one month (pdate 3001)
        int[] ids = CompanyWithPosts("c" + tag);
        site.Sql("UPDATE invite_info SET zpzw=@p0, uptime=@p1 WHERE id=@p2", "C++" + tag, DateTime.Today.AddDays(1 - DateTime.Today.Day).AddSeconds(-1), ids[0]);
        Assert.Contains("C++" + tag, b.Get("PersonDH/Latest.aspx?pdate=3001&key=" + Uri.EscapeDataString("C++" + tag)).Html);
    }

    [Fact]
    public void V03_OldJobLists()
    {
        var b = new Browser(site);
        CompanyWithPosts(tag);
        // opened bare, the old lists open: every job, the resume list with its count
        Assert.Contains("职位plain" + tag, b.Get("Default_search2.aspx").Html);
        Assert.Matches(@"共\s*<span id=""LbRecord"">\d+</span>\s*条", b.Get("Default_search.aspx").Html);
        // a job type or area no longer in the tree (an old bookmark) finds nothing
        foreach (var old in new[] { "Default_search.aspx", "Default_search2.aspx" }) Assert.Contains(@"<span id=""LbRecord"">0</span>", b.Get(old + "?s2=99999&s4=99999").Html);
        // the old search results: such an area finds nothing; 近三周 is three weeks (a 25-day-old job is in 近一月 only)
        site.Sql("INSERT INTO invite_info (zpzwid, zpzw, zpfromid, qyname, addtime, uptime, overtime) VALUES (1, @p0, 1, @p0, dateadd(day, -25, getdate()), getdate(), dateadd(day, 30, getdate()))", "旧" + tag);
        int Found(string s2, string s7) => int.Parse(b.Get("search_Companyzl.aspx?s1=不限&s3=不限&s4=不限&s5=不限&s6=不限&s2=" + s2 + "&s7=" + s7).Doc.GetElementById("LbRecord").TextContent);
        Assert.Equal(0, Found("99999", "近一月"));
        Assert.True(Found("不限", "近三周") < Found("不限", "近一月"));
        // the footer's cache clearing, typed in (no referer), comes back to the page
        Assert.Equal("/urgen_jj.aspx", b.Get("urgen_jj.aspx?Action=DelS").Url.PathAndQuery);
        // the home page's 搜索职位 box searches jobs
        var box = b.Get("").Doc.QuerySelector("form#search");
        Page Search(string key) => b.Get(box.GetAttribute("action") + "?" + box.QuerySelector("input[type=text]").GetAttribute("name") + "=" + key);
        var found = Search("plain" + tag);
        Assert.Contains("职位plain" + tag, found.Html);
        Assert.DoesNotContain("职位urgent" + tag, found.Html);
        // the old list's search button sends a keyword with + in it (C++) on whole
        site.Sql("INSERT INTO invite_info (zpzwid, zpzw, gztype, zprs, zpsex, zpminyear, zpmaxyear, zpfromid, zpmoney, qyname, addtime, uptime, overtime, urgent, famous, lookcount, EducationTypeID, ExperienceID, SalaryTypeID, ispast, Hunter) " +
            "VALUES (1, @p0, 1, 2, N'不限', 18, 40, 1, '3000', @p1, getdate(), getdate(), dateadd(day, 30, getdate()), 1, '1', 0, 1, 1, 1, 1, 0)", "C++开发" + tag, tag);
        Assert.Contains("C++开发" + tag, b.Post(b.Get("Default_search2.aspx"), new Dictionary<string, string> { ["keyword"] = "C++开发" + tag, ["ImageButton1.x"] = "1", ["ImageButton1.y"] = "1" }).Html);
        // a company posts a job through its posting pages (C06); the box finds it, and the company's page (linked
        // from the results) lists its jobs by its 搜索该公司的全部职位
        var co = CompanySignedIn("cp" + tag, 0, 0);
        var desk = co.Get("login.aspx"); // a signed-in company is sent on to its dashboard
        co.Post(Follow(co, Follow(co, desk, "我的账号"), "部门管理"), new Dictionary<string, string> { ["t_name"] = "人事部" }, "btn_save");
        co.Post(Follow(co, Follow(co, desk, "职位管理"), "发布新职位"), new Dictionary<string, string> { ["t_PostName"] = "会计" + tag, ["DDL_JobTree$hd_Value"] = "1",
            ["DDL_JobType$hd_Value"] = "1", ["t_PersonNum"] = "2", ["t_AgeMin"] = "20", ["t_AgeMax"] = "40", ["DDL_Edu$hd_Value"] = "1", ["DDL_Exp$hd_Value"] = "1",
            ["DDL_WorkCity$hd_Value"] = "1", ["DDL_SalaryType$hd_Value"] = "1", ["t_Other"] = "负责账务" }, "btn_save");
        Assert.Contains("会计" + tag, Follow(b, Follow(b, Search("会计" + tag), "cp" + tag), "搜索该公司的全部职位").Html);
        for (int i = 0; i < 6; i++) CompanyWithPosts(tag + i);
        var list = b.Get("Default_search2.aspx?s5=" + tag);
        Assert.Contains("职位urgent" + tag, list.Html);
        Assert.Contains("职位plain" + tag, list.Html);
        // its next page lists the rest (the posting company, not a recommended one, comes last): the pages hold every job counted
        var next = b.Get(new Uri(list.Url, list.Doc.GetElementById("LinkNext").GetAttribute("href")).ToString());
        Assert.Equal(list.Doc.GetElementById("LbRecord").TextContent, list.Doc.QuerySelectorAll("a[href^='/companyhome/post']").Concat(next.Doc.QuerySelectorAll("a[href^='/companyhome/post']")).Select(a => a.GetAttribute("href")).Distinct().Count().ToString());
        // the search button sends the form's keyword back as s5
        found = b.Post(list, new Dictionary<string, string> { ["keyword"] = "plain" + tag, ["ImageButton1.x"] = "1", ["ImageButton1.y"] = "1" });
        Assert.Contains("职位plain" + tag, found.Html);
        Assert.DoesNotContain("职位urgent" + tag, found.Html);
    }

    [Fact]
    public void V04_PostAndCompanyHome()
    {
        var b = new Browser(site);
        int[] ids = CompanyWithPosts(tag);
        var post = b.Get($"CompanyHome/Post.aspx?pn={tag}&id={ids[0]}");
        Assert.Contains("<h1>职位urgent" + tag, post.Html);
        Assert.Contains("职位plain" + tag, post.Html);
        var home = b.Get("CompanyHome/Company.aspx?pn=" + tag);
        Assert.Contains("公司" + tag, home.Html);
        // every job link of the company page opens its job
        var links = home.Doc.Links.Select(a => a.GetAttribute("href")).Where(h => h.Contains("post.aspx")).Distinct().ToList();
        Assert.NotEmpty(links);
        Assert.All(links, h => Assert.Contains("<h1>职位", b.Get(h).Html));
    }

    [Fact]
    public void V04_RewrittenAddresses()
    {
        // the forms sitemap.xml holds (the company page sends template 1 on to Company_Lookzl1/pn-X.html)
        var b = new Browser(site);
        int[] ids = CompanyWithPosts(tag);
        var company = b.Get($"Company_Lookzl/pn-{tag}.html");
        Assert.EndsWith($"/Company_Lookzl1/pn-{tag}.html", company.Url.AbsolutePath);
        Assert.Contains("公司" + tag, company.Html);
        Assert.Equal(System.Net.HttpStatusCode.OK, b.Get($"Company_Lookzl1/pn-no{tag}.html").Status); // an unknown company: an empty page
        Assert.Contains("职位plain" + tag, b.Get($"Company_Lookzl2/pn-{tag}-id-{ids[1]}.html").Html);
        Seeker("pr" + tag, "重写" + tag);
        int person = Convert.ToInt32(site.Sql("SELECT id FROM Person_Basemeans WHERE pname=@p0", "pr" + tag));
        Assert.Contains("重写" + tag, b.Get($"Person_LookAll/id-{person}.html").Html);
    }

    [Fact]
    public void V04_MissingPostAndGuestBookWithoutSignIn()
    {
        var b = new Browser(site);
        int[] ids = CompanyWithPosts(tag);
        Assert.Equal("职位不存在", b.Get($"CompanyHome/Post.aspx?pn={tag}&id={ids[0] + 1000}").Alert);
        var post = b.Get($"CompanyHome/Post.aspx?pn={tag}&id={ids[1]}");
        var sent = b.Post(post, new Dictionary<string, string> { ["t_GuestBook_Message"] = "请问还招人吗", ["btn_write_notebook.x"] = "1", ["btn_write_notebook.y"] = "1" });
        Assert.Contains("请首先登陆列为个人会员", sent.Html);
        // the guestbook button's postback is not counted as another view
        Assert.Equal(1, Convert.ToInt32(site.Sql("SELECT lookcount FROM invite_info WHERE id=@p0", ids[1])));
    }

    [Fact]
    public void V05_MapFilters()
    {
        CompanyWithPosts(tag);
        site.Sql("UPDATE invite_info SET SalaryTypeID=2 WHERE qyname=@p0;" +
            "INSERT INTO mapkey (username, map_x, map_y) VALUES (@p0, 113.3, 23.1)", tag);
        var b = new Browser(site);
        var map = b.Get("map/default.aspx");
        // a filter link reloads the map, whose stand-in asks its tag feed for the markers of that filter
        string Markers(string filter)
        {
            var page = b.Get(new Uri(map.Url, map.Doc.Links.First(a => a.TextContent == filter).GetAttribute("href")).ToString());
            Assert.Contains("function show_search(", page.Html);
            Assert.Contains("function clearAll(", page.Html);
            return b.Get(page.Doc.QuerySelector("#map").GetAttribute("data-tags") + page.Url.Query).Html;
        }
        Assert.Contains("\"公司" + tag + "\"", Markers("1500以下"));
        Assert.DoesNotContain("\"公司" + tag + "\"", Markers("8000以上"));
    }

    [Fact]
    public void V06_ReadNews()
    {
        var b = new Browser(site);
        int first = 0;
        foreach (var t in new[] { "一", "二" })
            first = Convert.ToInt32(site.Sql("INSERT INTO Article_Content (pid, title, Content, UserName, AddTime, ArticleFrom, LookCount, orders, marquee) " +
                "VALUES (2, @p0, @p1, 'admin', getdate(), -1, 0, 0, 0); SELECT @@IDENTITY", "新闻" + t + tag, "正文" + t + tag));
        var list = b.Get("News/Default.aspx");
        Assert.Contains("新闻一" + tag, list.Html);
        Assert.Contains($"/news/news.aspx?id={first}.html", list.Html);
        var news = b.Get($"News/News.aspx?id={first}.html");
        Assert.Contains("正文二" + tag, news.Html);
        Assert.Contains("新闻一" + tag, news.Html); // the link to the one before
        Assert.Equal(1, Convert.ToInt32(site.Sql("SELECT LookCount FROM Article_Content WHERE id=@p0", first)));
        // an article that is not there sends the reader to the home page
        Assert.EndsWith("/default.aspx", b.Get($"News/News.aspx?id={first + 1000}.html").Url.AbsolutePath);
    }

    [Fact]
    public void V07_AboutPages()
    {
        var b = new Browser(site);
        Assert.Contains("<h1>联系我们</h1>", b.Get("About/AboutMe.aspx?Action=Contace").Html);
        Assert.Contains("<div>服务条款</div>", b.Get("About/AboutMe.aspx?Action=Service").Html);
        // an unknown section shows About us
        Assert.Contains("<div>关于我们</div>", b.Get("About/AboutMe.aspx?Action=x").Html);
    }

    Page FriendLinkForm(Browser b, string name, bool rightCode)
    {
        var form = b.Get("FriendSiteReg.aspx");
        b.Get("ascx/RndNumber.aspx");
        string code = b.Cookies.GetCookies(new Uri(site.Url))["yzmCookiestr"].Value.Split('=')[1];
        return b.Post(form, new Dictionary<string, string> { ["SiteName"] = name, ["SiteUrl"] = "http://" + tag + ".example/", ["SiteAdmin"] = "站长",
            ["SiteEmail"] = "a@" + tag + ".cn", ["SiteIntro"] = "简介", ["yzmText"] = rightCode ? code : "wrong" }, "Button1");
    }

    [Fact]
    public void V08_ApplyForFriendLink()
    {
        Assert.Equal("申请成功。", FriendLinkForm(new Browser(site), "友站" + tag, true).Alert);
        Assert.Equal(1, Convert.ToInt32(site.Sql("SELECT count(*) FROM FriendSite WHERE PageName=@p0 AND PageOk='0'", "友站" + tag)));
    }

    [Fact]
    public void V08_WrongCodeOrEmptyNameAddsNothing()
    {
        Assert.Equal("验证码错误！", FriendLinkForm(new Browser(site), "友站" + tag, false).Alert);
        var empty = FriendLinkForm(new Browser(site), "", true);
        Assert.Null(empty.Alert);
        Assert.Equal(0, Convert.ToInt32(site.Sql("SELECT count(*) FROM FriendSite WHERE PageUrl=@p0", "http://" + tag + ".example/")));
    }

    [Fact]
    public void V09_JobFairsAndBoothSignUp()
    {
        var b = new Browser(site);
        int fair = 0;
        foreach (var t in new[] { "春季", "秋季" })
            fair = Convert.ToInt32(site.Sql("INSERT INTO JobFair (title, content, StartDate, EndDate, address, isPast, addtime) " +
                "VALUES (@p0, N'介绍', dateadd(day, 5, getdate()), dateadd(day, 6, getdate()), N'会展中心', 1, getdate()); SELECT @@IDENTITY", t + tag));
        var list = b.Get("JobFair/default.aspx");
        Assert.Contains("春季" + tag, list.Html);
        Assert.Contains("春季" + tag, b.Get("JobFair/default.aspx?page=x").Html); // a page number that is no number is page 1
        Assert.Contains($"/jobfair/details.aspx?id={fair}", list.Html);
        var details = b.Get($"JobFair/details.aspx?id={fair}");
        Assert.Contains("<h1><span id=\"l_Title\">秋季" + tag, details.Html);
        var sent = b.Post(details, new Dictionary<string, string> { ["t_CompanyName"] = "公司" + tag, ["t_ContactPerson"] = "李四",
            ["t_Contact"] = "13900000000", ["t_PostName"] = "会计", ["btn_apply.x"] = "1", ["btn_apply.y"] = "1" });
        Assert.Equal("提交成功，等待管理员审核", sent.Alert);
        // the booth shows among the fair's companies once the admin passes it
        Assert.Contains("暂无参会企业", b.Get($"JobFair/companys.aspx?jid={fair}").Html);
        site.Sql("UPDATE JobFair_Company SET isPast=1 WHERE qyName=@p0", "公司" + tag);
        Assert.Contains("公司" + tag, b.Get($"JobFair/companys.aspx?jid={fair}").Html);
    }

    [Fact]
    public void V09_UnknownFair()
    {
        Assert.Equal("招聘会不存在！", new Browser(site).Get("JobFair/details.aspx?id=x").Alert);
        Assert.Equal("招聘会不存在！", new Browser(site).Get("JobFair/details.aspx?id=99999999").Alert);
        Assert.Equal("招聘会不存在！", new Browser(site).Get("JobFair/companys.aspx?jid=99999999").Alert);
    }

    [Fact]
    public void V10_CampusRecruitment()
    {
        var b = new Browser(site);
        int school = 0;
        foreach (var t in new[] { "甲", "乙" })
        {
            string login = "sch" + t + tag;
            school = Convert.ToInt32(site.Sql("INSERT INTO School_Basemeans (sllogname, slname, slclass, slnum, slcltime, slfromName, sljj, vipIsPast) " +
                "VALUES (@p0, @p1, N'大学', '1000', '1950-09-01', N'广州', N'校史', N'通过审核');" +
                "INSERT INTO School_Message (slname, sl_title, sl_Content, sl_time) VALUES (@p0, @p1 + N'招聘通知', N'内容', getdate());" +
                "INSERT INTO School_Student (slname, name, sex, xl, zy, addTime) VALUES (@p0, @p1 + N'学生', N'男', N'本科', N'会计', getdate());" +
                "INSERT INTO School_Login (slname, slpwd, regtime) VALUES (@p0, 'x', getdate()); SELECT @@IDENTITY", login, "学校" + t + tag));
        }
        var list = b.Get("School/Schools.aspx");
        Assert.Contains("学校甲" + tag, list.Html);
        Assert.Contains($"/school/school.aspx?id={school}", list.Html);
        var page = b.Get($"School/school.aspx?id={school}");
        Assert.Contains("学校乙" + tag + "招聘通知", page.Html);
        Assert.Contains("学校乙" + tag + "学生", page.Html);
        Assert.DoesNotContain("学校甲" + tag + "学生", page.Html);
    }

    [Fact]
    public void V10_SchoolSignInWithoutName()
    {
        var list = new Browser(site).Get("School/Schools.aspx");
        var sent = new Browser(site).Post(list, new Dictionary<string, string> { ["t_login_p_uid_school"] = "", ["UCSide1$btn_school_signin.x"] = "1", ["UCSide1$btn_school_signin.y"] = "1" });
        Assert.Contains("PopMessageBox", sent.Html);
    }

    [Fact]
    public void V11_HunterHome()
    {
        var b = new Browser(site);
        CompanyWithPosts(tag);
        // the posts: a company's headhunting requests (salary 2 of the request form's 薪金范围, "1500以下") the admin published
        foreach (var t in new[] { "总监", "经理" })
            site.Sql("INSERT INTO Hunter_Manage (pname, jobclassid, jobclass, jobfrom, jobtitle, jobyear, jobmoney, jobman, jobxl, jobxz, ispast, addtime) " +
                 "VALUES (@p0, 2, @p1, N'广州', @p1, N'5年', 2, '1', N'本科', N'全职', N'猎头中..', getdate())", tag, t + tag);
        // the resume: handed in (V12), then published by the admin from the headhunter resume list
        var handIn = HunterResume("猎才" + tag, "1990-05-01");
        handIn["DDL_Salary$hd_Value"] = "2";
        Assert.Contains("简历已经提交", b.Post(b.Get("Hunter/PersonRequest.aspx"), handIn).Html);
        Assert.DoesNotContain("猎才" + tag, b.Get("Hunter/Resumes.aspx").Html);
        var admin = AdminSignedIn();
        var row = admin.Get("Admin/Hunter_Resumes.aspx").Doc.QuerySelectorAll("tr").First(r => r.TextContent.Contains("猎才" + tag));
        var edit = admin.Get("Admin/" + row.QuerySelector("a[href^='Hunter_Resume.aspx']").GetAttribute("href"));
        Assert.Equal("简历已经修改！", admin.Post(edit, new Dictionary<string, string> { ["DropDownList_Status"] = "3" }, "Button_Save").Alert);
        var home = b.Get("Hunter/Default.aspx");
        Assert.Contains("总监" + tag, home.Html);
        Assert.Contains("经理" + tag, home.Html);
        Assert.Contains("猎才" + tag, home.Html);
        var posts = b.Get("Hunter/Posts.aspx?job=1");
        string link = Regex.Match(posts.Html, @"/hunter/post.aspx\?id=\d+(?="">总监" + tag + ")").Value;
        Assert.Contains("薪资 1500以下", b.Get(link.TrimStart('/')).Html);
        Assert.Contains("<h1>总监" + tag, b.Get(link.TrimStart('/')).Html);
        Assert.Contains("总监" + tag, b.Get("Hunter/Posts.aspx?key=总监" + tag + "&page=2").Html); // one match, a page past the end
        var resumes = b.Get("Hunter/Resumes.aspx");
        Assert.Matches("猎才" + tag + " .* 1500以下", resumes.Html);
        string resume = Regex.Match(resumes.Html, @"/hunter/resume.aspx\?id=\d+(?="">[^<]*</a> 猎才" + tag + ")").Value;
        Assert.Contains("猎才" + tag, b.Get(resume.TrimStart('/')).Html);
    }

    [Fact]
    public void V11_HiddenOrMissingHunterPost()
    {
        CompanyWithPosts(tag);
        site.Sql("INSERT INTO Hunter_Manage (pname, jobclassid, jobclass, jobmoney, ispast, addtime) VALUES (@p0, 2, @p1, 1, N'申请猎头', getdate())", tag, "待审" + tag);
        var b = new Browser(site);
        Assert.DoesNotContain("待审" + tag, b.Get("Hunter/Posts.aspx").Html);
        int id = Convert.ToInt32(site.Sql("SELECT id FROM Hunter_Manage WHERE jobclass=@p0", "待审" + tag));
        Assert.Equal("职位不存在!", b.Get($"Hunter/Post.aspx?id={id}").Alert);
        Assert.Equal("职位不存在!", b.Get($"Hunter/Post.aspx?id={id + 1000}").Alert);
    }

    /// <summary>The admin signed in through the back office's sign-in page.</summary>
    Browser AdminSignedIn()
    {
        var admin = new Browser(site);
        var signIn = admin.Get("Admin/Default.aspx");
        admin.Get("Admin/ValidateCode.ashx");
        admin.Post(signIn, new Dictionary<string, string> { ["AdminName"] = "admin", ["AdminPassWord"] = "admin888",
            ["validate"] = admin.Cookies.GetCookies(new Uri(site.Url))["AdminLoginCode"].Value });
        return admin;
    }

    Dictionary<string, string> HunterResume(string name, string birthday) => new()
    {
        ["TextBox_Name"] = name, ["TextBox_Birthday"] = birthday, ["TextBox_Hometown"] = "湖南", ["TextBox_NowCity"] = "广州",
        ["TextBox_Specialty"] = "会计", ["TextBox_NowPost"] = "主管", ["TextBox_DesireCity"] = "深圳", ["TextBox_DesirePostDescription"] = "财务经理",
        ["TextBox_Mobile"] = "13800000001", ["TextBox_Email"] = "r@" + tag + ".cn", ["TextBox_GootAt"] = "核算", ["TextBox_Resume"] = "经历",
        ["DDL_MarriageStatus$hd_Value"] = "1", ["DDL_Edu$hd_Value"] = "5", ["DDL_Exp$hd_Value"] = "1", ["DDL_Salary$hd_Value"] = "1",
        ["DDL_DesirePost$hd_Value"] = "2", ["btn_submit.x"] = "1", ["btn_submit.y"] = "1",
    };

    [Fact]
    public void V12_HandResumeToHunters()
    {
        var b = new Browser(site);
        var sent = b.Post(b.Get("Hunter/PersonRequest.aspx"), HunterResume("求职" + tag, "1990-05-01"));
        Assert.Contains("简历已经提交！请等待我们的回复！", sent.Html);
        Assert.Equal(1, Convert.ToInt32(site.Sql("SELECT count(*) FROM Hunter_Resumes WHERE Name=@p0 AND DesirePost=2", "求职" + tag)));
    }

    [Fact]
    public void V12_BadBirthdayOrRepeatIsRefused()
    {
        var b = new Browser(site);
        Assert.Contains("出生年月时间格式不正确！", b.Post(b.Get("Hunter/PersonRequest.aspx"), HunterResume("错" + tag, "1990-13-45")).Html);
        b.Post(b.Get("Hunter/PersonRequest.aspx"), HunterResume("一" + tag, "1990-05-01"));
        Assert.Contains("请勿重复提交新的简历。", b.Post(b.Get("Hunter/PersonRequest.aspx"), HunterResume("二" + tag, "1990-05-01")).Html);
        Assert.Equal(0, Convert.ToInt32(site.Sql("SELECT count(*) FROM Hunter_Resumes WHERE Name IN (@p0, @p1)", "错" + tag, "二" + tag)));
    }

    [Fact]
    public void V13_HRTools()
    {
        var visitor = new Browser(site);
        var tools = Follow(visitor, visitor.Get(""), "HR工具");
        Assert.Contains("职位说明书范本", tools.Html);
        Assert.Contains("劳动合同范本", tools.Html);
        var b = PersonSignedIn("hr" + tag);
        CompanyWithPosts(tag);
        int job = Convert.ToInt32(site.Sql("SELECT max(id) FROM JobTree WHERE pid<>0")), city = Convert.ToInt32(site.Sql("SELECT max(id) FROM FromTree WHERE pid<>0"));
        site.Sql("UPDATE invite_info SET zpzwid=@p1, zpfromid=@p2, SalaryTypeID=7 WHERE qyname=@p0", tag, job, city);
        // the seeker's back office (where /login.aspx sends a signed-in seeker) links the report
        var report = b.Post(Follow(b, b.Get("login.aspx"), "薪酬报告"), new Dictionary<string, string> { ["DDL_JobTree$hd_Value"] = job.ToString(), ["DDL_City$hd_Value"] = city.ToString() }, "btn_save");
        // the report shows the statistics page's salary chart for that post and place
        var chart = b.Get(report.Doc.QuerySelector("#salary_chart").GetAttribute("src"));
        Assert.Contains("<set name='8000以上' value='2'", chart.Html);
    }

    /// <summary>Follows the link with this text on the page.</summary>
    Page Follow(Browser b, Page page, string text) => b.Get(page.Doc.Links.First(a => a.TextContent.Trim() == text).GetAttribute("href"));

    /// <summary>A job seeker signed in through /login.aspx (the salary report is in the person area).</summary>
    Browser PersonSignedIn(string pname)
    {
        site.Sql("INSERT INTO Person_Login (username, userpwd, regtime, LoginTime, status) VALUES (@p0, @p1, getdate(), getdate(), 1)",
             pname, Site.Md5("pw"));
        return SignIn("person", pname);
    }

    /// <summary>Signs a job seeker (kind person) or company (kind company) in through /login.aspx with password pw.</summary>
    Browser SignIn(string kind, string name)
    {
        var b = new Browser(site);
        b.Post(b.Get("login.aspx"), new Dictionary<string, string> { [$"t_login_p_uid_{kind}"] = name, [$"t_login_p_psw_{kind}"] = "pw" }, $"btn_{kind}_signin");
        return b;
    }

    [Fact]
    public void V13_SalaryReportWithoutPost()
    {
        var b = PersonSignedIn("hq" + tag);
        var report = b.Post(b.Get("Person/Tools/SalaryReport.aspx"), new Dictionary<string, string> { ["DDL_City$hd_Value"] = "2" }, "btn_save");
        Assert.Contains("请选择岗位信息", report.Html);
        Assert.DoesNotContain("薪酬报告：", report.Html);
    }

    Page OneFoldForm(Browser b, string post, string count, bool rightCode)
    {
        var form = b.Get("_1ZP/Default.aspx");
        b.Get("ascx/RndNumber.aspx");
        string code = b.Cookies.GetCookies(new Uri(site.Url))["yzmCookiestr"].Value.Split('=')[1];
        return b.Post(form, new Dictionary<string, string> { ["zw_text"] = post, ["pCount_text"] = count, ["yaoqiu_text"] = "勤快",
            ["company"] = "店" + tag, ["mobile_text"] = "13700000000", ["lxr_text"] = "王五", ["dizhi_text"] = "路口",
            ["yzm_text"] = rightCode ? code.ToUpper() : "x", ["btn_submit.x"] = "1", ["btn_submit.y"] = "1" });
    }

    [Fact]
    public void V14_OneFoldJobAd()
    {
        var b = new Browser(site);
        Assert.Contains("职位已经发布！", OneFoldForm(b, "店员" + tag, "2", true).Html);
        Assert.Contains("收银" + tag, OneFoldForm(b, "收银" + tag, "1", true).Html);
        var found = b.Post(b.Get("_1ZP/Default.aspx"), new Dictionary<string, string> { ["key"] = "店员" + tag });
        Assert.Contains("店员" + tag, found.Html);
        Assert.DoesNotContain("收银" + tag, found.Html);
        // The delete link is the admin's: a visitor's opening it deletes nothing.
        int id = Convert.ToInt32(site.Sql("SELECT id FROM Pgzp WHERE zw=@p0", "收银" + tag));
        b.Get("_1ZP/Default.aspx?Action=Del&id=" + id);
        Assert.Contains("收银" + tag, b.Get("_1ZP/Default.aspx").Html);
        Assert.Contains("已经删除！", AdminSignedIn().Get("_1ZP/Default.aspx?Action=Del&id=" + id).Html);
        Assert.DoesNotContain("收银" + tag, b.Get("_1ZP/Default.aspx").Html);
    }

    [Fact]
    public void V14_WrongCodeOrCountAddsNothing()
    {
        var b = new Browser(site);
        Assert.Contains("验证码不正确！", OneFoldForm(b, "错码" + tag, "2", false).Html);
        Assert.Contains("招聘人数请输入数字！", OneFoldForm(b, "错数" + tag, "两个", true).Html);
        Assert.Equal(0, Convert.ToInt32(site.Sql("SELECT count(*) FROM Pgzp WHERE zw IN (@p0, @p1)", "错码" + tag, "错数" + tag)));
    }

    /// <summary>Uploads a small video from the video page as its upload button's script does: posts it as Filedata with the
    /// type the script gives the file (else the browser's own, video/mp4) and, where the script then records the
    /// handler's answer at a second address, asks that too; returns the handler's answer.</summary>
    string UploadVideo(Browser b, string url, string fileName)
    {
        var page = b.Get(url);
        string script = page.Doc.QuerySelector("input[type=file] ~ input[type=button]").GetAttribute("onclick");
        string type = Regex.Match(script, @"type:'([^']+)'") is { Success: true } t ? t.Groups[1].Value : "video/mp4";
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies });
        var file = new ByteArrayContent(new byte[] { 0, 0, 0, 24, 102, 116, 121, 112 }) { Headers = { { "Content-Type", type } } };
        string answer = http.PostAsync(new Uri(page.Url, Regex.Match(script, @"x\.open\('POST','([^']+)'").Groups[1].Value),
            new MultipartFormDataContent { { file, "Filedata", fileName } }).Result.Content.ReadAsStringAsync().Result;
        if (Regex.Match(script, @"y\.open\('GET','([^']+)'\+x\.responseText") is { Success: true } record)
            b.Get(new Uri(page.Url, record.Groups[1].Value + answer).ToString());
        return answer;
    }

    [Fact]
    public void V15_Videos()
    {
        // a seeker and a company upload their videos from their video pages; the admin recommends both (AD16)
        // and approves the seeker's once the unapproved video is seen not to show
        Seeker("vp" + tag, "视频人" + tag);
        var seeker = SignIn("person", "vp" + tag);
        string file = UploadVideo(seeker, Follow(seeker, seeker.Get("login.aspx"), "视频简历").Url.ToString(), "cv.mp4");
        Assert.Matches(@"^\d+\.mp4$", file);
        // a company's first upload records its video; after the address box saved a row, the upload points that row at the stored file
        var first = CompanySignedIn("vf" + tag, 0, 0);
        Assert.Equal("1", UploadVideo(first, Follow(first, Follow(first, first.Get("login.aspx"), "企业资料"), "企业视频").Url.ToString(), "intro.flv"));
        var company = CompanySignedIn("vc" + tag, 0, 0);
        var vcr = Follow(company, Follow(company, company.Get("login.aspx"), "企业资料"), "企业视频");
        string save = vcr.Doc.QuerySelector("input[type=image][id$=btn_save]").GetAttribute("name");
        company.Post(vcr, new Dictionary<string, string> { [vcr.Doc.QuerySelector("input[id$=t_VideoUrl]").GetAttribute("name")] = "intro.flv", [save + ".x"] = "1", [save + ".y"] = "1" });
        Assert.Equal("1", UploadVideo(company, vcr.Url.ToString(), "intro.flv"));
        var admin = AdminSignedIn();
        string videos = Follow(admin, admin.Get("Admin/Admin_Index_Left.aspx"), "视频管理").Url.ToString();
        void Moderate(string user, string action)
        {
            var row = admin.Get(videos).Doc.QuerySelectorAll("#videos tr").First(r => r.TextContent.Contains(user));
            admin.Get("Admin/" + row.QuerySelectorAll("a").First(a => a.TextContent == action).GetAttribute("href"));
        }
        Moderate("vp" + tag, "推荐");
        Moderate("vc" + tag, "推荐");
        var b = new Browser(site);
        var page = Follow(b, b.Get(""), "视频招聘");
        Assert.Contains("/companyhome/company.aspx?pn=vc" + tag, page.Html);
        // the seeker's resume shows the video once the admin has approved it
        Assert.DoesNotContain("<video", Follow(b, page, "视频人" + tag).Html);
        Moderate("vp" + tag, "审核");
        var resume = Follow(b, page, "视频人" + tag);
        Assert.Contains("<h1>视频人" + tag, resume.Html);
        Assert.Contains($"<video src=\"/Person/UpVideo/{file}\"", resume.Html);
    }

    [Fact]
    public void V16_ViewPoll()
    {
        site.Sql("INSERT INTO vote (vote_title, vote_content) VALUES (@p0, N'3,很好|1,一般')", "调查" + tag);
        var b = new Browser(site);
        var poll = b.Get(b.Get("").Doc.Links.First(a => a.TextContent == "调查").GetAttribute("href"));
        Assert.Contains("<h1>调查" + tag, poll.Html);
        Assert.Matches(@"很好</td><td width=60>3票</td><td><img [^>]*width=75(\.0+)?%>", poll.Html);
        // a poll nobody voted in yet shows 0% instead of dividing by zero
        site.Sql("INSERT INTO vote (vote_title, vote_content) VALUES (@p0, N'0,很好|0,一般')", "新调查" + tag);
        Assert.Matches(@"很好</td><td width=60>0票</td><td><img [^>]*width=0(\.0+)?%>", new Browser(site).Get("LookVote.aspx").Html);
    }

    /// <summary>A job seeker (login, profile, one resume) as the person pages would leave them; returns the resume id.</summary>
    int Seeker(string pname, string name)
    {
        return Convert.ToInt32(site.Sql("INSERT INTO Person_Login (username, userpwd, regtime, status) VALUES (@p0, @p2, getdate(), 1);" +
            "INSERT INTO Person_Basemeans (pname, realname, Sex, Birthday, EducationTypeID, WorkYears, Professional, mobile, email, addtime, LatestUpdate, status, lookcount) " +
            "VALUES (@p0, @p1, N'男', '1990-01-01', 5, 2, N'会计', '13600000000', 's@x.cn', getdate(), getdate(), 1, 0);" +
            "INSERT INTO WillJob (pname, Jobtype, WorkCityID, TradeID, JobID, SalaryTypeID, AddTime, LatestUpdate, DefaultResume, IsStop) " +
            "VALUES (@p0, 1, 2, 1, 2, 1, getdate(), getdate(), 1, 0); SELECT @@IDENTITY", pname, name, Site.Md5("pw")));
    }

    [Fact]
    public void V17_BrowseTalent()
    {
        var b = new Browser(site);
        Seeker("ps1" + tag, "人才一" + tag);
        int id = Seeker("ps2" + tag, "人才二" + tag);
        Assert.Contains("人才二" + tag, b.Get("CompanyDH/Default.aspx").Html);
        var latest = b.Get("CompanyDH/Latest.aspx");
        Assert.Contains("人才一" + tag, latest.Html);
        // updated on the last day of last month: within one month (pdate 3001)
        site.Sql("UPDATE WillJob SET LatestUpdate=@p0 WHERE id=@p1", DateTime.Today.AddDays(1 - DateTime.Today.Day).AddSeconds(-1), id);
        Assert.Contains("人才二" + tag, b.Get("CompanyDH/Latest.aspx?pdate=3001").Html);
        Assert.Contains("<h1>人才二" + tag, b.Get(latest.Doc.Links.First(a => a.GetAttribute("href") == $"/PersonHome/Resume.aspx?id={id}").GetAttribute("href")).Html);
        // a stopped resume is no longer listed
        site.Sql("UPDATE WillJob SET IsStop=1 WHERE pname=@p0", "ps1" + tag);
        Assert.DoesNotContain("人才一" + tag, b.Get("CompanyDH/Latest.aspx").Html);
    }

    [Fact]
    public void V18_TalentMap()
    {
        var b = new Browser(site);
        Seeker("ps8" + tag, "地图人才" + tag);
        var map = Follow(b, Follow(b, b.Get(""), "找人才"), "人才地图");
        string Talent(object job) => b.Get(map.Doc.Links.First(a => a.GetAttribute("href").EndsWith("?job=" + job)).GetAttribute("href")).Html;
        Assert.Contains("地图人才" + tag, Talent(2));
        Assert.DoesNotContain("地图人才" + tag, Talent(site.Sql("SELECT max(id) FROM JobTree WHERE pid<>0 AND pid<>(SELECT pid FROM JobTree WHERE id=2)")));
    }

    [Fact]
    public void V19_OpenResume()
    {
        var b = new Browser(site);
        Seeker("ps3" + tag, "简历人" + tag);
        int id = Seeker("ps4" + tag, "看简历" + tag);
        var resume = b.Get($"PersonHome/Resume.aspx?id={id}");
        Assert.Contains("<h1>看简历" + tag, resume.Html);
        Assert.Contains("姓名 看简历" + tag, resume.Html);
        // a visitor who is not signed in as a company sees neither the contact details nor a way to get them
        Assert.DoesNotContain("13600000000", resume.Html);
        Assert.DoesNotContain("ps4" + tag, resume.Html);
        Assert.DoesNotContain("btn_look_contact", resume.Html);
        Assert.Equal(1, Convert.ToInt32(site.Sql("SELECT lookcount FROM Person_Basemeans WHERE pname=@p0", "ps4" + tag)));
        Assert.Contains("<h1>简历人" + tag, b.Get("PersonHome/Resume.aspx?pname=ps3" + tag).Html);
    }

    [Fact]
    public void V19_NoSuchResume()
    {
        Assert.Equal("该会员还未填写求职意向", new Browser(site).Get("PersonHome/Resume.aspx?id=99999999").Alert);
    }

    /// <summary>A company whose service package gives free downloads of resumes newer than <paramref name="baoTime"/> days
    /// and <paramref name="quota"/> more (rows as the registration leaves them, the registration's 10 posts), signed in through /login.aspx.</summary>
    Browser CompanySignedIn(string pname, int baoTime, int quota)
    {
        site.Sql("INSERT INTO Company_Login (qyname, qypwd, regtime, isPast, baotimetype, baoTime, lxfs_time, serverTime, baoCount) VALUES (@p0, @p1, getdate(), 1, N'普通服务', @p2, @p3, getdate(), 10);" +
             "INSERT INTO Company_Basemeans (pname, qyname, qydizhi, qylxr, yyzz, isPast, famous, overtime) VALUES (@p0, @p0, N'路1号', N'赵六', 'yz', 1, 1, getdate())",
             pname, Site.Md5("pw"), baoTime, quota);
        return SignIn("company", pname);
    }

    [Fact]
    public void V19_CompanyDownloadsContact()
    {
        int id = Seeker("ps5" + tag, "下载" + tag);
        var b = CompanySignedIn("cd" + tag, 30, 0);
        var resume = b.Get($"PersonHome/Resume.aspx?id={id}");
        Assert.Contains("btn_look_contact_by_download", resume.Html);
        Assert.DoesNotContain("13600000000", resume.Html);
        Assert.Contains("13600000000", b.Post(resume, null, "btn_look_contact_by_download").Html);
        // once downloaded, the contact details show at once
        Assert.Contains("13600000000", b.Get($"PersonHome/Resume.aspx?id={id}").Html);
    }

    [Fact]
    public void V19_QuotaThenBalance()
    {
        int first = Seeker("ps6" + tag, "配额" + tag), second = Seeker("ps7" + tag, "余额" + tag);
        var b = CompanySignedIn("cq" + tag, 0, 1);
        Assert.Contains("13600000000", b.Post(b.Get($"PersonHome/Resume.aspx?id={first}"), null, "btn_look_contact_by_download").Html);
        Assert.Equal(0, Convert.ToInt32(site.Sql("SELECT lxfs_time FROM Company_Login WHERE qyname=@p0", "cq" + tag)));
        var refused = b.Post(b.Get($"PersonHome/Resume.aspx?id={second}"), null, "btn_look_contact_by_download");
        Assert.Equal("下载本简历需要支付[1]点，您的余额不足，请充值！", refused.Alert);
        Assert.DoesNotContain("13600000000", refused.Html);
    }
}
