/*
 * Runs the company back office end to end over HTTP, driving pages through Browser sessions and
 * writing fixture rows straight into the database with site.Db and site.Sql. Most tests begin with
 * NewCompany, which runs Register: the licence upload, the captcha and the account form. That
 * leaves the session's cookie jar signed in as a fresh company. Seed, Resume and the inline
 * inserts give lists known rows. Each test then posts the pages' forms back and reads the script
 * messages through Says or Page.Alert. Every user, login and title is made distinct with Unique,
 * so the tests can share one site and database without colliding.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>The company back office: register, dashboard, profile, logo/licence/map, jobs, departments,
/// applications and invitations (C01-C09).</summary>
[Collection("site")]
public class CompanyJobsTests
{
    /// <summary>
    /// The shared fixture of the "site" collection; these tests use its Url, SiteRoot, Db, Sql,
    /// Date and Md5.
    /// </summary>
    readonly Site site;
    public CompanyJobsTests(Site site) { this.site = site; }

    /// <summary>
    /// The prefix plus the first 8 of the 32 hex digits of a new Guid in "N" form, e.g. "co" gives
    /// something like "co3f2a9c1b". This keeps names apart between runs, so the taken-name rule
    /// only fires where a test reuses a name on purpose.
    /// </summary>
    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
    /// <summary>
    /// Random.Next's upper bound is exclusive, so the tail is always 8 digits and the number 11,
    /// e.g. "13912345678". A fresh number per registration keeps the taken-mobile rule from firing
    /// by accident, though repeats are not ruled out.
    /// </summary>
    static string Mobile() => "139" + Random.Shared.Next(10000000, 99999999);
    /// <summary>
    /// The bytes every Upload sends as the file a.png with Content-Type image/png.
    /// </summary>
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC");
    /// <summary>
    /// Pairs alternating arguments into a dictionary: V("a", "1", "b", "2") gives {a: 1, b: 2}.
    /// With an odd count the last key is dropped, because the range has kv.Length / 2 entries. A
    /// repeated key makes ToDictionary throw. A null value is kept, and Browser.Post then leaves
    /// that field out.
    /// </summary>
    static Dictionary<string, string> V(params string[] kv) =>
        Enumerable.Range(0, kv.Length / 2).ToDictionary(i => kv[2 * i], i => kv[2 * i + 1]);
    /// <summary>
    /// Looks for a single quote followed by the message anywhere in the HTML, as in
    /// alert('message...'). It matches a prefix of any quoted string. Page.Alert, by contrast,
    /// compares the whole text of the first alert.
    /// </summary>
    static void Says(Page page, string message) => Assert.Contains("'" + message, page.Html);

    /// <summary>Posts a form with a file (multipart) as a browser would: the page's hidden fields, the file, the clicked image button.</summary>
    Page Upload(Browser b, string url, string fileField, Page page = null, string button = null)
    {
        // A second client on the browser's own CookieContainer. The upload carries the session's
        // cookies, and any cookie the reply sets lands back in b.Cookies. It is disposed when the
        // method returns.
        using var http = new HttpClient(new SocketsHttpHandler { CookieContainer = b.Cookies }) { BaseAddress = new Uri(site.Url + "/") };
        // Parts are added in the order the hidden inputs appear, and then the file.
        var content = new MultipartFormDataContent();
        // Only hidden inputs are copied, such as __VIEWSTATE and __EVENTVALIDATION, and they are
        // taken from the whole document, not from one form. With no page, only the file is sent.
        foreach (var i in page?.Doc.QuerySelectorAll("input[type=hidden][name]") ?? Enumerable.Empty<AngleSharp.Dom.IElement>())
            content.Add(new StringContent(i.GetAttribute("value") ?? ""), i.GetAttribute("name"));
        // Uses the full name of the file input whose name ends with fileField, e.g. "file_Picture"
        // finds a name ending in file_Picture. With no page or no match, the bare fileField is
        // used, as for the licence upload that goes to the script's URL.
        string name = page?.Doc.QuerySelector($"input[type=file][name$={fileField}]")?.GetAttribute("name") ?? fileField;
        content.Add(new ByteArrayContent(Png) { Headers = { { "Content-Type", "image/png" } } }, name, "a.png");
        // A button needs a page: its name comes from the page's input ending with that text. If no
        // such input exists, GetAttribute is called on null and throws.
        if (button != null)
        {
            // Clicking an image button sends its name with .x and .y, the same pair Browser.Post
            // adds.
            string bn = page.Doc.QuerySelector($"input[name$={button}]").GetAttribute("name");
            content.Add(new StringContent("1"), bn + ".x");
            content.Add(new StringContent("1"), bn + ".y");
        }
        // With a page, the form goes back to the page's own address after redirects. Otherwise url
        // is appended to site.Url, so it must start with "/", e.g.
        // "/company/register/UploadZhiZhao.aspx".
        using var response = http.PostAsync(page?.Url ?? new Uri(site.Url + url), content).Result;
        string html = response.Content.ReadAsStringAsync().Result;
        // Builds the Page the same way Browser.Send does, so Says and Alert work on upload replies
        // too.
        return new Page { Url = response.RequestMessage.RequestUri, Status = response.StatusCode, Html = html, Doc = new AngleSharp.Html.Parser.HtmlParser().ParseDocument(html) };
    }

    /// <summary>C01's first step, from the start page's 企业注册 link: licence upload (where the form's script posts it),
    /// captcha (the form's image), account form with the e-mail user@example.com. Returns the page it lands on.</summary>
    internal Page Register(Browser b, string user, string mobile, bool rightCode = true)
    {
        // Two requests: the start page, then the href of the first link whose text is exactly
        // 企业注册. First throws if the link is missing.
        var form = b.Get(b.Get("/").Doc.QuerySelectorAll("a").First(a => a.TextContent == "企业注册").GetAttribute("href"));
        // Captures the URL from the form script's xhr.open("POST", "...") call. It is resolved
        // against the form page's address and cut to AbsolutePath, because Upload puts site.Url
        // back in front. A relative "x.aspx" on /a/b/default.aspx becomes /a/b/x.aspx.
        string upload = new Uri(form.Url, Regex.Match(form.Html, @"xhr\.open\(""POST"", ""([^""]+)""").Groups[1].Value).AbsolutePath;
        string licence = Upload(b, upload, "file_upload").Html;
        // A successful upload answers "1|" followed by text. Everything after those two characters
        // goes into the form's t_yyzz_msg field below.
        Assert.StartsWith("1|", licence);
        // The captcha image has to be fetched before the cookie is read: this request is what sets
        // yzmCookiestr in the jar.
        b.Get(form.Doc.QuerySelector("img[alt=验证码]").GetAttribute("src"));
        // The cookie value holds key=code, and Split('=')[1] keeps the text between the first and
        // any second '='. With no such cookie, the indexer returns null and .Value throws.
        string code = b.Cookies.GetCookies(new Uri(site.Url))["yzmCookiestr"].Value.Split('=')[1];
        // Every registered company gets the password secret1, which later sign-ins rely on. The
        // company name "公司" + user is what the profile and dashboard assertions look for. With
        // rightCode false, "wrong1" is sent in place of the captcha.
        return b.Post(form, V("t_Username", user, "T_Email", user + "@example.com", "t_Pwd", "secret1",
            "t_Pwd2", "secret1", "t_CompanyName", "公司" + user, "t_qylxr", "张三", "t_qylxmobile", mobile,
            "t_yyzz_msg", licence.Substring(2), "ucode", rightCode ? code : "wrong1"), "btn_register");
    }

    /// <summary>A signed-in company registered through C01.</summary>
    Browser NewCompany(out string user)
    {
        var b = new Browser(site);
        user = Unique("co");
        // Landing on the wizard's Profile.aspx step means registration went through and the
        // session is signed in. The first C01 test also checks the CompanyUser cookie after this
        // step.
        Assert.EndsWith("/Profile.aspx", Register(b, user, Mobile()).Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        return b;
    }

    /// <summary>Job seekers and their rows in Person_YPmanage for the company (applications: whosend Person; invitations: Company).</summary>
    string[] Seed(string company, string whosend, int status, params string[] names)
    {
        // The names argument holds display names only. Each row also gets its own unique login,
        // which the Select builds while ignoring n.
        var pnames = names.Select(n => Unique("pp")).ToArray();
        for (int i = 0; i < names.Length; i++)
        {
            // One seeker row and one Person_YPmanage row per name, with PostID and WillJobID set
            // to 0. status is stored in isPast. The tests seed applications with 0 and invitations
            // with 30.
            site.Db("insert into Person_Basemeans (pname, realname) values (@p0, @p1)", pnames[i], names[i]);
            site.Db("insert into Person_YPmanage (PersonSessName, PostID, AddTime, CompanySessName, whosend, isPast, WillJobID) values (@p0, 0, @p1, @p2, @p3, @p4, 0)",
                pnames[i], Site.Date(), company, whosend, status);
        }
        // The logins come back in the same order as names; C12 uses them as GuestBook user names.
        return pnames;
    }

    [Fact]
    public void C01_Register_AccountLicenceProfileContact()
    {
        var b = new Browser(site);
        string user = Unique("c01");
        var profile = Register(b, user, Mobile());
        // Registration ends on the wizard's profile step, and the CompanyUser cookie shows the
        // session is signed in.
        Assert.EndsWith("/Company/Register/Profile.aspx", profile.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.NotNull(b.Cookies.GetCookies(new Uri(site.Url))["CompanyUser"]);
        Assert.Equal("公司" + user, profile.Doc.QuerySelector("input[name$=t_CompanyName]").GetAttribute("value"));

        // The DDL_...$hd_Value keys match the longer control names by their last part, through
        // Browser.Post's EndsWith("$" + key). cb_Fuli$1 sends the second box of that list, which
        // the details page later shows as checked.
        var contact = b.Post(profile, V("DDL_CompanyTypeID$hd_Value", "1", "DDL_TradeID$hd_Value", "1", "DDL_CityID$hd_Value", "1", "t_RegisterMoney", "100",
            "DDL_CompanySizeTypeID$hd_Value", "1", "t_CompanyStartDate", "2010-01-01", "cb_Fuli$1", "年终奖", "t_Introduce", "介绍" + user), "btn_next_step");
        Assert.EndsWith("/Company/Register/Contact.aspx", contact.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains(user, contact.Html);
        // The contact step is prefilled from the registration form: the contact person from
        // t_qylxr, and the e-mail as a label, not an input.
        Assert.Equal("张三", contact.Doc.QuerySelector("input[name$=t_Contact_Person]").GetAttribute("value"));
        Assert.Equal(user + "@example.com", contact.Doc.QuerySelector("[id$=l_Contact_Email]").TextContent);
        // The fixed-line number is checked before anything is saved.
        Says(b.Post(contact, V("t_Contact_Fax", "12"), "btn_next_step"), "固话号码格式不正确");
        // Saved, the wizard ends in the back office (~/Company, its folder's Default.aspx).
        var home = b.Post(contact, V("t_Contact_Fax", "0571-88886666", "t_Contact_Mobile", "13812345678", "t_Contact_Address", "路" + user), "btn_next_step");
        // Unlike the other path checks, this one is exact and case-sensitive: "/Company/".
        Assert.Equal("/Company/", home.Url.AbsolutePath);
        Assert.Contains("公司" + user, home.Doc.QuerySelector("[id$=l_CompanyName]").TextContent);

        var details = b.Get("/company/profile/default.aspx");
        Assert.Equal("介绍" + user, details.Doc.QuerySelector("textarea[name$=t_Introduce]").TextContent);
        // The box posted in the profile step is rendered checked, so the wizard saved the list.
        Assert.True(details.Doc.QuerySelector("input[name$='cb_Fuli$1']").HasAttribute("checked"));
        // The wizard's last step keeps the registered e-mail.
        var mine = b.Get(details.Doc.QuerySelectorAll("a").First(a => a.TextContent == "联系方式").GetAttribute("href"));
        Assert.Equal(user + "@example.com", mine.Doc.QuerySelector("input[name$=t_Contact_Email]").GetAttribute("value"));
    }

    [Fact]
    public void C01_Register_RefusesWrongCodeTakenNameAndTakenMobile()
    {
        // The same user and mobile are used for the refused attempt and for the successful retry.
        string user = Unique("c01e"), mobile = Mobile();
        var first = new Browser(site);
        var wrong = Register(first, user, mobile, rightCode: false);
        // A wrong captcha shows its message without signing in, so no CompanyUser cookie is set.
        Assert.Contains("验证码错误", wrong.Html);
        Assert.Null(first.Cookies.GetCookies(new Uri(site.Url))["CompanyUser"]);
        // The retry with the same name and mobile succeeds, which shows the refused attempt left
        // nothing that counts as taken.
        Assert.EndsWith("/Profile.aspx", Register(first, user, mobile).Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);

        // The order matters: now that the first account exists, a fresh name with its mobile is
        // refused for the mobile, and its name with a fresh mobile is refused for the name. Each
        // attempt uses a new browser with its own captcha cookie.
        Assert.Equal("手机已被注册，请换一个吧", Register(new Browser(site), Unique("c01f"), mobile).Alert);
        Assert.Equal("用户名已经存在！请更改用户名！", Register(new Browser(site), user, Mobile()).Alert);
    }

    [Fact]
    public void C03_Dashboard_ShowsAccountCountsAndMissingDetails()
    {
        var b = NewCompany(out string user);
        // Two applications with status 0 and one invitation with status 30 give the counts 2 and 1
        // read below.
        Seed(user, "Person", 0, "申请人甲", "申请人乙");
        Seed(user, "Company", 30, "受邀人");
        var home = b.Get("/company/");
        Assert.Equal(HttpStatusCode.OK, home.Status);
        Assert.Contains("公司" + user, home.Doc.QuerySelector("[id$=l_CompanyName]").TextContent);
        Assert.Equal("2", home.Doc.QuerySelector("[id$=l_ApplyJobNum]").TextContent);
        Assert.Equal("1", home.Doc.QuerySelector("[id$=l_InvitationNum]").TextContent);
        Assert.Contains("申请人甲", home.Html);
        Assert.Contains("受邀人", home.Html);
        Assert.Contains("普通服务", home.Doc.QuerySelector("[id$=l_account_status_BaoType]").TextContent);
        // A new company has no logo yet, so the dashboard still links to the logo page; C05 checks
        // that the link goes away after an upload.
        Assert.Contains("/company/profile/logo.aspx", home.Html);
        // Upgrading to a package the balance can't pay for sends to the top-up page.
        var upgrade = home.Doc.QuerySelectorAll("a[id*=lb_upgrade]").Last().GetAttribute("href");
        var paid = b.Post(home, V("__EVENTTARGET", Regex.Match(upgrade, @"'([^']+)'").Groups[1].Value));
        // A new account holds 10 points (checked in C16), which is not enough for the last
        // package.
        Assert.Equal("点卡不够，不能转换身份，请充值!", paid.Alert);
        // Signed out: the back office sends to the login page.
        Assert.EndsWith("/login.aspx", new Browser(site).Get("/company/default.aspx").Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public void C04_EditProfileAndContact()
    {
        var b = NewCompany(out string user);
        var page = b.Get("/company/profile/default.aspx");
        // Changes every profile field at once. The keys are matched by their last part against the
        // page's controls.
        page = b.Post(page, V("t_CompanyName", "新名" + user, "DDL_CompanyTypeID$hd_Value", "2", "DDL_TradeID$hd_Value", "2", "DDL_CityID$hd_Value", "2",
            "t_RegisterMoney", "500", "DDL_CompanySizeTypeID$hd_Value", "2", "t_CompanyStartDate", "2012-05-06", "t_Introduce", "新介绍"), "btn_save");
        Says(page, "企业信息已经保存");
        Assert.Equal("新名" + user, b.Get("/company/profile/default.aspx").Doc.QuerySelector("input[name$=t_CompanyName]").GetAttribute("value"));
        // Posted from the page the save returned, so only the registered capital changes: 12.5 is
        // refused as not a whole number.
        Says(b.Post(page, V("t_RegisterMoney", "12.5"), "btn_save"), "企业注册资金格式必须是数字");

        var contact = b.Get("/company/profile/contact.aspx");
        // Mobile 123 is refused even though a valid fixed-line number is sent with it.
        Says(b.Post(contact, V("t_Contact_Fax", "0571-88886666", "t_Contact_Mobile", "123"), "btn_save"), "手机号码格式不正确");
        // The fixed-line number is optional.
        Says(b.Post(contact, V("t_Contact_Fax", "", "t_Contact_Mobile", "13812345678"), "btn_save"), "联系方式已经保存");
        var saved = b.Post(contact, V("t_Contact_Fax", "0571-88886666", "t_Contact_Mobile", "13812345678", "t_Contact_Address", "杭州路1号"), "btn_save");
        Says(saved, "联系方式已经保存");
        contact = b.Get("/company/profile/contact.aspx");
        // Reloading the page shows the address and mobile were stored, not just echoed back.
        Assert.Equal("杭州路1号", contact.Doc.QuerySelector("input[name$=t_Contact_Address]").GetAttribute("value"));
        Assert.Equal("13812345678", contact.Doc.QuerySelector("input[name$=t_Contact_Mobile]").GetAttribute("value"));
    }

    [Fact]
    public void C05_LogoLicenceAndMap()
    {
        var b = NewCompany(out string user);
        var logo = b.Get("/company/profile/logo.aspx");
        // Browser.Post never sends file inputs, so the server sees no picture and asks for one.
        Says(b.Post(logo, null, "btn_save"), "请选择要上传的图片");
        // Upload posts the page's hidden fields, the file and the btn_save image button's .x and
        // .y together.
        Says(Upload(b, null, "file_Picture", logo, "btn_save"), "Logo已经上传");
        // Once a logo exists, the dashboard drops its link to the logo page.
        Assert.DoesNotContain("/company/profile/logo.aspx", b.Get("/company/").Html);

        var licence = b.Get("/company/profile/businesslicense.aspx");
        Says(Upload(b, null, "file_Picture", licence, "btn_save"), "营业执照已经上传");

        var map = b.Get("/company/profile/map.aspx");
        // An empty map key is refused; a "longitude,latitude" pair is saved.
        Says(b.Post(map, V("mapkey_Text", ""), "btn_save"), "请标注地图位置");
        Says(b.Post(map, V("mapkey_Text", "120.15,30.28"), "btn_save"), "标注地图位置已经保存");
        // The trailing quote checks for the link as a quoted URL in the page's HTML.
        Assert.DoesNotContain("/company/profile/map.aspx'", b.Get("/company/").Html);

        var vcr = b.Get("/company/profile/vcr.aspx");
        vcr = b.Post(vcr, V("t_VideoUrl", "http://localhost/" + user + ".flv"), "btn_save");
        // Alert compares the whole first alert text, so this checks the exact message.
        Assert.Equal("你的企业VCR视频已经提交，请等待管理员审核", vcr.Alert);
        Assert.Contains("正在等待审核", vcr.Html);
        // Posting an empty video URL from the pending page deletes the submission.
        Assert.Equal("你的企业VCR视频已经删除", b.Post(vcr, V("t_VideoUrl", ""), "btn_save").Alert);
    }

    [Fact]
    public void C06_PostPublishListAndStopJobs()
    {
        var b = NewCompany(out string user);
        // A job needs a department first.
        Assert.Equal("请先添加部门，然后再添加职位！", b.Get("/company/post/add.aspx").Alert);
        // The department's name is all the department form needs before jobs can be added.
        b.Post(b.Get("/company/settings/department.aspx"), V("t_name", "人事部"), "btn_save");

        string[] titles = { "会计" + user, "出纳" + user };
        Page publish = null;
        // Every add posts from a fresh GET of the add page and lands on the publish page; publish
        // keeps the last one, for the second title.
        foreach (var t in titles)
            publish = b.Post(b.Get("/company/post/add.aspx"), V("t_PostName", t, "DDL_JobTree$hd_Value", "1", "DDL_JobType$hd_Value", "1", "t_PersonNum", "2",
                "t_AgeMin", "20", "t_AgeMax", "40", "DDL_Edu$hd_Value", "1", "DDL_Exp$hd_Value", "1", "DDL_WorkCity$hd_Value", "1",
                "DDL_SalaryType$hd_Value", "1", "t_Other", "负责账务"), "btn_save");
        Assert.EndsWith("/company/post/publish.aspx", publish.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains(titles[1], publish.Html);

        // New accounts hold 10 points at 1 point a day: 30 days is refused, 5 days is charged.
        string day(int n) => DateTime.Today.AddDays(n).ToString("yyyy-MM-dd");
        Says(b.Post(publish, V("t_addtime", day(0), "t_overtime", day(30)), "btn_save"), "您的点余额不足，请充值");
        // Five days at one point a day take the 10-point balance down to 5, read from
        // l_RemainAmount.
        var done = b.Post(publish, V("t_addtime", day(0), "t_overtime", day(5)), "btn_save");
        Says(done, "职位已经发布");
        Assert.Equal("5", done.Doc.QuerySelector("[id$=l_RemainAmount]").TextContent);
        // A first publish is billed as a publish, not as an extension.
        Assert.Contains("，发布时间至" + day(5), b.Get("/company/money/default.aspx").Html);

        var list = b.Get("/company/post/default.aspx");
        Assert.Contains(titles[0], list.Html);
        Assert.Contains(titles[1], list.Html);
        // Picks the list link whose text is exactly the second title, and follows it to the job's
        // public page.
        var job = list.Doc.QuerySelectorAll("a").First(x => x.TextContent == titles[1]);
        var post = b.Get(job.GetAttribute("href"));
        Assert.EndsWith("/companyhome/post.aspx", post.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        // Only the published job can be stopped; stopped, it stays listed without the link.
        var stop = Assert.Single(list.Doc.QuerySelectorAll("a[id*=lb_stop]")).GetAttribute("href");
        list = b.Post(list, V("__EVENTTARGET", Regex.Match(stop, @"'([^']+)'").Groups[1].Value));
        Assert.Contains(titles[1], list.Html);
        // The post back returns the list again, still showing the stopped job but with no stop
        // link left.
        Assert.Empty(list.Doc.QuerySelectorAll("a[id*=lb_stop]"));
        // Promotion: applying for "urgent" waits for review and takes the link away.
        var urgent = list.Doc.QuerySelectorAll("a[id*=lb_urgent]").First().GetAttribute("href");
        // Clicks the first urgent link. After that, one of the two jobs still has one, as Single
        // checks.
        list = b.Post(list, V("__EVENTTARGET", Regex.Match(urgent, @"'([^']+)'").Groups[1].Value));
        Says(list, "申请已经提交，请等待审核");
        Assert.Single(list.Doc.QuerySelectorAll("a[id*=lb_urgent]"));
    }

    [Fact]
    public void C07_Departments_AddRenameDelete()
    {
        var b = NewCompany(out string user);
        var page = b.Get("/company/settings/department.aspx");
        // A new company has no departments, and an empty name is refused.
        Assert.Contains("还没有部门", page.Html);
        Says(b.Post(page, V("t_name", ""), "btn_save"), "请填写部门名称");
        page = b.Post(page, V("t_name", "人事部"), "btn_save");
        page = b.Post(page, V("t_name", "技术部"), "btn_save");
        Says(page, "部门已经添加");
        Assert.Contains("人事部", page.Html);
        Assert.Contains("技术部", page.Html);

        // Reads the __doPostBack target of the row-th link whose id contains id, counting from 0
        // in document order.
        string target(Page p, string id, int row) => Regex.Match(p.Doc.QuerySelectorAll($"a[id*={id}]").ElementAt(row).GetAttribute("href"), @"'([^']+)'").Groups[1].Value;
        // The edit link switches the row to edit mode. The save below then posts its t_Name box,
        // which is a different key from the add box's t_name because name matching is
        // case-sensitive.
        page = b.Post(page, V("__EVENTTARGET", target(page, "lb_edit", 0)));
        page = b.Post(page, V("t_Name", "研发部", "__EVENTTARGET", target(page, "lb_save", 0)));
        // Reloading shows the rename was stored. The delete then removes the second row, and only
        // 研发部 is asserted to remain.
        page = b.Get("/company/settings/department.aspx");
        Assert.Contains("研发部", page.Html);
        page = b.Post(page, V("__EVENTTARGET", target(page, "lb_delete", 1)));
        page = b.Get("/company/settings/department.aspx");
        Assert.Contains("研发部", page.Html);
        Assert.DoesNotContain("人事部", page.Html);
    }

    [Fact]
    public void C08_Applications_AgreeAndReject()
    {
        var b = NewCompany(out string user);
        Seed(user, "Person", 0, "应聘甲", "应聘乙");
        // An invitation row (whosend Company) must not show up among applications.
        Seed(user, "Company", 30, "不在此列");
        var list = b.Get("/company/recruitment/");
        // The recruitment folder's address ends on applyjob.aspx.
        Assert.EndsWith("/applyjob.aspx", list.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("应聘甲", list.Html);
        Assert.Contains("应聘乙", list.Html);
        Assert.DoesNotContain("不在此列", list.Html);
        // For each name, finds the first applyjobagree.aspx?id=N after the name's closing </a>.
        // The lazy .*? stops at the nearest one, and Singleline lets it cross line breaks. If
        // nothing matches, the id is "".
        var ids = new[] { "应聘甲", "应聘乙" }.Select(n => Regex.Match(list.Html, n + @"</a>.*?applyjobagree.aspx\?id=(\d+)", RegexOptions.Singleline).Groups[1].Value).ToArray();

        var agree = b.Get("/company/recruitment/applyjobagree.aspx?id=" + ids[0]);
        // Accepting with a time and place sends the interview notice and shows the row's new
        // status.
        agree = b.Post(agree, V("t_Time", "周一上午", "t_Address", "会议室"), "btn_save");
        Says(agree, "面试通知已经发送");
        Assert.Equal("同意面试申请", agree.Doc.QuerySelector("[id$=l_status]").TextContent);
        Says(b.Post(b.Get("/company/recruitment/ApplyJobReject.aspx?id=" + ids[1]), V("t_RejectMessage", "不合适"), "btn_save"), "已经拒绝面试");

        // The s filter splits the list: s=32 shows the rejected applicant and s=31 does not.
        Assert.Contains("应聘乙", b.Get("/company/recruitment/applyjob.aspx?s=32").Html);
        Assert.DoesNotContain("应聘乙", b.Get("/company/recruitment/applyjob.aspx?s=31").Html);
        // Another company's row can't be opened.
        var other = NewCompany(out _);
        // Another signed-in company asking for this row is sent to the site root.
        Assert.Equal("/", other.Get("/company/recruitment/applyjobagree.aspx?id=" + ids[0]).Url.AbsolutePath);
    }

    /// <summary>A job seeker with one resume (rows of the seeker's registration); returns the resume's id.</summary>
    int Resume(string name) => Convert.ToInt32(site.Sql("INSERT INTO Person_Login (username, userpwd, regtime, status) VALUES (@p0, 'x', getdate(), 1);" +
        "INSERT INTO Person_Basemeans (pname, realname, Sex, Birthday, EducationTypeID, WorkYears, mobile, addtime, LatestUpdate, status, lookcount) " +
        "VALUES (@p0, @p1, N'男', '1990-01-01', 5, 2, '13600000000', getdate(), getdate(), 0, 0);" +
        "INSERT INTO WillJob (pname, Jobtype, WorkCityID, TradeID, JobID, SalaryTypeID, AddTime, LatestUpdate, DefaultResume, IsStop) " +
        "VALUES (@p0, 1, 2, 1, 2, 1, getdate(), getdate(), 1, 0); SELECT @@IDENTITY", Unique("pp"), name));

    /// <summary>The company opens the resume page and clicks one of its buttons (btn_invite with the job chosen, btn_favorite).</summary>
    static Page OnResume(Browser b, int resume, string button) => b.Post(b.Get("/PersonHome/Resume.aspx?id=" + resume), null, button);

    [Fact]
    public void C09_Invitations_ListAndResend()
    {
        var b = NewCompany(out string user);
        // Gives the company a job row titled 保安, 30 days from expiry, which the invitations list
        // shows.
        site.Sql("insert into invite_info (zpzw, qyname, zpemail, overtime, uptime) values (N'保安', @p0, '', dateadd(day, 30, getdate()), getdate())", user);
        int[] resumes = { Resume("受邀甲"), Resume("受邀乙") };
        foreach (int r in resumes) Says(OnResume(b, r, "btn_invite"), "面试邀请已经发出");
        // Inviting the same resume a second time is refused.
        Says(OnResume(b, resumes[0], "btn_invite"), "已经邀请过了");
        // An application row for the same company must stay out of the invitations list.
        Seed(user, "Person", 0, "应聘者");
        var list = b.Get("/company/recruitment/invitation.aspx");
        Assert.Contains("受邀甲", list.Html);
        Assert.Contains("受邀乙", list.Html);
        Assert.Contains("保安", list.Html);
        Assert.DoesNotContain("应聘者", list.Html);
        // Takes the id of the first invitation on the list; either of the two serves for the
        // resend.
        string id = Regex.Match(list.Html, @"InvitationEdit.aspx\?id=(\d+)").Groups[1].Value;
        var edit = b.Post(b.Get("/company/recruitment/InvitationEdit.aspx?id=" + id), V("t_Msg", "请周三来面试"), "btn_save");
        Says(edit, "面试邀请已经重新发送");
        // The resent message shows on the company's dashboard.
        Assert.Contains("请周三来面试", b.Get("/company/").Html);
        // A new, signed-out browser is sent to the login page, not to the invitation.
        Assert.EndsWith("/login.aspx", new Browser(site).Get("/company/recruitment/InvitationEdit.aspx?id=" + id).Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
    }
    [Fact]
    public void C10_FavouriteAndDownloadedResumes()
    {
        var b = NewCompany(out string user);
        site.Sql("insert into invite_info (zpzw, qyname, zpemail, overtime, uptime) values (N'保安', @p0, '', dateadd(day, 30, getdate()), getdate())", user);
        // Each resume is made and favourited in one step.
        foreach (string n in new[] { "收藏甲", "收藏乙" }) Says(OnResume(b, Resume(n), "btn_favorite"), "收藏成功");
        int invited = Resume("受邀者");
        Says(OnResume(b, invited, "btn_invite"), "面试邀请已经发出");
        // An invited resume can still be favourited once, but not twice.
        Says(OnResume(b, invited, "btn_favorite"), "收藏成功");
        Says(OnResume(b, invited, "btn_favorite"), "已经收藏过了");
        var fav = b.Get("/company/recruitment/favoriteresumes.aspx");
        Assert.Contains("收藏甲", fav.Html);
        Assert.Contains("收藏乙", fav.Html);
        // Three delete links: the two favourites plus the invited resume.
        Assert.Equal(3, fav.Doc.QuerySelectorAll("a[id*=lb_delete]").Length);
        var del = fav.Doc.QuerySelectorAll("a[id*=lb_delete]").First().GetAttribute("href");
        // Deleting the first favourite through its __doPostBack target leaves two.
        fav = b.Post(fav, V("__EVENTTARGET", Regex.Match(del, @"'([^']+)'").Groups[1].Value));
        Assert.Equal(2, fav.Doc.QuerySelectorAll("a[id*=lb_delete]").Length);
        Assert.Contains("还没有下载简历", b.Get("/company/recruitment/downloadedresumes.aspx").Html);
    }

    [Fact]
    public void C12_GuestBook_CloseOpenAndReply()
    {
        var b = NewCompany(out string user);
        // The seeded logins double as the message writers' user names.
        var people = Seed(user, "Person", 0, "留言甲", "留言乙");
        foreach (var p in people)
            site.Db("insert into GuestBook (PostID, username, qyname, neirong, addtime) values (0, @p0, @p1, @p2, @p3)", p, user, "你好" + p, Site.Date());
        var page = b.Get("/company/guestbook/default.aspx");
        Assert.Contains("你好" + people[0], page.Html);
        Assert.Contains("你好" + people[1], page.Html);
        // Clicks whichever of open or close the page offers. This first click makes the state
        // known, whatever the guestbook started in.
        page = b.Post(page, null, page.Doc.QuerySelector("input[name$=btn_open]") != null ? "btn_open" : "btn_close");
        string state = page.Doc.QuerySelector("[id$=l_Status]").TextContent;
        // Then flips it the other way based on the label, so the label must change.
        page = b.Post(page, null, state == "留言簿已经启用" ? "btn_close" : "btn_open");
        Assert.NotEqual(state, page.Doc.QuerySelector("[id$=l_Status]").TextContent);

        // Takes the first reply link on the page; an empty reply is refused.
        string id = Regex.Match(page.Html, @"reply.aspx\?id=(\d+)").Groups[1].Value;
        var reply = b.Get("/company/guestbook/reply.aspx?id=" + id);
        Says(b.Post(reply, V("t_reply", ""), "btn_save"), "请填写回复内容");
        Says(b.Post(reply, V("t_reply", "欢迎来面试"), "btn_save"), "已经回复");
        Assert.Contains("欢迎来面试", b.Get("/company/guestbook/default.aspx").Html);
    }

    [Fact]
    public void C13_C14_SkinNeedsFamousAccount_SmsSettingsKept()
    {
        var b = NewCompany(out string user);
        var skin = b.Get("/company/settings/skin.aspx");
        Assert.Contains("默认皮肤", skin.Html);
        // Without the famous flag, the page offers only the default skin and a notice.
        Assert.Contains("知企招聘企业才能更换企业主页皮肤", skin.Html);
        // A famous company within its service time picks a skin from the list.
        site.Db("update Company_Basemeans set famous = 1, overtime = @p1 where pname = @p0", user, Site.Date(30));
        // The random id falls in 1000 to 999999 and is not checked for clashes with existing rows.
        site.Db("insert into Company_Skin (Company_Skin_ID, Title, TemplateFloder) values (@p0, @p1, '/CompanyHome/Template/Company/default')", Random.Shared.Next(1000, 1000000), "皮肤" + user);
        skin = b.Get("/company/settings/skin.aspx");
        // Finds the link right after this skin's title; its query holds digits and dots.
        string set = Regex.Match(skin.Html, "皮肤" + user + @"\s*<a href=""(skin.aspx\?setskin=[0-9.]+)""").Groups[1].Value;
        // The link is relative, so it is joined to the settings folder.
        Says(b.Get("/company/settings/" + set), "您的主页皮肤已经修改");
        Assert.Equal("皮肤" + user, b.Get("/company/settings/skin.aspx").Doc.QuerySelector("[id$=Label_Current_Skin_Name]").TextContent);
        // The custom template (old sign-in) is the company's own, also where its name is part of another's.
        Assert.EndsWith("/Profile.aspx", Register(new Browser(site), user + "x", Mobile()).Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        // Signs in through the login.aspx form, choosing the company role and clicking
        // ImageButton1. The session is kept in a new browser's cookies.
        Browser OldSignIn(string name) { var o = new Browser(site); o.Post(o.Get("/login.aspx"), V("username", name, "password", "secret1", "RadioButtonList1", "company"), "ImageButton1"); return o; }
        Browser mine = OldSignIn(user), longer = OldSignIn(user + "x");
        // Fetched before the sleep, so mine posts from a page loaded before the longer name's
        // template was saved.
        var custom = mine.Get("/company/skin_custom.aspx");
        Thread.Sleep(1100); // a template row is keyed by the second it is made in
        // The longer name saves first. Each company must still read back only its own text, so a
        // name that only starts with another's does not take that template.
        longer.Post(longer.Get("/company/skin_custom.aspx"), V("Article_Text", "模板乙"), "Button1");
        Assert.Equal("模板更新完成，请在模板中心启动新模板", mine.Post(custom, V("Article_Text", "模板甲"), "Button1").Alert);
        Assert.Equal("模板乙", longer.Get("/company/skin_custom.aspx").Doc.QuerySelector("textarea").TextContent);
        Assert.Equal("模板甲", mine.Get("/company/skin_custom.aspx").Doc.QuerySelector("textarea").TextContent);

        var sms = b.Get("/company/settings/sms.aspx");
        // Posts the second box with the value f and reads the stored choice back after a reload.
        Says(b.Post(sms, V("CheckBoxList1$1", "f"), "btn_save"), "已经保存");
        sms = b.Get("/company/settings/sms.aspx");
        Assert.False(sms.Doc.QuerySelector("input[name$='CheckBoxList1$0']").HasAttribute("checked"));
        Assert.True(sms.Doc.QuerySelector("input[name$='CheckBoxList1$1']").HasAttribute("checked"));
    }

    [Fact]
    public void C15_ChangePasswordAndSignOut()
    {
        var b = NewCompany(out string user);
        var page = b.Get("/company/account/password.aspx");
        Assert.Equal(user, page.Doc.QuerySelector("[id$=l_username]").TextContent);
        // A wrong old password fails, and a mismatched pair of new passwords gets no success
        // message.
        Says(b.Post(page, V("t_old_passsword", "wrong1", "t_new_passsword", "newpass1", "t_new_passsword2", "newpass1"), "btn_save"), "密码修改失败");
        Assert.DoesNotContain("密码修改成功", b.Post(page, V("t_old_passsword", "secret1", "t_new_passsword", "newpass2", "t_new_passsword2", "newpass3"), "btn_save").Html);
        // This must still use secret1: the attempts before it must not have changed the password.
        Says(b.Post(page, V("t_old_passsword", "secret1", "t_new_passsword", "newpass1", "t_new_passsword2", "newpass1"), "btn_save"), "密码修改成功");

        // Signing out sends to the login page, and so does the back office afterwards.
        Assert.EndsWith("/login.aspx", b.Get("/company/signout.aspx").Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.EndsWith("/login.aspx", b.Get("/company/default.aspx").Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        // Signs in with the new password through the login page's company fields.
        var login = b.Post(b.Get("/login.aspx"), V("t_login_p_uid_company", user, "t_login_p_psw_company", "newpass1"), "btn_company_signin");
        Assert.Equal("/Company/Default.aspx", login.Url.AbsolutePath, ignoreCase: true);
    }

    [Fact]
    public void C16_BillingRecordsAndRecharge()
    {
        var b = NewCompany(out string user);
        var all = b.Get("/company/money/default.aspx");
        // A new account's ledger: 10 points from the 新用户注册 entry, and no spending records.
        Assert.Equal("10", all.Doc.QuerySelector("[id$=l_RemainAmount]").TextContent);
        Assert.Contains("新用户注册", all.Html);
        Assert.Contains("新用户注册", b.Get("/company/money/add.aspx").Html);
        Assert.Contains("还没有记录", b.Get("/company/money/cost.aspx").Html);
        // Online bank: default -> checkout -> InternetBank, whose form goes to the bank (stand-in: unpaid), whose answer goes back.
        var checkout = b.Get(all.Doc.QuerySelector("a[href$='checkout.aspx']").GetAttribute("href"));
        // The InternetBank page's form is posted with an amount, and the page it returns carries a
        // form of its own.
        var bank = b.Post(b.Get(checkout.Doc.QuerySelector("a[href$='InternetBank.aspx']").GetAttribute("href")), V("v_amount", "100.00"));
        // Posting that form unchanged ends on ReceiveSe.aspx, which reports the payment as failed.
        var back = b.Post(bank);
        Assert.EndsWith("/InterBank/ReceiveSe.aspx", back.Url.AbsolutePath);
        Assert.Contains("支付失败", back.Html);
        Assert.Contains("请保留以下信息并联系管理员后", back.Html);
        // An agent row written straight to the database shows on the agent page.
        site.Db("insert into agent (name, buy, get_fj, get_fjover) values (@p0, '1000', '10', '20')", "代理" + user);
        Assert.Contains("代理" + user, b.Get("/company/money/agent.aspx").Html);
        // The old billing page (old sign-in) lists the same ledger.
        var old = new Browser(site);
        // The company role's login.aspx sign-in also opens goldManage.aspx, which lists the same
        // ledger entry.
        old.Post(old.Get("/login.aspx"), V("username", user, "password", "secret1", "RadioButtonList1", "company"), "ImageButton1");
        Assert.Contains("新用户注册", old.Get("/company/goldManage.aspx").Html);
        // WeChat Pay: the QR code is drawn; a payment notice is never confirmed, so nothing is credited.
        using var http = new HttpClient { BaseAddress = new Uri(site.Url + "/") };
        var qr = http.GetByteArrayAsync("WxPayAPI/MakeQRCode.aspx?data=weixin://pay/" + user).Result;
        // Bytes 1 to 3 read "PNG", as in the standard PNG signature.
        Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(qr, 1, 3));
        // IEND is a 4-byte chunk type followed by a 4-byte CRC, so it starts 8 bytes from the end
        // only when nothing follows the image.
        Assert.Equal("IEND", System.Text.Encoding.ASCII.GetString(qr, qr.Length - 8, 4)); // nothing after the image
        // A notice claiming SUCCESS for this user is answered with FAIL, and the balance stays at
        // 10.
        var notice = http.PostAsync("WxPayAPI/pay/ResultPage.aspx", new StringContent("<xml><return_code>SUCCESS</return_code><attach>" + user + "</attach></xml>")).Result;
        Assert.Contains("<return_code>FAIL</return_code>", notice.Content.ReadAsStringAsync().Result);
        Assert.Equal("10", b.Get("/company/money/default.aspx").Doc.QuerySelector("[id$=l_RemainAmount]").TextContent);
    }

    [Fact]
    public void C17_EntrustPositionToHeadhunters()
    {
        var b = NewCompany(out string user);
        var add = b.Get("/company/hunter/add.aspx");
        // One valid set of fields. Each check below changes one field, and the next one puts it
        // back.
        var fields = V("DDL_JobTree$hd_Value", "1", "T_Postname", "猎头" + user, "DDL_WorkCity$hd_Value", "1", "JobMan", "3", "DDL_WorkExperience$hd_Value", "1",
            "DDL_Salary$hd_Value", "1", "DDL_Education$hd_Value", "1", "DDL_JobType$hd_Value", "1", "TextBox_Requirements", "要求", "TextBox_Contacts", "张三");
        fields["DDL_Salary$hd_Value"] = "";
        Says(b.Post(add, fields, "btn_save"), "请选择月薪");
        fields["DDL_Salary$hd_Value"] = "1";
        // A person count in Chinese numerals is refused as not a proper count.
        fields["JobMan"] = "三";
        Says(b.Post(add, fields, "btn_save"), "请输入正确的招聘人数");
        fields["JobMan"] = "3";
        Says(b.Post(add, fields, "btn_save"), "猎头申请已经提交");
        // A second request within 30 seconds is refused.
        Says(b.Post(add, fields, "btn_save"), "请勿重复提交");
        var list = b.Get("/company/hunter/default.aspx");
        Assert.Contains("猎头" + user, list.Html);
        // The first edit link on the list; this company has a single request.
        string edit = Regex.Match(list.Html, @"/company/hunter/edit.aspx\?id=\d+").Value;
        // An expired cookie is no longer sent from the jar. The edit below therefore isn't met by
        // the repeat-submit refusal the previous post hit.
        b.Cookies.GetCookies(new Uri(site.Url))["HunterAdd"].Expired = true;
        var page = b.Get(edit);
        Assert.Equal("猎头" + user, page.Doc.QuerySelector("input[name$=T_Postname]").GetAttribute("value"));
        fields["T_Postname"] = "改名" + user;
        // The same fields with a new title are posted from the edit page and replace the listed
        // name.
        Says(b.Post(page, fields, "btn_save"), "猎头申请已经提交");
        Assert.Contains("改名" + user, b.Get("/company/hunter/default.aspx").Html);
    }
    [Fact]
    public void C11_SearchTalent_OldPages()
    {
        // A seeker (P01/P02 rows) saves an old-form resume: sign in, the old pages' start (P02), basic data, its 求职意向 link.
        string seeker = Unique("sk"), name = Unique("才");
        // A seeker's login with an Md5 password and details: sex 女 and education and work values,
        // which the search filters below must match.
        site.Sql("insert into Person_Login (username, userpwd, regtime, status) values (@p0, @p1, getdate(), 1);" +
            "insert into Person_Basemeans (pname, realname, Sex, [Year], studylevel, studyhis, nengli, workhis, personintro, EducationTypeID, WorkYears) values (@p0, @p2, '女', '25', '本科', 'a', 'b', 'c', 'd', 5, 2)",
            seeker, Site.Md5("secret1"), name);
        var s = new Browser(site);
        // Signs in with the user role through the login.aspx form.
        s.Post(s.Get("/login.aspx"), V("username", seeker, "password", "secret1", "RadioButtonList1", "user"), "ImageButton1");
        // reg.aspx's link is relative to /Person/, hence the prefix.
        var basics = s.Get("/Person/" + s.Get("/Person/reg.aspx").Doc.QuerySelector("a[href$='reg_Basemeans.aspx']").GetAttribute("href"));
        var form = s.Get(basics.Doc.QuerySelector(".leftdh a[href$='WillJob.aspx']").GetAttribute("href"));
        // Returns an option's value from its shown text. The text is trimmed of ideographic
        // spaces, ├ and ASCII spaces, which indent tree lists. First throws if no option matches.
        string Opt(Page p, string list, string text) => p.Doc.QuerySelectorAll($"select[name$={list}] option").Cast<AngleSharp.Html.Dom.IHtmlOptionElement>()
            .First(o => o.Text.Trim('　', '├', ' ') == text).Value;
        Assert.Equal("个人求职意向添加成功", s.Post(form, V("DropDownList1", Opt(form, "DropDownList1", "全职"), "workadd", Opt(form, "workadd", "广州"),
            "position", Opt(form, "position", "软件工程师"), "TextBox1", "细心", "TextBox2", "开朗"), "Button1").Alert);

        // A company finds it by post, job type, update time and sex.
        NewCompany(out string user);
        var b = new Browser(site);
        b.Post(b.Get("/login.aspx"), V("username", user, "password", "secret1", "RadioButtonList1", "company"), "ImageButton1");
        var search = b.Get("/company/search_person.aspx");
        // Post, job type, update time and sex, picked by option text so the values don't need to
        // be known.
        var filters = V("DropDownList1", Opt(search, "DropDownList1", "软件工程师"), "DropDownList2", Opt(search, "DropDownList2", "全职"),
            "DropDownList4", Opt(search, "DropDownList4", "近一周"), "RadioButtonList1", "女");
        var found = b.Post(search, filters, "Button1");
        Assert.EndsWith("/search_Personzl2.aspx", found.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains(name, found.Html);
        // The old form's row reads on the newer pages too: the result's resume page, the talent lists, the seeker's 我的简历.
        string resume = found.Doc.Links.First(a => a.TextContent == name).GetAttribute("href");
        Assert.Contains("<h1>" + name, b.Get(resume).Html);
        var talent = b.Get(b.Get("/").Doc.Links.First(a => a.TextContent == "找人才").GetAttribute("href"));
        Assert.Contains(name, talent.Html);
        foreach (var list in new[] { "最新简历", "兼职人才" })
            Assert.Equal(HttpStatusCode.OK, b.Get(talent.Doc.Links.First(a => a.TextContent == list).GetAttribute("href")).Status);
        // The seeker's resume page links to Edit.aspx with the same query as the company's result
        // link, closed by a quote, so the id matches exactly.
        Assert.Contains("Edit.aspx?" + resume.Split('?')[1] + "\"", s.Get(s.Get("/person/default.aspx").Doc.Links.First(a => a.TextContent == "我的简历").GetAttribute("href")).Html);
        filters["RadioButtonList1"] = "男";
        // Changing only the sex filter drops the seeker; a name search with Button2 finds them
        // again.
        Assert.DoesNotContain(name, b.Post(search, filters, "Button1").Html);
        Assert.Contains(name, b.Post(search, V("TextBox1", name), "Button2").Html);
        // Signed out: the old pages send to the login page.
        Assert.EndsWith("/login.aspx", new Browser(site).Get("/company/search_person.aspx").Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
    }
    [Fact]
    public void C02_OldRegistrationPages()
    {
        var b = new Browser(site);
        var protocol = b.Get("/company/reg.aspx");
        // The agreement page links on to reg1.aspx, whose role list has options.
        Assert.NotNull(protocol.Doc.QuerySelector("a[href='reg1.aspx']"));
        var reg = b.Get("/company/reg1.aspx");
        Assert.NotEmpty(reg.Doc.QuerySelectorAll("select[name=PurviewDDL] option"));
        // Fetching the captcha image first sets the cookie the form checks against.
        b.Get("/ascx/RndNumber.aspx");
        Assert.Equal("验证码错误！", b.Post(reg, V("uname", Unique("old"), "pwd", "secret1", "pwd1", "secret1", "question", "q", "answer", "a",
            "email", "old@example.com", "ucode", "wrong1"), "Button2").Alert);
        // A Chinese user name is refused with its own message; the other fields are left at the
        // page's values.
        Assert.Equal("注册名不能包含中文", b.Post(reg, V("uname", "旧企业", "ucode", "x"), "Button2").Alert);

        // Basic data: the old page shows the company's row to its old sign-in (cookie qyUser).
        NewCompany(out string user);
        var old = new Browser(site);
        old.Post(old.Get("/login.aspx"), V("username", user, "password", "secret1", "RadioButtonList1", "company"), "ImageButton1");
        var basics = old.Get("/company/reg_Basemeans.aspx");
        Assert.Equal("公司" + user, basics.Doc.QuerySelector("input[name=TextBox1]").GetAttribute("value"));
        Assert.EndsWith("/login.aspx", new Browser(site).Get("/company/reg_Basemeans.aspx").Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
    }
    [Fact]
    public void C01_RegisterByEmail_SmsCodeAndLicenceFirst()
    {
        var b = new Browser(site);
        string mobile = Mobile(), user = Unique("c01m") + "@example.com";
        // The JSON reply has code 0. The sent code is in the yzm cookie and is written to
        // App_Data/sms.txt as mobile, tab, 1, tab, #code#=code.
        Assert.Contains("\"code\":0", b.Get("/company/register/default.aspx?action=sendYZM&T_mobile=" + mobile).Html);
        string code = b.Cookies.GetCookies(new Uri(site.Url))["yzm"].Value;
        Assert.Contains(mobile + "\t1\t#code#=" + code, File.ReadAllText(Path.Combine(site.SiteRoot, "App_Data", "sms.txt")));
        // An empty mobile is answered with code -1.
        Assert.Contains("\"code\":-1", b.Get("/company/register/default.aspx?action=sendYZM&T_mobile=").Html);

        var form = b.Get("/company/register/default.aspx");
        var fields = V("t_Username", user, "t_Pwd", "secret1", "t_Pwd2", "secret1", "t_CompanyName", "公司" + user, "t_qylxr", "李四", "t_qylxmobile", mobile);
        // Posting before any upload is refused first, asking for the licence.
        Assert.Equal("请首先上传营业执照", b.Post(form, fields, "btn_register").Alert);
        // Strips the "1|" in front of the upload reply and passes the rest as t_yyzz_msg.
        fields["t_yyzz_msg"] = Upload(b, "/company/register/UploadZhiZhao.aspx", "file_upload").Html.Substring(2);
        // On this form the user name must be an e-mail address.
        fields["t_Username"] = "notanemail";
        Assert.Equal("email格式不正确", b.Post(form, fields, "btn_register").Alert);
        fields["t_Username"] = user;
        var done = b.Post(form, fields, "btn_register");
        Assert.EndsWith("/successfully.aspx", done.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("公司" + user, b.Get("/company/").Html);
    }

    [Fact]
    public void C18_HunterRecommendations_ContactSuitableInterview()
    {
        var b = NewCompany(out string user);
        string hunter = Unique("hh");
        // A headhunter account with the Md5 of pw1, and a job row for the company.
        site.Db("insert into Hunter_Person (login, UserName, pwd, phone, email) values (@p0, @p0, @p2, '13900001111', @p1)", hunter, hunter + "@example.com", Site.Md5("pw1"));
        site.Db("insert into invite_info (zpzw, qyname) values (@p0, @p1)", "职位" + user, user);
        foreach (var name in new[] { "推荐甲", "推荐乙" })
        {
            string pname = Unique("pz");
            site.Db("insert into Person_Basemeans (pname, realname, Sex) values (@p0, @p1, '男')", pname, name);
            site.Db("insert into WillJob (pname) values (@p0)", pname);
            // The cross-join select picks the headhunter's id, the company's job id and the
            // seeker's WillJob id. That gives one recommendation row per seeker, with status 0 and
            // no money.
            site.Db("insert into hunter_ztTable (HunterID, InviteID, person, qyname, status, downWillSure, getMoney, getCallMoney, addtime) select hp.id, ii.id, w.id, @p1, 0, 0, 0, 0, @p3" +
                " from Hunter_Person hp, invite_info ii, WillJob w where hp.UserName = @p0 and ii.qyname = @p1 and w.pname = @p2", hunter, user, pname, Site.Date());
        }
        var list = b.Get("/company/hunterzt/");
        var rows = list.Doc.QuerySelectorAll("a.resume");
        // The list is expected in the reverse of insert order.
        Assert.Equal(new[] { "推荐乙", "推荐甲" }, rows.Select(a => a.TextContent));
        Assert.Contains("职位" + user, list.Html);
        // The headhunter link's page shows the headhunter's e-mail.
        Assert.Contains(hunter + "@example.com", b.Get("/company/hunterzt/" + list.Doc.QuerySelector("a.hunter").GetAttribute("href")).Html);

        // The headhunter signs in on their own pages and watches their coins.
        var h = new Browser(site);
        var login = h.Get("/lietou_Person/login.aspx");
        h.Get("/ascx/RndNumber.aspx");
        // Browser.Post falls back to the first form, so every form after the first is removed to
        // make the sign-in form the one posted.
        foreach (var f in login.Doc.Forms.Skip(1).ToList()) f.Remove();
        // The captcha code comes from the cookie set by the RndNumber request before it.
        h.Post(login, V("user_login", hunter, "user_pwd", "pw1", "yzm_input", h.Cookies.GetCookies(new Uri(site.Url))["yzmCookiestr"].Value.Split('=')[1]));
        string Gold() => h.Get("/lietou_Person/index.aspx").Doc.GetElementById("gold").TextContent;
        Assert.Equal("0", Gold());
        // The row's links post what the page's script zt(action, id, hid, status) sends.
        Page Act(string text, string hid = null)
        {
            // Finds the row holding 推荐甲, then the link with that text, and splits its
            // zt('action',id,hid,status) call. hid may be quoted, hence the Trim.
            var m = Regex.Match(list.Doc.QuerySelectorAll("tr").First(r => r.TextContent.Contains("推荐甲")).QuerySelectorAll("a").First(a => a.TextContent == text).GetAttribute("href"), @"zt\('(\w+)',(\d+),([^,]*),(-?\d+)\)");
            // The form's action is rewritten in list's own DOM each time. Browser.Post resolves
            // "?action=x" against the list's address.
            list.Doc.Forms[0].SetAttribute("action", "?action=" + m.Groups[1].Value);
            return b.Post(list, V("id", m.Groups[2].Value, "hid", hid ?? m.Groups[3].Value.Trim('\''), "status", m.Groups[4].Value));
        }
        // Only the recommending consultant's own record of this company is handled.
        Assert.Contains("操作失败", Regex.Unescape(Act("合适", "0").Html));
        Assert.Contains("操作完成", Regex.Unescape(Act("合适").Html));
        // Marking the seeker suitable credits the headhunter 10 coins; the interview step raises
        // the total to 110.
        Assert.Equal("10", Gold());
        Assert.Equal("推荐甲", b.Get("/company/hunterzt/?s=1").Doc.QuerySelector("a.resume").TextContent);
        Assert.Contains("操作完成", Regex.Unescape(Act("面试").Html));
        Assert.Equal("110", Gold());
        Assert.Equal("推荐甲", b.Get("/company/hunterzt/?s=3").Doc.QuerySelector("a.resume").TextContent);
        // After these steps the seeker shows under s=1 and then s=3, and no longer under s=0.
        Assert.DoesNotContain("推荐甲", b.Get("/company/hunterzt/?s=0").Doc.QuerySelectorAll("a.resume").Select(a => a.TextContent));
    }
}
