using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>The job seeker's jobs (P01–P18, A02, A03): each test registers its own seeker through the wizard.</summary>
[Collection("site")]
public class PersonTests
{
    readonly Site site;
    public PersonTests(Site site) => this.site = site;

    static string Unique(string prefix) => prefix + Random.Shared.Next(100000, 999999);
    static string Mobile() => "139" + Random.Shared.Next(10000000, 99999999);

    /// <summary>A company and one open job of it; returns the job's id.</summary>
    int SeedPost(string company, string job) => Convert.ToInt32(site.Sql(
        "if not exists (select 1 from Company_Basemeans where pname=@p0) insert into Company_Basemeans (pname, qyname, qycltime, famous, isPast) values (@p0, @p1, getdate(), 1, 1);" +
        "insert into invite_info (zpzw, qyname, zpemail, overtime, uptime) values (@p2, @p0, '', dateadd(day, 30, getdate()), getdate()); select @@IDENTITY",
        company, company + "有限公司", job));

    /// <summary>Signs in through the old pages' login box (PageTop on /Person/reg.aspx): it writes the "User" cookie and
    /// sends the browser to the host's /Person/Default.aspx without the port, which is not followed here.</summary>
    void OldSignIn(Browser b, string name, string pwd)
    {
        try { b.Post(b.Get("Person/reg.aspx"), new Dictionary<string, string> { ["P_Name"] = name, ["P_Pwd"] = pwd }, "P_Button"); } catch (HttpRequestException) { }
        Assert.Equal("name=" + name, b.Cookies.GetCookies(new Uri(site.Url))["User"]?.Value);
    }

    /// <summary>GETs <paramref name="url"/> with the browser's cookies without following a redirect; returns where it points.</summary>
    static string Location(Browser b, string url)
    {
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies, AllowAutoRedirect = false });
        return http.GetAsync(url).Result.Headers.Location?.ToString();
    }

    /// <summary>A QQ round trip as the browser makes it: the page sends to QQ, the user (QQ number uin) allows it, QQ sends
    /// back to the page's callback with a code. The pages name their callback on the host without the port, so the
    /// callback's path and query are asked of the site here.</summary>
    string QQRoundTrip(Browser b, string start, string uin)
    {
        string authorize = Location(b, site.Url + "/" + start);
        Assert.StartsWith("http://127.0.0.1:", authorize);
        var back = new Uri(Location(b, authorize + "&uin=" + uin));
        return back.PathAndQuery.TrimStart('/');
    }

    /// <summary>Posts a plain form (the pages' ajax calls) with the browser's cookies and returns the answer.</summary>
    string Ajax(Browser b, string url, params (string, string)[] form)
    {
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies }) { BaseAddress = new Uri(site.Url + "/") };
        return http.PostAsync(url, new FormUrlEncodedContent(form.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2)))).Result.Content.ReadAsStringAsync().Result;
    }

    /// <summary>The control name a LinkButton with this text posts back as (its __doPostBack target).</summary>
    static string Target(Page page, string text, int index = 0) =>
        Regex.Match(page.Doc.QuerySelectorAll("a").Where(a => a.TextContent.Trim() == text).ElementAt(index).GetAttribute("href"), @"__doPostBack\('([^']+)'").Groups[1].Value;

    /// <summary>The msg of a page's JSON answer ({"code":..,"msg":..}).</summary>
    static string Msg(string json) => System.Text.Json.JsonDocument.Parse(json).RootElement.GetProperty("msg").GetString();

    static Dictionary<string, string> Image(string name) => new() { [name + ".x"] = "1", [name + ".y"] = "1" };

    /// <summary>The SMS code the stand-in wrote last for this number (~/App_Data/sms.txt).</summary>
    string SmsCode(string mobile) =>
        Regex.Matches(File.ReadAllText(Path.Combine(site.SiteRoot, "App_Data", "sms.txt")), mobile + @"\t\d+\t#code#=(\d+)").Last().Groups[1].Value;

    /// <summary>P01's phone step: SMS code, check it, create the account (signed in as the mobile number).</summary>
    Browser Register(string mobile, string pwd = "abc123")
    {
        var b = new Browser(site);
        // 个人注册 on the home page leads to the phone step's box, whose buttons post these two actions
        var box = b.Get(b.Get("").Doc.QuerySelector("a[href$='/Person/Register/Register.aspx']").GetAttribute("href").TrimStart('/'));
        Assert.NotNull(box.Doc.QuerySelector("#phoneYzm input[name=yzmval]"));
        Assert.Contains("\"code\":0", Ajax(b, "Person/Register/Register.aspx?action=sendYZM", ("user_login", mobile), ("user_pwd", pwd)));
        Assert.Contains("\"code\":0", Ajax(b, "Person/Register/Register.aspx?action=yzm", ("yzmval", SmsCode(mobile))));
        var page = b.Get("Person/Register/Register.aspx");
        Assert.Equal(mobile, page.Doc.QuerySelector("input[name=phone]").GetAttribute("value"));
        Assert.Contains("\"code\":0", Ajax(b, "Person/Register/Register.aspx?action=phoneReg", ("username", mobile), ("pwd", pwd)));
        return b;
    }

    [Fact]
    public void P01_register_wizard_phone_profile_education_willjob()
    {
        string mobile = Mobile();
        var b = Register(mobile);
        var page = b.Get("Person/Register/Profile.aspx");
        var profile = Profile(mobile);
        // A harmless mistake: no height; the page says so and stays.
        var bad = b.PostMultipart(page, new Dictionary<string, string>(profile) { ["t_ShenGao"] = "" }.Concat(Image("UC_EditProfile1$btn_save")).ToDictionary());
        Assert.Contains("请填写身高", bad.Html);
        page = b.PostMultipart(page, profile.Concat(Image("UC_EditProfile1$btn_save")).ToDictionary());
        Assert.EndsWith("/Person/Register/Education.aspx", page.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        // Two schools, then on to the resume.
        foreach (var school in new[] { "第一中学", "北京大学" })
        {
            page = b.Post(page, new Dictionary<string, string> { ["__EVENTTARGET"] = Target(page, "添加教育经历") });
            page = b.Post(page, new Dictionary<string, string> { ["t_from"] = "2008-09", ["t_to"] = "2012-07", ["t_school_name"] = school, ["t_Profession"] = "计算机",
                ["ddl_edu$hd_Value"] = "6", ["ddl_edu$hd_Text"] = "本科", ["__EVENTTARGET"] = Target(page, "保存") });
        }
        Assert.Contains("第一中学", page.Html);
        Assert.Contains("北京大学", page.Html);
        page = b.Post(page, Image("btn_save"));
        Assert.EndsWith("/CreateResumeSuccessfully.aspx", page.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        page = b.Get("Person/Register/AddWillJob.aspx");
        page = b.Post(page, WillJob("1").Concat(Image("btn_save")).ToDictionary());
        Assert.EndsWith("/AddWillJobSuccessfully.aspx", page.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public void P01_sms_code_wrong_or_number_taken_is_refused()
    {
        string mobile = Mobile();
        var b = new Browser(site);
        Assert.Contains("\"code\":0", Ajax(b, "Person/Register/Register.aspx?action=sendYZM", ("user_login", mobile), ("user_pwd", "abc123")));
        string code = SmsCode(mobile);
        Assert.Null(b.Cookies.GetCookies(new Uri(site.Url))["yzm"]); // the code stays on the server
        Assert.Contains("\"code\":-1", Ajax(b, "Person/Register/Register.aspx?action=yzm", ("yzmval", "x" + SmsCode(mobile))));
        Assert.Contains("\"code\":-1", Ajax(b, "Person/Register/Register.aspx?action=phoneReg", ("username", mobile), ("pwd", "abc123"))); // no account before the code checks
        Register(mobile);
        // Taken meanwhile in another browser: this one's code still checks, but the account is not made twice.
        Assert.Contains("\"code\":0", Ajax(b, "Person/Register/Register.aspx?action=yzm", ("yzmval", code)));
        Assert.Contains("\"code\":-1", Ajax(b, "Person/Register/Register.aspx?action=phoneReg", ("username", mobile), ("pwd", "abc123")));
        Assert.Contains("\"code\":-1", Ajax(new Browser(site), "Person/Register/Register.aspx?action=sendYZM", ("user_login", mobile), ("user_pwd", "abc123")));
    }

    static Dictionary<string, string> Profile(string mobile) => new()
    {
        ["t_RealName"] = "张三", ["DDL_Sex"] = "男", ["t_ShenGao"] = "175", ["t_Birthday"] = "1990-01-02",
        ["DDL_PersonNowStatus$hd_Value"] = "1", ["DDL_PoliticalLandscapeID$hd_Value"] = "1", ["DDL_EducationTypeID$hd_Value"] = "6",
        ["DDL_Langid$hd_Value"] = "1", ["DDL_WorkYears$hd_Value"] = "1", ["DDL_Langlevel"] = "良好", ["t_School"] = "北京大学",
        ["t_Professional"] = "计算机", ["t_Nengli"] = "编程", ["t_Mobile"] = mobile, ["pEmail"] = mobile + "@example.com",
    };

    static Dictionary<string, string> WillJob(string job) => new Dictionary<string, string> { ["DDL_Jobtype$hd_Value"] = "1", ["DDL_SalaryTypeID$hd_Value"] = "1",
        ["DDL_TradeID$hd_Value"] = "1", ["DDL_JobID$hd_Value"] = job, ["DDL_CompanyTypeID$hd_Value"] = "1", ["DDL_CanGoWorkStatus$hd_Value"] = "1" };

    [Fact]
    public void P03_back_office_shows_the_signed_in_seeker()
    {
        string mobile = Mobile();
        var b = Register(mobile);
        b.PostMultipart(b.Get("Person/Register/Profile.aspx"), Profile(mobile).Concat(Image("UC_EditProfile1$btn_save")).ToDictionary());
        var page = b.Get("Person/Default.aspx");
        Assert.Equal(HttpStatusCode.OK, page.Status);
        Assert.Contains(mobile, page.Html);
        Assert.Equal("普通用户", page.Doc.QuerySelector("[id$=l_now_account_status]").TextContent);
        // Signed out, the back office sends to the login page.
        Assert.Contains("/login.aspx", new Browser(site).Get("Person/Profile/Default.aspx").Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public void P04_edit_profile_saves_and_shows_it_again()
    {
        string mobile = Mobile();
        var b = Register(mobile);
        var page = b.Get("Person/Profile/Default.aspx");
        var bad = b.PostMultipart(page, new Dictionary<string, string>(Profile(mobile)) { ["t_Birthday"] = "not a date" }.Concat(Image("ctl00$MainContent$UC_EditProfile1$btn_save")).ToDictionary());
        Assert.Contains("生日格式不正确", bad.Html);
        page = b.PostMultipart(page, new Dictionary<string, string>(Profile(mobile)) { ["t_RealName"] = "李四" }.Concat(Image("ctl00$MainContent$UC_EditProfile1$btn_save")).ToDictionary());
        Assert.Contains("个人信息已经保存", page.Html);
        page = b.Get("Person/Profile/Default.aspx");
        Assert.Equal("李四", page.Doc.QuerySelector("input[name$=t_RealName]").GetAttribute("value"));
        Assert.Equal("175", page.Doc.QuerySelector("input[name$=t_ShenGao]").GetAttribute("value"));
    }

    [Fact]
    public void P05_education_and_work_history()
    {
        var b = Register(Mobile());
        var page = b.Get("Person/Profile/EducationHistory.aspx");
        page = b.Post(page, new Dictionary<string, string> { ["__EVENTTARGET"] = Target(page, "添加教育经历") });
        page = b.Post(page, new Dictionary<string, string> { ["t_from"] = "2008-09", ["t_to"] = "2012-07", ["t_school_name"] = "北京大学", ["t_Profession"] = "数学",
            ["ddl_edu$hd_Value"] = "6", ["ddl_edu$hd_Text"] = "本科", ["__EVENTTARGET"] = Target(page, "保存") });
        Assert.Contains("北京大学", b.Get("Person/Profile/EducationHistory.aspx").Html);
        page = b.Get("Person/Profile/WorkHistory.aspx");
        var work = new Dictionary<string, string> { ["t_from"] = "2012-08", ["t_to"] = "2015-01", ["t_CompanyName"] = "甲公司", ["t_Department"] = "研发部",
            ["t_Introduce"] = "写代码", ["ddl_CompanyTrade$hd_Value"] = "1", ["ddl_CompanyTrade$hd_Text"] = "IT", ["ddl_CompanyType$hd_Value"] = "1",
            ["ddl_CompanyType$hd_Text"] = "民营", ["ddl_JobTree$hd_Value"] = "1", ["ddl_JobTree$hd_Text"] = "程序员" };
        foreach (var company in new[] { "甲公司", "乙公司" })
        {
            page = b.Post(page, new Dictionary<string, string> { ["__EVENTTARGET"] = Target(page, "添加工作经历") });
            page = b.Post(page, new Dictionary<string, string>(work) { ["t_CompanyName"] = company, ["__EVENTTARGET"] = Target(page, "保存") });
        }
        // A harmless mistake: no trade chosen; nothing is saved.
        page = b.Post(page, new Dictionary<string, string> { ["__EVENTTARGET"] = Target(page, "添加工作经历") });
        page = b.Post(page, new Dictionary<string, string>(work) { ["t_CompanyName"] = "丙公司", ["ddl_CompanyTrade$hd_Value"] = "", ["__EVENTTARGET"] = Target(page, "保存") });
        Assert.Contains("请选择公司所属行业", page.Html);
        page = b.Get("Person/Profile/WorkHistory.aspx");
        Assert.Contains("甲公司", page.Html);
        Assert.Contains("乙公司", page.Html);
        Assert.DoesNotContain("丙公司", page.Html);
    }

    [Fact]
    public void P07_P08_resumes_add_list_and_preview()
    {
        string mobile = Mobile();
        var b = Register(mobile);
        var page = b.Get("Person/WillJob/Add.aspx");
        var bad = b.Post(page, new Dictionary<string, string>(WillJob("1")) { ["DDL_Jobtype$hd_Value"] = "" }.Concat(Image("ctl00$MainContent$btn_add")).ToDictionary());
        Assert.Contains("请选择工作性质", bad.Html);
        b.Post(page, WillJob("1").Concat(Image("ctl00$MainContent$btn_add")).ToDictionary());
        page = b.Post(b.Get("Person/WillJob/Add.aspx"), WillJob("2").Concat(Image("ctl00$MainContent$btn_add")).ToDictionary());
        Assert.EndsWith("/person/willjob/default.aspx", page.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Equal(2, page.Doc.QuerySelectorAll("span.resume").Length);
        // Edit the first resume: another job; a harmless mistake (no job chosen) is refused first.
        string id = Regex.Match(page.Html, @"Edit\.aspx\?id=(\d+)").Groups[1].Value;
        var edit = b.Get("Person/WillJob/Edit.aspx?id=" + id);
        Assert.Contains("请选择期望职位", b.Post(edit, new Dictionary<string, string>(WillJob("3")) { ["DDL_JobID$hd_Value"] = "" }.Concat(Image("ctl00$MainContent$UC_Edit1$btn_save")).ToDictionary()).Html);
        Assert.Contains("求职简历已经保存", b.Post(edit, WillJob("3").Concat(Image("ctl00$MainContent$UC_Edit1$btn_save")).ToDictionary()).Html);
        page = b.Get("Person/Profile/GoPreview.aspx");
        Assert.Contains("/PersonHome/PreviewResume.aspx", page.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Equal(2, page.Doc.QuerySelectorAll("div.willjob").Length);
        Assert.Contains(mobile, page.Doc.QuerySelector("div.contact").TextContent);
    }

    /// <summary>A 1x1 PNG.</summary>
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC");

    [Fact]
    public void P06_upload_photo()
    {
        var b = Register(Mobile());
        var page = b.Get("Person/Profile/Photo.aspx");
        Assert.Contains("请选择要上传的照片", b.PostMultipart(page, Image("ctl00$MainContent$btn_save")).Html);
        page = b.PostMultipart(page, Image("ctl00$MainContent$btn_save"), "file_Picture", "me.png", Png);
        Assert.Contains("照片已经上传", page.Html);
        string src = page.Doc.QuerySelector("img[id$=img_face]").GetAttribute("src");
        Assert.DoesNotContain("default_face", src);
        Assert.Equal(HttpStatusCode.OK, b.Get(src.TrimStart('/')).Status);
        // The video CV: the page's button posts the chosen file (cv.mp4) to the upload handler as its script types it
        // (a browser sends video/mp4 for a bare file), then records the file name the handler answers.
        string script = b.Get("Person/Profile/VCR.aspx").Doc.QuerySelector("input[value=上传视频简历]").GetAttribute("onclick");
        string type = Regex.Match(script, @"type:'([^']+)'") is { Success: true } t ? t.Groups[1].Value : "video/mp4";
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies }) { BaseAddress = new Uri(site.Url + "/") };
        var file = new ByteArrayContent(new byte[] { 0, 0, 0, 24, 102, 116, 121, 112 }) { Headers = { { "Content-Type", type } } };
        string name = http.PostAsync(Regex.Match(script, @"x\.open\('POST','/([^']+)'").Groups[1].Value, new MultipartFormDataContent { { file, "Filedata", "cv.mp4" } }).Result.Content.ReadAsStringAsync().Result;
        Assert.Matches(@"^\d+\.mp4$", name);
        Assert.Equal("1", b.Get("Person/Profile/VCR.aspx?action=addvcr&path=/Person/UpVideo/" + name).Html.Trim());
        Assert.Equal("2", b.Get("Person/Profile/VCR.aspx?action=addvcr&path=/Person/UpVideo/" + name).Html.Trim());
        Assert.Equal("/Person/UpVideo/" + name, b.Get("Person/Profile/VCR.aspx").Doc.QuerySelector("video").GetAttribute("src"));
        Assert.Equal(HttpStatusCode.OK, b.Get("Person/UpVideo/" + name).Status);
    }

    /// <summary>The job's page (CompanyHome/Post.aspx) as the seeker opens it from a job list.</summary>
    Page JobPage(Browser b, string company, int job) => b.Get("companyhome/post.aspx?pn=" + company + "&id=" + job);

    /// <summary>Submits the job page's apply form (a GET form) with the resume <paramref name="wid"/> chosen in its list.</summary>
    static Page Apply(Browser b, Page job, string wid)
    {
        var form = job.Doc.QuerySelector("#form_apply");
        Assert.Contains(form.QuerySelectorAll("select[name=wid] option"), o => o.GetAttribute("value") == wid);
        var fields = form.QuerySelectorAll("input[type=hidden]").Select(i => i.GetAttribute("name") + "=" + Uri.EscapeDataString(i.GetAttribute("value"))).Append("wid=" + wid);
        return b.Get(form.GetAttribute("action").TrimStart('/') + "?" + string.Join("&", fields));
    }

    /// <summary>Follows the job page's favourite link.</summary>
    static Page Favourite(Browser b, Page job) =>
        b.Get(job.Doc.QuerySelectorAll("a").Single(a => a.TextContent == "收藏职位").GetAttribute("href").TrimStart('/'));

    [Fact]
    public void P09_apply_for_jobs_and_track_them()
    {
        var b = Register(Mobile());
        string company = Unique("co");
        int job1 = SeedPost(company, "会计"), job2 = SeedPost(company, "出纳");
        Assert.Empty(JobPage(b, company, job1).Doc.QuerySelectorAll("#form_apply option"));
        var page = b.Post(b.Get("Person/WillJob/Add.aspx"), WillJob("1").Concat(Image("ctl00$MainContent$btn_add")).ToDictionary());
        string wid = Regex.Match(page.Html, @"Edit\.aspx\?id=(\d+)").Groups[1].Value;
        // with a job intention the company's page shows its numbers as images, the image alone
        Assert.DoesNotContain("Exception", b.Get(b.Get("companyhome/company.aspx?pn=" + company).Doc.QuerySelector("img[src*=ShowPhone]").GetAttribute("src").TrimStart('/')).Html);
        Assert.Contains("您的简历已经提交成功", Apply(b, JobPage(b, company, job1), wid).Html);
        Assert.Contains("您已经发送过该记录了", Apply(b, JobPage(b, company, job1), wid).Html);
        Assert.Contains("您的简历已经提交成功", Apply(b, JobPage(b, company, job2), wid).Html);
        page = b.Get("Person/Job/Apply.aspx");
        var rows = page.Doc.QuerySelectorAll("span.apply").Select(x => x.TextContent).ToList();
        Assert.Equal(2, rows.Count);
        Assert.Contains(rows, r => r.Contains("会计") && r.Contains(company + "有限公司") && r.Contains("申请中"));
        Assert.Contains(rows, r => r.Contains("出纳"));
        page = b.Post(page, new Dictionary<string, string> { ["__EVENTTARGET"] = Target(page, "删除") });
        Assert.Single(page.Doc.QuerySelectorAll("span.apply"));
        Register(Mobile()).Post(page, new Dictionary<string, string> { ["__EVENTTARGET"] = Target(page, "删除") }); // under another seeker's sign-in
        Assert.Single(b.Get("Person/Job/Apply.aspx").Doc.QuerySelectorAll("span.apply"));
    }

    [Fact]
    public void P10_favourite_jobs()
    {
        var b = Register(Mobile());
        string company = Unique("co");
        int job1 = SeedPost(company, "司机"), job2 = SeedPost(company, "厨师");
        var page = b.Post(b.Get("Person/WillJob/Add.aspx"), WillJob("1").Concat(Image("ctl00$MainContent$btn_add")).ToDictionary());
        string wid = Regex.Match(page.Html, @"Edit\.aspx\?id=(\d+)").Groups[1].Value;
        Assert.Contains("收藏企业资料成功", Favourite(b, JobPage(b, company, job1)).Html);
        Assert.Contains("您已经收藏过该记录了", Favourite(b, JobPage(b, company, job1)).Html);
        Assert.Contains("收藏企业资料成功", Favourite(b, JobPage(b, company, job2)).Html);
        page = b.Get("Person/Job/Favorite.aspx");
        Assert.Equal(2, page.Doc.QuerySelectorAll("span.favorite").Length);
        // A kept job is applied for from the list: its 申请 link opens the job's apply form.
        string apply = page.Doc.QuerySelectorAll("a").First(a => a.TextContent == "申请").GetAttribute("href");
        Assert.Contains("您的简历已经提交成功", Apply(b, b.Get(apply.TrimStart('/')), wid).Html);
        page = b.Post(page, new Dictionary<string, string> { ["__EVENTTARGET"] = Target(page, "删除") });
        Assert.Single(page.Doc.QuerySelectorAll("span.favorite"));
        Register(Mobile()).Post(page, new Dictionary<string, string> { ["__EVENTTARGET"] = Target(page, "删除") }); // under another seeker's sign-in
        Assert.Single(b.Get("Person/Job/Favorite.aspx").Doc.QuerySelectorAll("span.favorite"));
    }

    [Fact]
    public void P11_answer_interview_invitations()
    {
        string mobile = Mobile();
        var b = Register(mobile);
        var page = b.Post(b.Get("Person/WillJob/Add.aspx"), WillJob("1").Concat(Image("ctl00$MainContent$btn_add")).ToDictionary());
        int wid = int.Parse(Regex.Match(page.Html, @"Edit\.aspx\?id=(\d+)").Groups[1].Value);
        // A company (registered and verified by other jobs) with two jobs invites the seeker from the resume page, once for each job.
        string company = Unique("co");
        site.Sql("insert into Company_Login (qyname, qypwd, regtime, isPast, baotimetype, baoTime, lxfs_time) values (@p0, @p1, getdate(), 1, N'普通服务', 30, 0);" +
            "insert into Company_Basemeans (pname, qyname, qydizhi, qylxr, yyzz, isPast, famous, qycltime) values (@p0, @p2, N'路1号', N'赵六', 'yz', 1, 1, getdate())", company, Site.Md5("pw"), company + "有限公司");
        var co = new Browser(site);
        co.Post(co.Get("login.aspx"), new Dictionary<string, string> { ["t_login_p_uid_company"] = company, ["t_login_p_psw_company"] = "pw" }, "btn_company_signin");
        foreach (var job in new[] { "保安", "保洁" })
        {
            string post = SeedPost(company, job).ToString();
            var resume = co.Get("PersonHome/Resume.aspx?id=" + wid);
            Assert.Contains("面试邀请已经发出", co.Post(resume, new Dictionary<string, string> { ["ddl_post"] = post }, "btn_invite").Html);
        }
        page = b.Get("Person/Job/Invitation.aspx");
        Assert.Equal(2, page.Doc.QuerySelectorAll("span.invitation").Length);
        page = b.Post(page, new Dictionary<string, string> { ["__EVENTTARGET"] = Target(page, "接受面试") });
        page = b.Post(page, new Dictionary<string, string> { ["__EVENTTARGET"] = Target(page, "拒绝邀请", 1) });
        var rows = page.Doc.QuerySelectorAll("span.invitation").Select(x => x.TextContent).ToList();
        Assert.Contains(rows, r => Regex.IsMatch(r, @"公司\s+同意面试\s"));
        Assert.Contains(rows, r => Regex.IsMatch(r, @"公司\s+拒绝面试\s"));
        // The same page's button under another seeker's sign-in (a shared computer) leaves this seeker's answer as it is.
        Register(Mobile()).Post(page, new Dictionary<string, string> { ["__EVENTTARGET"] = Target(page, "拒绝邀请", 0) });
        Assert.Contains(b.Get("Person/Job/Invitation.aspx").Doc.QuerySelectorAll("span.invitation"), r => Regex.IsMatch(r.TextContent, @"公司\s+同意面试\s"));
    }

    [Fact]
    public void P14_change_password_and_sign_out()
    {
        var b = Register(Mobile(), "abc123");
        var page = b.Get("Person/Account/password.aspx");
        var form = new Dictionary<string, string> { ["t_old_passsword"] = "wrong1", ["t_new_passsword"] = "xyz789", ["t_new_passsword2"] = "xyz789" };
        Assert.Contains("密码修改失败", b.Post(page, form.Concat(Image("ctl00$MainContent$btn_save")).ToDictionary()).Html);
        form["t_old_passsword"] = "abc123";
        Assert.Contains("密码修改成功", b.Post(page, form.Concat(Image("ctl00$MainContent$btn_save")).ToDictionary()).Html);
        // The old password no longer passes; the new one does.
        Assert.Contains("密码修改失败", b.Post(page, form.Concat(Image("ctl00$MainContent$btn_save")).ToDictionary()).Html);
        form["t_old_passsword"] = "xyz789";
        Assert.Contains("密码修改成功", b.Post(page, form.Concat(Image("ctl00$MainContent$btn_save")).ToDictionary()).Html);
        b.Get("Person/Login_Out.aspx");
        Assert.Contains("/login.aspx", b.Get("Person/Default.aspx").Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public void P14_old_page_changes_password_and_safety_question()
    {
        string mobile = Mobile();
        Register(mobile, "abc123");
        var b = new Browser(site);
        OldSignIn(b, mobile, "abc123");
        var page = b.Get("Person/EditPwds.aspx");
        Assert.Equal(mobile, page.Doc.QuerySelector("input[name$=TextBox1]").GetAttribute("value"));
        var form = new Dictionary<string, string> { ["TextBox2"] = "我的小学", ["TextBox3"] = "一小", ["TextBox4"] = "wrong1", ["TextBox5"] = "new789", ["TextBox6"] = "new789" };
        Assert.Equal("旧密码错误，修改未成功！", b.Post(page, form, "Button1").Alert);
        form["TextBox4"] = "abc123";
        Assert.Equal("修改成功！", b.Post(page, form, "Button1").Alert);
        Assert.Equal("我的小学", b.Get("Person/EditPwds.aspx").Doc.QuerySelector("input[name$=TextBox2]").GetAttribute("value"));
        OldSignIn(new Browser(site), mobile, "new789");
    }

    [Fact]
    public void P02_old_pages_sign_in_and_fill_basic_data()
    {
        string mobile = Mobile();
        Register(mobile, "abc123");
        var b = new Browser(site);
        var page = b.Get("Person/reg.aspx");
        Assert.Contains("reg_Basemeans.aspx", page.Html);
        Assert.Contains("用户名或密码错误", b.Post(page, new Dictionary<string, string> { ["P_Name"] = mobile, ["P_Pwd"] = "nope" }, "P_Button").Html);
        OldSignIn(b, mobile, "abc123");
        page = b.Get("Person/reg_Basemeans.aspx");
        page = b.PostMultipart(page, new Dictionary<string, string> { ["TextBox1"] = "王五", ["RadioButtonList3"] = "女", ["TextBox17"] = mobile + "@example.com",
            ["TextBox8"] = "清华大学", ["Button2"] = "保存" });
        Assert.Contains("个人基本资料修改完成", page.Html);
        page = b.Get("Person/reg_Basemeans.aspx");
        Assert.Equal("王五", page.Doc.QuerySelector("input[name$=TextBox1]").GetAttribute("value"));
        Assert.Equal("清华大学", page.Doc.QuerySelector("input[name$=TextBox8]").GetAttribute("value"));
        Assert.Equal("发送拒绝通知", Follow(b, page, "应聘记录").Doc.QuerySelector("input[name$=Button1]").GetAttribute("value"));
    }

    /// <summary>A company account of C01 (verified by the admin), signed in through /login.aspx.</summary>
    Browser Company(string company)
    {
        site.Sql("insert into Company_Login (qyname, qypwd, regtime, isPast, baotimetype, baoTime, lxfs_time, baoCount, serverTime) values (@p0, @p1, getdate(), 1, N'普通服务', 30, 0, 10, dateadd(year, 1, getdate()));" +
            "insert into Company_Basemeans (pname, qyname, qydizhi, qylxr, yyzz, isPast, famous, qycltime) values (@p0, @p2, N'路1号', N'赵六', 'yz', 1, 1, getdate())", company, Site.Md5("pw"), company + "有限公司");
        var co = new Browser(site);
        co.Post(co.Get("login.aspx"), new Dictionary<string, string> { ["t_login_p_uid_company"] = company, ["t_login_p_psw_company"] = "pw" }, "btn_company_signin");
        return co;
    }

    /// <summary>Follows the link with this text on the page.</summary>
    static Page Follow(Browser b, Page page, string text) =>
        b.Get(page.Doc.Links.First(a => a.TextContent.Trim() == text).GetAttribute("href").TrimStart('/'));

    [Fact]
    public void P12_companies_that_viewed_the_resume()
    {
        var b = Register(Mobile());
        var page = b.Post(b.Get("Person/WillJob/Add.aspx"), WillJob("1").Concat(Image("ctl00$MainContent$btn_add")).ToDictionary());
        string href = "/PersonHome/Resume.aspx?id=" + Regex.Match(page.Html, @"Edit\.aspx\?id=(\d+)").Groups[1].Value;
        // Two companies open the resume from the latest talent list; the same company again that day adds no notice.
        string c1 = Unique("co"), c2 = Unique("co");
        foreach (var co in new[] { Company(c1), Company(c2) })
            for (int i = 0; i < 2; i++)
                Assert.Equal(HttpStatusCode.OK, co.Get(co.Get("CompanyDH/Latest.aspx").Doc.Links.First(a => a.GetAttribute("href") == href).GetAttribute("href").TrimStart('/')).Status);
        page = Follow(b, b.Get("Person/Default.aspx"), "谁看过我");
        var rows = page.Doc.QuerySelectorAll("span.soldaria").Select(s => s.TextContent).ToList();
        Assert.Equal(2, rows.Count);
        Assert.Contains(rows, r => r.Contains(c1 + "有限公司"));
        Assert.Contains(rows, r => r.Contains(c2 + "有限公司"));
        page = b.Post(page, new Dictionary<string, string> { ["__EVENTTARGET"] = Target(page, "删除") });
        Assert.Single(page.Doc.QuerySelectorAll("span.soldaria"));
    }

    [Fact]
    public void P13_ask_a_company_and_read_its_answer()
    {
        var b = Register(Mobile());
        string company = Unique("co");
        var co = Company(company);
        int post = SeedPost(company, "文员");
        // The seeker asks on the job page; the company answers from its dashboard's 回复 link.
        var job = JobPage(b, company, post);
        Assert.Contains("'咨询内容不要少于5个字'", b.Post(job, new Dictionary<string, string> { ["t_GuestBook_Message"] = "在吗" }, "btn_write_notebook").Html);
        Assert.Contains("'咨询已经发送给企业，请等待企业的回复'", b.Post(job, new Dictionary<string, string> { ["t_GuestBook_Message"] = "还招人吗，工资多少" }, "btn_write_notebook").Html);
        var reply = Follow(co, co.Get("company/"), "回复");
        Assert.Contains("已经回复", co.Post(reply, new Dictionary<string, string> { ["t_reply"] = "招，面议" }, "btn_save").Html);
        var notes = Follow(b, b.Get("Person/Default.aspx"), "留言").Doc.QuerySelectorAll("div.guestbook").ToList();
        Assert.Single(notes);
        Assert.Equal("还招人吗，工资多少", notes[0].QuerySelector("p.ask").TextContent);
        Assert.Equal("招，面议", notes[0].QuerySelector("p.answer").TextContent);
        Assert.Contains("文员", notes[0].TextContent);
    }

    /// <summary>The address an onclick asks with XMLHttpRequest, the chosen list item's value and text put in as the script does.</summary>
    static string XhrUrl(string onclick, string value, string text = "") =>
        Regex.Match(onclick, @"x\.open\('GET','(.*?),false\)").Groups[1].Value.TrimEnd('\'').Replace("'+w+'", value).Replace("'+d.value+'", value)
            .Replace("'+encodeURIComponent(d.options[d.selectedIndex].text)", Uri.EscapeDataString(text));

    [Fact]
    public void P15_take_a_headhunter_recommendation()
    {
        var b = Register(Mobile());
        var page = b.Post(b.Get("Person/WillJob/Add.aspx"), WillJob("1").Concat(Image("ctl00$MainContent$btn_add")).ToDictionary());
        string wid = Regex.Match(page.Html, @"Edit\.aspx\?id=(\d+)").Groups[1].Value;
        // A headhunter (registered by SMS, H01) with an open job of its own recommends it from the resume in the latest talent list.
        var h = new Browser(site);
        string hm = Mobile();
        Ajax(h, "lietou_Person/login.aspx?action=sendYZM", ("user_mobile", hm));
        Assert.Contains("注册成功", Msg(Ajax(h, "lietou_Person/login.aspx?action=zhuce", ("user_mobile", hm), ("verifyCode", SmsCode(hm)), ("user_pwd", "pw1"))));
        int post = SeedPost(Unique("co"), "销售经理");
        site.Sql("update invite_info set Hunter=(select id from Hunter_Person where login=@p0), ispast=0, jobtitle=zpzw where id=@p1", hm, post);
        string href = "/PersonHome/Resume.aspx?id=" + wid;
        var layer = Follow(h, h.Get(h.Get("CompanyDH/Latest.aspx").Doc.Links.First(a => a.GetAttribute("href") == href).GetAttribute("href").TrimStart('/')), "推荐职位");
        var job = layer.Doc.QuerySelectorAll("#tj_ddl option").First(o => o.GetAttribute("value") == post.ToString());
        layer.Doc.Forms[0].Remove();
        Assert.Equal("推荐完成", Msg(h.Post(layer, new Dictionary<string, string> { ["ddlID"] = job.GetAttribute("value"), ["ddlval"] = job.TextContent, ["message_context"] = "很适合你" }).Html));
        // The seeker takes it from the start page's 猎头推荐, once, and applies through the job's link.
        page = Follow(b, b.Get("Person/Default.aspx"), "猎头推荐");
        var rec = page.Doc.QuerySelector("div.hunterjob");
        Assert.Contains("很适合你", rec.TextContent);
        string accept = "Person/Job/" + XhrUrl(rec.QuerySelectorAll("a").First(a => a.TextContent == "接收推荐").GetAttribute("onclick"), wid);
        Assert.Contains("\"code\":0", b.Get(accept).Html);
        Assert.Contains("\"code\":-1", b.Get(accept).Html);
        Assert.Equal("已接收", Follow(b, b.Get("Person/Default.aspx"), "猎头推荐").Doc.QuerySelector("span.state").TextContent);
        page = b.Get(rec.QuerySelector("a[href*=lookJob_qt]").GetAttribute("href").TrimStart('/'));
        Assert.Equal("销售经理", page.Doc.QuerySelector("h1.job").TextContent);
        var resume = page.Doc.QuerySelectorAll("select option");
        string Send(int i) => "lietou_Person/" + XhrUrl(page.Doc.QuerySelector("input[value=应聘]").GetAttribute("onclick"), resume[i].GetAttribute("value"), resume[i].TextContent);
        Assert.Equal("请选择简历", Msg(b.Get(Send(0)).Html)); // 请选择: no resume of the seeker's
        Assert.Equal("已经发送过了", Msg(b.Get(Send(1)).Html)); // taking the recommendation sent it
    }

    /// <summary>Registers a seeker through the account form (/person/register/default.aspx) in browser <paramref name="b"/>.</summary>
    void RegisterAccount(Browser b, string user)
    {
        var page = b.Post(b.Get("Person/Register/Default.aspx"), new Dictionary<string, string> { ["t_Username"] = user, ["t_Pwd"] = "abc123",
            ["t_Pwd2"] = "abc123", ["T_Email"] = user + "@example.com", ["T_mobile"] = Mobile(), ["btn_register.x"] = "1", ["btn_register.y"] = "1" });
        Assert.EndsWith("/CreateAccountSuccessfully.aspx", page.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public void P16_referral_points_and_cash_out_request()
    {
        // A seeker with a doctorate (7 points) shares the referral link of the dashboard; three visitors open it and
        // register, the admin approves them (1 point each): 10 points, 1 yuan to cash out.
        string mobile = Mobile();
        var b = Register(mobile);
        b.PostMultipart(b.Get("Person/Register/Profile.aspx"), new Dictionary<string, string>(Profile(mobile)) { ["DDL_EducationTypeID$hd_Value"] = "8" }
            .Concat(Image("UC_EditProfile1$btn_save")).ToDictionary());
        string link = new Uri(Regex.Match(b.Get("Person/Default.aspx").Html, @"http://[^""'<\s]+action=promote[^""'<\s]+").Value).PathAndQuery.TrimStart('/');
        var admin = new Browser(site);
        var form = admin.Get("Admin/Default.aspx");
        admin.Get("Admin/ValidateCode.ashx");
        admin.Post(form, new Dictionary<string, string> { ["AdminName"] = "admin", ["AdminPassWord"] = "admin888",
            ["validate"] = admin.Cookies.GetCookies(new Uri(site.Url))["AdminLoginCode"].Value });
        for (int i = 0; i < 3; i++)
        {
            var visitor = new Browser(site);
            visitor.Get(link);
            string user = Unique("ref");
            RegisterAccount(visitor, user);
            var row = admin.Get("Admin/Person/Account.aspx").Doc.QuerySelectorAll("tr").First(r => r.TextContent.Contains(user));
            Assert.Equal("0", admin.Get("Admin/Person/" + row.QuerySelectorAll("a").Single(a => a.TextContent == "审核").GetAttribute("href")).Html.Trim());
        }
        var page = b.Get("Person/Pay.aspx");
        Assert.Equal("10", page.Doc.QuerySelector("#integral").TextContent);
        // The page's button posts the cash-out it shows.
        string money = Regex.Match(page.Html, @"money=(\d+)").Groups[1].Value;
        Assert.Equal("1", money);
        Assert.Contains("积分不够", Msg(Ajax(b, "Person/Pay.aspx?action=tixian", ("money", "0"), ("alipay", "a@example.com"))));
        Assert.Contains("已提交申请", Msg(Ajax(b, "Person/Pay.aspx?action=tixian", ("money", money), ("alipay", "a@example.com"))));
        Assert.Contains("已经申请了提现", Msg(Ajax(b, "Person/Pay.aspx?action=tixian", ("money", money), ("alipay", "a@example.com"))));
        Assert.Contains("a@example.com", b.Get("Person/Pay.aspx").Doc.QuerySelector("div.tixian").TextContent);
    }

    [Fact]
    public void P17_match_jobs_by_name()
    {
        // The match list only reads jobs (C06's rows): one a page, newest first, paged on through its own links.
        string job = Unique("职位");
        string c1 = Unique("co"), c2 = Unique("co");
        SeedPost(c1, job);
        SeedPost(c2, job);
        var b = Register(Mobile());
        var page = b.Get("Person/pipei_Company.aspx?zw=" + Uri.EscapeDataString(job));
        Assert.Contains(c2, page.Doc.QuerySelector("div.pipei").TextContent);
        page = b.Get(new Uri(page.Url, page.Doc.Links.First(a => a.TextContent == "下一页").GetAttribute("href")).PathAndQuery.TrimStart('/'));
        Assert.Contains(c1, page.Doc.QuerySelector("div.pipei").TextContent);
        Assert.Empty(b.Get("Person/pipei_Company.aspx?zw=" + Uri.EscapeDataString(job + "x")).Doc.QuerySelectorAll("div.pipei"));
    }

    [Fact]
    public void P18_career_test_needs_the_old_sign_in()
    {
        string mobile = Mobile();
        Register(mobile, "abc123");
        var b = new Browser(site);
        Assert.Contains("请登录后在进行评测", b.Get("PersonDH/Test_Index.aspx").Alert);
        OldSignIn(b, mobile, "abc123");
        var page = b.Get("PersonDH/Test_Index.aspx");
        Assert.NotNull(page.Doc.QuerySelector("#pingceTB a[href='Test_Index.aspx?id=1']"));
        page = b.Get("PersonDH/Test_Index.aspx?id=1");
        Assert.Null(page.Doc.QuerySelector("#pingceTB"));
        Assert.Equal("Test.aspx?id=1", page.Doc.QuerySelector("#pingceDIV iframe").GetAttribute("src"));
        // The test page itself (new UI): the list, then the chosen test in place of the list.
        Assert.NotNull(b.Get("PersonDH/Test.aspx").Doc.QuerySelector("a[href='Test.aspx?id=2']"));
        page = b.Get("PersonDH/Test.aspx?id=1");
        Assert.Null(page.Doc.QuerySelector("a[href='Test.aspx?id=2']"));
        Assert.Contains("职业测评 1", page.Doc.QuerySelector("div.test").TextContent);
    }

    [Fact]
    public void A02_bind_QQ_then_sign_in_with_it()
    {
        string mobile = Mobile(), uin = Random.Shared.Next(10000, 99999999).ToString();
        var b = Register(mobile);
        // Each QQ page names its callback on the site's host with its port. The bind link carries a state that its callback
        // checks: a callback that another browser's bind started binds nothing here.
        Assert.Contains("redirect_uri=" + site.Url + "/Person/updateQQ1.aspx&state=", Location(b, site.Url + "/Person/updateQQ.aspx"));
        Assert.Null(b.Get(QQRoundTrip(new Browser(site), "Person/updateQQ.aspx", uin)).Alert);
        var page = b.Get(QQRoundTrip(b, "Person/updateQQ.aspx", uin));
        Assert.Equal("重新绑定QQ成功", page.Alert);
        Assert.Contains("window.location='" + site.Url + "/Person/Default.aspx?token=", page.Html);

        var fresh = new Browser(site);
        Assert.Contains("redirect_uri=" + site.Url + "/InterLogin1.aspx&state=", Location(fresh, site.Url + "/InterLogin.aspx"));
        Assert.Null(Location(fresh, site.Url + "/" + QQRoundTrip(new Browser(site), "InterLogin.aspx", uin)));
        string landing = Location(fresh, site.Url + "/" + QQRoundTrip(fresh, "InterLogin.aspx", uin));
        Assert.StartsWith(site.Url + "/Person/Default.aspx?token=", landing);
        // The landing page signs in by the QQ token; under Mono the new cookie is not seen by the same request's
        // login check, which sends to the login page; the cookie is set, so the back office opens next.
        fresh.Get(new Uri(landing).PathAndQuery.TrimStart('/'));
        page = fresh.Get("Person/Default.aspx");
        Assert.Equal("/Person/Default.aspx", page.Url.AbsolutePath, ignoreCase: true);
        Assert.Contains(mobile, page.Html);

        // A QQ number that no seeker bound: the back office says so and sends to the seeker registration.
        var stranger = new Browser(site);
        landing = Location(stranger, site.Url + "/" + QQRoundTrip(stranger, "InterLogin.aspx", uin + "1"));
        page = stranger.Get(new Uri(landing).PathAndQuery.TrimStart('/'));
        Assert.Equal("您还未注册个人用户，请重新注册。或在主页手动登录后台重新申请绑定。", page.Alert);
        page = stranger.Get(Regex.Match(page.Html, @"window\.location='([^']+)'").Groups[1].Value);
        Assert.Equal(HttpStatusCode.OK, page.Status);
        Assert.NotNull(page.Doc.QuerySelector("input[name$=t_Username]"));
    }

    [Fact]
    public void A03_recover_a_forgotten_password_by_email()
    {
        // A seeker registered by phone (user name: the number) with an e-mail in the profile; a company registered
        // through the wizard (C01) with an e-mail other than its user name.
        string mobile = Mobile(), email = Unique("a03") + "@example.com", company = Unique("a03c"), cmail = company + "@example.com";
        Register(mobile, "old123");
        site.Sql("update Person_Basemeans set email=@p0 where pname=@p1", email, mobile);
        new CompanyJobsTests(site).Register(new Browser(site), company, Mobile());

        var m = new Browser(site);
        var page = m.Get(m.Get("").Doc.Links.First(a => a.TextContent == "找回密码").GetAttribute("href"));
        Assert.Contains("Email格式不正确", m.Post(page, new Dictionary<string, string> { ["t_Username"] = "nobody" }, "btn_get_password").Html);
        Assert.Contains("用户不存在", m.Post(page, new Dictionary<string, string> { ["t_Username"] = "x" + email }, "btn_get_password").Html);
        Assert.NotNull(m.Get("m/GetPwd.aspx?code=0000").Doc.QuerySelector("#p_email_link_error"));
        foreach (var (address, kind) in new[] { (email, "个人"), (cmail, "企业") })
        {
            Assert.Contains("找回密码邮件已发送", m.Post(page, new Dictionary<string, string> { ["t_Username"] = address, ["rb_usertype"] = kind }, "btn_get_password").Html);
            string body = Assert.Single(site.Mails(address), mail => mail.Subject.StartsWith("找回您在")).HtmlBody;
            string code = Regex.Match(body, @"/m/GetPwd\.aspx\?code=([0-9A-F]{32})", RegexOptions.IgnoreCase).Groups[1].Value;
            var change = m.Get("m/GetPwd.aspx?code=" + code);
            Assert.Null(change.Doc.QuerySelector("#p_step1"));
            Assert.Contains("两次填写密码不一致", m.Post(change, new Dictionary<string, string> { ["t_new_password"] = "new456", ["t_new_password2"] = "new457" }, "btn_change_password").Html);
            Assert.Contains("您的密码已经修改", m.Post(change, new Dictionary<string, string> { ["t_new_password"] = "new456", ["t_new_password2"] = "new456" }, "btn_change_password").Html);
        }
        OldSignIn(new Browser(site), mobile, "new456");
        var c = new Browser(site);
        c.Post(c.Get("login.aspx"), new Dictionary<string, string> { ["t_login_p_uid_company"] = company, ["t_login_p_psw_company"] = "new456" }, "btn_company_signin");
        Assert.NotNull(c.Cookies.GetCookies(new Uri(site.Url))["CompanyUser"]);
    }

}
