/*
 * Drives the site's mobile pages end to end as an xUnit test class. Each test builds its data in
 * one of two ways: through the pages, with a Browser that keeps cookies across Get and Post, or by
 * writing rows straight into the database with Site.Sql. It then checks page text, final URLs and
 * stored values. The names the tests create carry the per-instance tag, so rows from different
 * tests on the shared Site fixture do not collide. The helpers build on each other: Register and
 * Captcha give a signed-in seeker, Seeker adds a filled profile and a resume, CompanyWithPosts and
 * RegisterCompany give companies, and Message pulls out the text a page shows so assertions can
 * compare it.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>Mobile jobs M01-M12 (the /m/ site). Companies and their posts come from other roles' jobs; here they
/// are put in the stand-in directly by <see cref="Site.Sql"/>.</summary>
[Collection("site")]
public class MobileTests
{
    /// <summary>
    /// The shared fixture: base URL, site root, direct SQL access and the Md5 helper used by every
    /// test.
    /// </summary>
    readonly Site site;
    /// <summary>
    /// xUnit makes a new instance of the class for each test, so each test gets its own "m" plus 8
    /// hex characters. Company, user, post and school names are all built from it, which keeps
    /// tests on the same database apart.
    /// </summary>
    readonly string tag = "m" + Guid.NewGuid().ToString("N").Substring(0, 8);
    public MobileTests(Site site) => this.site = site;

    /// <summary>A company (login with password "pw123", public profile) with two current posts; returns the post ids.</summary>
    int[] CompanyWithPosts(string pname)
    {
        // The password is stored as its Md5 form, so that Login(b, tag, "pw123", "企业") in M18
        // matches it.
        string md5 = Site.Md5("pw123");
        // Both the login row and the profile row use pname as qyname. The intro is "简介" plus the
        // company name, which M02 looks for on the company page.
        site.Sql("INSERT INTO Company_Login (qyname, qypwd, regtime, isPast) VALUES (@p0, @p2, getdate(), 1);" +
             "INSERT INTO Company_Basemeans (pname, qyname, qyfrom, qyjj, qylxr, qylxmobile, qyemail, qydizhi, isPast, famous, up_time, TemplateNum, TradeID, ShoworDisable) " +
             "VALUES (@p0, @p1, N'广东', N'简介' + @p1, N'张三', '13800000000', 'a@b.c', N'大道1号', 1, 1, getdate(), 1, 1, 's_lxdh,s_email')", pname, "公司" + pname, md5);
        // Inserts one post per kind in order, so ids[0] is post 甲 and ids[1] is post 乙. Each
        // post's name is "职位" + kind + pname, and its overtime is 30 days ahead. SELECT @@IDENTITY
        // returns each new id, and ToArray runs both inserts at once.
        return new[] { "甲", "乙" }.Select(kind => Convert.ToInt32(site.Sql(
            "INSERT INTO invite_info (zpzwid, zpzw, gztype, zprs, zpsex, zpminyear, zpmaxyear, zpfromid, zpmoney, zpother, qyname, addtime, uptime, overtime, urgent, famous, lookcount, EducationTypeID, ExperienceID, SalaryTypeID, ispast, Hunter, desp) " +
            "VALUES (1, @p0, 1, 2, N'不限', 18, 40, 1, '3000', N'要求', @p1, getdate(), getdate(), dateadd(day, 30, getdate()), 1, '1', 0, 1, 1, 1, 1, 0, N'职位描述');" +
            "SELECT @@IDENTITY", "职位" + kind + pname, pname))).ToArray();
    }

    /// <summary>The text of the page's first mobile message (show_message / show_message_g_and_go), or null.</summary>
    static string Message(Page p) => Regex.Match(p.Html, @"show_message(?:_g_and_go)?\('(.*?)'") is { Success: true } m ? Regex.Unescape(m.Groups[1].Value) : null;

    /// <summary>The image code of the form's captcha image (/ascx/RndNumber.aspx), as the cookie it sets holds it.</summary>
    string Captcha(Browser b)
    {
        // Requesting the captcha image is what makes the site set the cookie read below, so it
        // must come before the cookie lookup.
        b.Get("ascx/RndNumber.aspx");
        // The cookie value holds a name=value pair, and the part after '=' is the code the form
        // expects. For example, a value "k=AB12" gives "AB12".
        return b.Cookies.GetCookies(new Uri(site.Url))["yzmCookiestr"].Value.Split('=')[1];
    }

    /// <summary>Registers a job seeker through /m/person/register/ (the image code comes as the cookie the captcha sets).</summary>
    Page Register(Browser b, string user, string code = null)
    {
        // The form page is fetched first because Post submits against that page's fields.
        var form = b.Get("m/person/register/default.aspx");
        // A code passed in (such as a wrong one in M05) is sent as it is, and the captcha is then
        // never requested.
        code ??= Captcha(b);
        return b.Post(form, new Dictionary<string, string> { ["t_Username"] = user, ["T_Email"] = user + "@test.cn",
            ["t_Pwd"] = "secret1", ["t_Pwd2"] = "secret1", ["ucode"] = code }, "btn_register");
    }

    /// <summary>
    /// type picks the radio button for seeker or company. returnurl, when given, is escaped into
    /// the query string of the login page.
    /// </summary>
    Page Login(Browser b, string user, string pwd, string type = "个人", string returnurl = null)
    {
        var form = b.Get("m/login.aspx" + (returnurl == null ? "" : "?returnurl=" + Uri.EscapeDataString(returnurl)));
        return b.Post(form, new Dictionary<string, string> { ["rb_user_type"] = type, ["t_Username"] = user, ["t_Pwd"] = pwd }, "btn_login");
    }

    [Fact]
    public void M01_HomeAndJobLists()
    {
        var b = new Browser(site);
        // Posts are created before the list is read, so the search for the tag must show both post
        // names and the link for post 甲.
        var ids = CompanyWithPosts(tag);
        var home = b.Get("m/");
        Assert.Equal(HttpStatusCode.OK, home.Status);
        Assert.Contains("/m/persondh/latest.aspx", home.Html);
        // The tag is used as the search key, which filters the list down to this test's two posts.
        var list = b.Get("m/persondh/latest.aspx?key=" + tag);
        Assert.Contains("职位甲" + tag, list.Html);
        Assert.Contains("职位乙" + tag, list.Html);
        Assert.Contains($"/m/post/details.aspx?pn={tag}&id={ids[0]}", list.Html);
        // Prefixing "none" gives a key that matches no post, so the empty-result text shows.
        Assert.Contains("没有找到", b.Get("m/persondh/latest.aspx?key=none" + tag).Html);
        // the site's home sends a phone's browser here
        using var phone = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        var req = new HttpRequestMessage(HttpMethod.Get, site.Url + "/default.aspx");
        req.Headers.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (iPhone; CPU iPhone OS 16_0 like Mac OS X) Mobile/15E148");
        // The phone user agent is what triggers the redirect to /m/. A desktop request is not
        // checked here.
        Assert.EndsWith("/m/", phone.Send(req).Headers.Location.ToString());
        // the keyword is kept in the search history the search page reads
        Assert.Contains(tag, b.Get("m/ajax/simple_search_job_data.aspx?op=gethistory").Html);
    }

    [Fact]
    public void M03_SignInAndOut()
    {
        var b = new Browser(site);
        // Register leaves b signed in; signout clears that so the next checks start signed out.
        Register(b, "u" + tag);
        b.Get("m/person/signout.aspx");
        // A signed-out request for the person centre ends on the login page. Url is the address
        // after redirects.
        Assert.EndsWith("/m/login.aspx", b.Get("m/person/default.aspx").Url.AbsolutePath.ToLower());
        // Each attempt goes through Login, which fetches a fresh login form before posting.
        Assert.Equal("密码错误！", Message(Login(b, "u" + tag, "wrong")));
        Assert.Equal("请填写密码", Message(Login(b, "u" + tag, "")));
        var home = Login(b, "u" + tag, "secret1");
        Assert.Equal("/m/person/", home.Url.AbsolutePath.ToLower());
        // a company signs in on the same form and lands in its center; a foreign return address is not followed
        CompanyWithPosts(tag);
        // A new Browser keeps this sign-in apart from the seeker session in b. The return URL
        // points to a foreign host, and the test expects to land in the company centre instead.
        var company = Login(new Browser(site), tag, "pw123", "企业", "http://example.com/");
        Assert.StartsWith("/m/company", company.Url.AbsolutePath.ToLower());
    }

    /// <summary>Signs in through WeChat: /m/weixin/gosignin.aspx sends the browser to the WeChat stand-in, where the
    /// WeChat user gives an openid; the stand-in sends the browser back to the site's callback.</summary>
    Page WeixinSignin(Browser b, string openid) => b.Post(b.Get("m/weixin/gosignin.aspx"), new Dictionary<string, string> { ["openid"] = openid });

    [Fact]
    public void M04_WeixinSignin()
    {
        var b = new Browser(site);
        string openid = "wx" + tag;
        var choose = WeixinSignin(b, openid);
        // An openid not yet linked to any account lands on the page that offers to create or bind
        // one.
        Assert.EndsWith("/createaccount.aspx", choose.Url.AbsolutePath.ToLower());
        // Takes the href of the create-a-seeker link on the choice page. The link carries whatever
        // identifies this WeChat sign-in to the create page.
        var create = b.Get(choose.Doc.QuerySelector("a[href*='person/register/createbyweixin']").GetAttribute("href"));
        var home = b.Post(create, new Dictionary<string, string> { ["t_Username"] = "x" + tag, ["T_Email"] = "x" + tag + "@test.cn",
            ["t_Pwd"] = "secret1", ["t_Pwd2"] = "secret1" }, "btn_register");
        Assert.Equal("/m/person/", home.Url.AbsolutePath.ToLower());
        // the next WeChat sign-in of this openid goes straight to the person centre
        var again = new Browser(site);
        Assert.Equal("/m/person/", WeixinSignin(again, openid).Url.AbsolutePath.ToLower());
        Assert.Contains("x" + tag, again.Get("m/person/").Html);
        // a company account made from WeChat: the next sign-in lands in the company centre
        var c = new Browser(site);
        var cchoose = WeixinSignin(c, "wc" + tag);
        // Same flow, but through the company create link on the choice page.
        var ccreate = c.Get(cchoose.Doc.QuerySelector("a[href*='company/register/createbyweixin']").GetAttribute("href"));
        var cvalues = new Dictionary<string, string> { ["t_Username"] = "wc" + tag + "@test.cn", ["t_Pwd"] = "secret1", ["t_Pwd2"] = "secret1",
            ["t_CompanyName"] = "微企" + tag, ["t_qylxr"] = "吴", ["t_qylxmobile"] = "139", ["t_yyzz_msg"] = "licence.jpg" };
        // "139" is too short to be a mobile number, so the form is refused and the account is not
        // made.
        Assert.Equal("联系人手机号码格式不正确！", Message(c.Post(ccreate, cvalues, "btn_register")));
        cvalues["t_qylxmobile"] = "13912345678";
        // The same form page is posted again with a valid mobile, and this time the company is
        // created.
        Assert.Equal("/m/company/", c.Post(ccreate, cvalues, "btn_register").Url.AbsolutePath.ToLower());
        var cagain = WeixinSignin(new Browser(site), "wc" + tag);
        Assert.Equal("/m/company/", cagain.Url.AbsolutePath.ToLower());
        Assert.Contains("微企" + tag, cagain.Html);
    }

    [Fact]
    public void M04_WeixinBindAndRefusals()
    {
        var b = new Browser(site);
        // The seeker account is registered in a separate Browser, so b is not signed in when it
        // binds.
        Register(new Browser(site), "y" + tag);
        var choose = WeixinSignin(b, "wy" + tag);
        var bind = b.Get(choose.Doc.QuerySelector("a[href*='person/register/bindbyweixin']").GetAttribute("href"));
        // Binding checks the password of the existing account: a wrong one is refused, and the
        // right one signs in and links the openid.
        Assert.Equal("密码错误！", Message(b.Post(bind, new Dictionary<string, string> { ["t_Username"] = "y" + tag, ["t_Pwd"] = "wrong" }, "btn_login")));
        Assert.Equal("/m/person/", b.Post(bind, new Dictionary<string, string> { ["t_Username"] = "y" + tag, ["t_Pwd"] = "secret1" }, "btn_login").Url.AbsolutePath.ToLower());
        // After the bind, this openid signs a fresh browser straight into the person centre.
        Assert.Equal("/m/person/", WeixinSignin(new Browser(site), "wy" + tag).Url.AbsolutePath.ToLower());
        // a code WeChat did not give signs nobody in; the bind pages need a known openid
        var c = new Browser(site);
        // A code not issued by WeChat leaves the browser on the callback page rather than sending
        // it to a centre.
        Assert.EndsWith("/signincallback.aspx", c.Get("m/weixin/signincallback.aspx?code=forged&state=get_snsapi_base").Url.AbsolutePath.ToLower());
        // An id that matches no pending WeChat sign-in sends the visitor to the login page.
        Assert.EndsWith("/m/login.aspx", c.Get("m/person/register/bindbyweixin.aspx?id=unknown" + tag).Url.AbsolutePath.ToLower());
    }

    [Fact]
    public void M05_RegisterOnMobile()
    {
        var b = new Browser(site);
        var home = Register(b, "r" + tag);
        Assert.Equal("/m/person/", home.Url.AbsolutePath.ToLower());
        // the dashboard sends a new seeker to fill in the profile first
        Assert.Equal("请完善个人资料", Message(home));
        Assert.Contains("/m/person/profile/default.aspx", home.Html);
    }

    [Fact]
    public void M05_WrongCodeAndTakenName()
    {
        var b = new Browser(site);
        // "zzzz" is passed as the code, so the captcha is never requested and the form is refused.
        var wrong = Register(b, "w" + tag, "zzzz");
        Assert.Contains("验证码错误", wrong.Html);
        Register(b, "t" + tag);
        // A second Browser registers the same name again. The test expects some message and a page
        // still under the register path.
        var taken = Register(new Browser(site), "t" + tag);
        Assert.NotNull(Message(taken));
        Assert.Contains("register", taken.Url.AbsolutePath.ToLower());
    }

    /// <summary>A registered seeker whose profile, education and work history are filled in (the steps M07 goes
    /// through), with one resume added on /m/person/willjob/add.aspx; returns the resume id.</summary>
    int Seeker(Browser b, string user)
    {
        // Registers through the form, then fills the profile straight into the database instead of
        // walking the M07 pages.
        Register(b, user);
        // Studyhis and Workhis hold JSON objects with an Items array, one entry for each school or
        // job. @p1 and @p2 fill the real name and email, and @p0 picks the user's row.
        site.Sql("UPDATE Person_Basemeans SET RealName = @p1, Mobile = '13900000000', Email = @p2, " +
             "Studyhis = '{\"Items\":[{\"ID\":\"e1\",\"SchoolName\":\"大学\",\"StartDate\":\"2010-09\",\"EndDate\":\"2014-07\",\"EducationType\":1,\"Profession\":\"计算机\"}]}', " +
             "Workhis = '{\"Items\":[{\"ID\":\"w1\",\"CompanyName\":\"旧公司\",\"StartDate\":\"2014-08\",\"EndDate\":\"2020-01\"}]}' WHERE pname = @p0",
             user, "姓名" + user, user + "@test.cn");
        // With the profile complete, adding a resume ends on the resume list; that is checked
        // before the id is read.
        var saved = AddResume(b);
        Assert.Contains("/m/person/willjob/default.aspx", saved.Url.AbsolutePath.ToLower());
        // max(id) for this user is the resume just added, because Seeker adds only one.
        return Convert.ToInt32(site.Sql("SELECT max(id) FROM WillJob WHERE pname = @p0", user));
    }

    /// <summary>
    /// Sets the hidden value of each dropdown (the "$hd_Value" field) to the same value. Passing ""
    /// leaves all of them unset, which M08 uses to get the first validation message.
    /// </summary>
    Page AddResume(Browser b, string value = "1") =>
        b.Post(b.Get("m/person/willjob/add.aspx"), new[] { "DDL_Jobtype", "DDL_SalaryTypeID", "DDL_TradeID", "DDL_JobID",
            "DDL_CompanyTypeID", "DDL_WorkCityID", "DDL_NeedRoom", "DDL_CanGoWorkStatus" }.ToDictionary(k => k + "$hd_Value", k => value), "btn_add");

    [Fact]
    public void M02_JobDetailAndQuestion()
    {
        // Creates the company and its two posts; ids[1] is post 乙.
        var ids = CompanyWithPosts(tag);
        var b = new Browser(site);
        var details = b.Get($"m/post/details.aspx?pn={tag}&id={ids[1]}");
        Assert.Contains("职位乙" + tag, details.Html);
        Assert.Contains("公司" + tag, details.Html);
        // A question from a browser that is not signed in is refused with the sign-in-as-seeker
        // message.
        Assert.Equal("请首先登陆列为个人会员", Message(b.Post(details, new Dictionary<string, string> { ["t_GuestBook_Message"] = "请问还招人吗" }, "btn_write_notebook2")));
        var company = b.Get("m/post/company.aspx?pn=" + tag);
        Assert.Contains("简介公司" + tag, company.Html);
        Assert.Contains("职位甲" + tag, company.Html);
        Assert.Contains("职位乙" + tag, company.Html);
        // a signed-in seeker's question reaches the company's guestbook; one that is too short does not
        Seeker(b, "q" + tag);
        details = b.Get($"m/post/details.aspx?pn={tag}&id={ids[1]}");
        // "在吗" is two characters, below the five-character minimum.
        Assert.Equal("咨询内容不要少于5个字", Message(b.Post(details, new Dictionary<string, string> { ["t_GuestBook_Message"] = "在吗" }, "btn_write_notebook2")));
        Assert.Equal("咨询已经发送给企业，请等待企业的回复", Message(b.Post(details, new Dictionary<string, string> { ["t_GuestBook_Message"] = "请问还招人吗？" }, "btn_write_notebook2")));
        Assert.Contains("请问还招人吗？", b.Get("m/person/guestbook/default.aspx").Html);
        // an unknown post sends the visitor back to /m
        Assert.Contains("职位不存在", b.Get($"m/post/details.aspx?pn={tag}&id=999999").Html);
    }

    /// <summary>A signed-in seeker's question on the post's mobile page.</summary>
    void Ask(Browser b, string company, int post, string text) => Assert.Equal("咨询已经发送给企业，请等待企业的回复",
        Message(b.Post(b.Get($"m/post/details.aspx?pn={company}&id={post}"), new Dictionary<string, string> { ["t_GuestBook_Message"] = text }, "btn_write_notebook2")));

    [Fact]
    public void M06_Dashboard()
    {
        var b = new Browser(site);
        Seeker(b, "d" + tag);
        var home = b.Get("m/person/");
        Assert.Contains("d" + tag, home.Html);
        Assert.Contains("/m/person/willjob/default.aspx", home.Html);
        // Seeker filled the profile and added a resume, so no profile prompt shows.
        Assert.DoesNotContain("请完善个人资料", home.Html);
    }

    [Fact]
    public void M07_ProfileEducationWork()
    {
        var b = new Browser(site);
        string user = "p" + tag;
        Register(b, user);
        var form = b.Get("m/person/profile/default.aspx");
        var values = new Dictionary<string, string> { ["t_RealName"] = "张" + tag, ["t_ShenGao"] = "", ["t_Birthday"] = "1990-01-02",
            ["t_Professional"] = "计算机", ["t_School"] = "大学", ["t_Nengli"] = "编程", ["t_Personintro"] = "介绍", ["t_Mobile"] = "13912345678" };
        // Every dropdown on the profile form gets hidden value "1", so the only field left to
        // refuse is the empty height.
        foreach (var k in new[] { "DDL_PersonNowStatus", "DDL_PoliticalLandscapeID", "DDL_EducationTypeID", "DDL_Langid", "DDL_WorkYears" }) values[k + "$hd_Value"] = "1";
        Assert.Equal("请填写身高！", Message(b.Post(form, values, "btn_save")));
        values["t_ShenGao"] = "175";
        var saved = b.Post(form, values, "btn_save");
        // After saving, the message points on to the education history as the next step.
        Assert.Equal("个人信息已经保存！<br>请完善教育经历", Message(saved));
        Assert.Contains("张" + tag, b.Get("m/person/profile/default.aspx").Html);

        var edu = b.Get("m/person/profile/educationhistory.aspx");
        Assert.Contains("还没有填写教育经历", edu.Html);
        edu = b.Post(b.Post(edu, null, "btn_add"), null, "btn_cancel");
        edu = b.Post(edu, null, "btn_add");
        // Fills and saves the open row; ddl_edu takes its value through the same hidden field as
        // the other dropdowns.
        edu = b.Post(edu, new Dictionary<string, string> { ["t_from"] = "2008-09", ["t_to"] = "2012-07", ["t_school_name"] = "学校" + tag,
            ["t_Profession"] = "数学", ["ddl_edu$hd_Value"] = "1" }, "btn_save");
        Assert.Equal("已经保存", Message(edu));
        Assert.Single(Regex.Matches(edu.Html, "value=\"删除\"")); // the row added and cancelled first is not saved
        Assert.Contains("学校" + tag, b.Get("m/person/profile/educationhistory.aspx").Html);

        // Posting btn_add on a fresh work-history page opens an empty row to fill in.
        var work = b.Post(b.Get("m/person/profile/workhistory.aspx"), null, "btn_add");
        var w = new Dictionary<string, string> { ["t_from"] = "2012-08", ["t_to"] = "2019-01", ["t_CompanyName"] = "公司" + tag,
            ["t_Department"] = "研发", ["t_Introduce"] = "开发", ["ddl_CompanyTrade$hd_Value"] = "1", ["ddl_CompanyType$hd_Value"] = "", ["ddl_JobTree$hd_Value"] = "1" };
        // Every field is filled except the company type, so that is the refusal the form gives.
        Assert.Equal("请选择公司性质", Message(b.Post(work, w, "btn_save")));
        w["ddl_CompanyType$hd_Value"] = "1";
        Assert.Equal("已经保存", Message(b.Post(work, w, "btn_save")));
        Assert.Contains("公司" + tag, b.Get("m/person/profile/workhistory.aspx").Html);
        // with profile, education and work done the dashboard asks for a resume next
        Assert.Equal("请添加求职意向", Message(b.Get("m/person/")));
    }

    [Fact]
    public void M08_Resumes()
    {
        var b = new Browser(site);
        int id = Seeker(b, "j" + tag);
        // An all-empty form is refused at the first dropdown, the type of work.
        Assert.Equal("请选择工作性质！", Message(AddResume(b, "")));
        // A second resume is added with all values "1", so the list should now show two.
        AddResume(b);
        var list = b.Get("m/person/willjob/default.aspx");
        // The list shows each resume as "RC" plus its id padded to six digits. For example, id 123
        // gives RC000123.
        Assert.Contains("RC" + id.ToString("000000"), list.Html);
        // The test expects the second resume to get the next id after the first.
        Assert.Contains("RC" + (id + 1).ToString("000000"), list.Html);
        Assert.Contains("/m/person/willjob/edit.aspx?id=" + id, list.Html);
        Assert.Equal(2, Regex.Matches(list.Html, @"RC\d{6}").Count);
        // ctl01$btn_delete is the delete button of the first row on the list. After it runs, one
        // RC code is left.
        Assert.Single(Regex.Matches(b.Post(list, null, "ctl01$btn_delete").Html, @"RC\d{6}"));
        // An id that matches no resume gives the missing-resume message.
        Assert.Equal("简历不存在！", Message(b.Get("m/person/willjob/edit.aspx?id=999999")));
    }

    [Fact]
    public void M09_ApplicationsFavouritesInvitations()
    {
        var ids = CompanyWithPosts(tag);
        var b = new Browser(site);
        string user = "a" + tag;
        int resume = Seeker(b, user);
        // from the mobile job list to each job's page: apply to 甲 with the resume chosen (the link's script adds wid), keep 乙
        var latest = b.Get("m/persondh/latest.aspx?key=" + tag);
        // Finds the job link on the search list whose href ends with that post's id, then follows
        // it as a seeker would.
        Page Job(int id) => b.Get(latest.Doc.QuerySelector($"a[href$='&id={id}']").GetAttribute("href"));
        var job = Job(ids[0]);
        // The last option of the resume chooser is expected to hold the id of the seeker's only
        // resume.
        string wid = job.Doc.QuerySelectorAll("#wid option").Last().GetAttribute("value");
        Assert.Equal(resume.ToString(), wid);
        // Appends the chosen resume to the apply link, the way the page's script adds wid. The
        // response body is only the message text.
        Assert.Equal("您的简历已经提交成功，请等待企业审核", b.Get(job.Doc.QuerySelector("a#apply").GetAttribute("href") + "&wid=" + wid).Html);
        // The favourite link on post 乙's page answers with its message text as the whole body.
        Assert.Equal("收藏企业资料成功！", b.Get(Job(ids[1]).Doc.QuerySelector("a[href*='type=favorite']").GetAttribute("href")).Html);
        // the company's invitation (C09)
        site.Sql("INSERT INTO Person_YPmanage (PersonSessName, PostID, CompanySessName, whosend, isPast, WillJobID) VALUES (@p0, @p1, @p2, 'Company', 0, @p3)", user, ids[1], tag, resume);
        var apply = b.Get("m/person/job/apply.aspx");
        Assert.Contains("职位甲" + tag, apply.Html);
        Assert.Contains("申请中", apply.Html);
        Assert.DoesNotContain("职位乙" + tag, apply.Html);
        var fav = b.Get("m/person/job/favorite.aspx");
        Assert.Contains("职位乙" + tag, fav.Html);
        Assert.DoesNotContain("职位甲" + tag, fav.Html);
        // Deletes the first (and only) favourite, after which the empty-list text shows.
        var del = b.Post(fav, null, "ctl01$btn_delete");
        Assert.Contains("还没有收藏职位", del.Html);
        var inv = b.Get("m/person/job/invitation.aspx");
        Assert.Contains("职位乙" + tag, inv.Html);
        // Accepting the invitation is expected to set isPast to 20 on that row.
        b.Post(inv, null, "ctl01$btn_agree");
        Assert.Equal(20, site.Sql("SELECT isPast FROM Person_YPmanage WHERE PersonSessName = @p0 AND PostID = @p1 AND whosend = 'Company'", user, ids[1]));
        // the same page's button under another seeker's sign-in (a shared phone) leaves this seeker's answer as it is
        var other = new Browser(site);
        Register(other, "o" + tag);
        // Posts the page b loaded, but with a different seeker's cookies. The row must keep the 20
        // the first seeker set.
        other.Post(inv, null, "ctl01$btn_reject");
        Assert.Equal(20, site.Sql("SELECT isPast FROM Person_YPmanage WHERE PersonSessName = @p0 AND PostID = @p1 AND whosend = 'Company'", user, ids[1]));
    }

    [Fact]
    public void M10_GuestbookAndNotices()
    {
        var ids = CompanyWithPosts(tag);
        var b = new Browser(site);
        string user = "n" + tag;
        Seeker(b, user);
        Assert.Contains("还没有留言", b.Get("m/person/guestbook/default.aspx").Html);
        // Ask fetches each post's page and requires that the question is accepted, giving one
        // guestbook row per post.
        Ask(b, tag, ids[0], "问题一问题一");
        Ask(b, tag, ids[1], "问题二问题二");
        // the company's reply (M18)
        site.Sql("UPDATE GuestBook SET huifu = N'回复一' WHERE username = @p0 AND PostID = @p1", user, ids[0]);
        var book = b.Get("m/person/guestbook/default.aspx");
        Assert.Contains("回复一", book.Html);
        Assert.Contains("问题二", book.Html);
        // Two notice rows from the same company. The page shows the company's name "公司" + tag once
        // per notice.
        site.Sql("INSERT INTO Soldaria (LoginName_gr, LoginName_qy, AddTime) VALUES (@p0, @p1, getdate()); INSERT INTO Soldaria (LoginName_gr, LoginName_qy, AddTime) VALUES (@p0, @p1, getdate())", user, tag);
        var notices = b.Get("m/person/soldaria/default.aspx");
        Assert.Equal(2, Regex.Matches(notices.Html, "公司" + tag).Count);
        // Deleting the first notice leaves one mention of the company name.
        Assert.Single(Regex.Matches(b.Post(notices, null, "ctl01$btn_delete").Html, "公司" + tag));
    }

    [Fact]
    public void M11_ChangePassword()
    {
        var b = new Browser(site);
        string user = "c" + tag;
        Register(b, user);
        var form = b.Get("m/person/account/password.aspx");
        // The password page shows the signed-in user's name.
        Assert.Contains(user, form.Html);
        Assert.Equal("两次填写密码不一致！", Message(b.Post(form, new Dictionary<string, string> { ["t_old_passsword"] = "secret1", ["t_new_passsword"] = "newpw1", ["t_new_passsword2"] = "newpw2" }, "btn_change_password")));
        // A wrong old password gives a message that starts with the failure text. StartsWith
        // allows for whatever follows it.
        Assert.StartsWith("密码修改失败！", Message(b.Post(form, new Dictionary<string, string> { ["t_old_passsword"] = "wrong", ["t_new_passsword"] = "newpw1", ["t_new_passsword2"] = "newpw1" }, "btn_change_password")));
        Assert.Equal("密码修改成功！", Message(b.Post(form, new Dictionary<string, string> { ["t_old_passsword"] = "secret1", ["t_new_passsword"] = "newpw1", ["t_new_passsword2"] = "newpw1" }, "btn_change_password")));
        var other = new Browser(site);
        // A separate browser signs in with the new password to show it was stored.
        Assert.Equal("/m/person/", Login(other, user, "newpw1").Url.AbsolutePath.ToLower());
    }

    [Fact]
    public void M12_ViewResume()
    {
        var b = new Browser(site);
        string user = "v" + tag;
        int resume = Seeker(b, user);
        // The owner's preview shows the name set by Seeker, the school from Studyhis, and the
        // mobile.
        var own = b.Get("m/personhome/previewresume.aspx?id=" + resume);
        Assert.Contains("姓名" + user, own.Html);
        Assert.Contains("大学", own.Html);
        Assert.Contains("13900000000", own.Html);
        // a visitor sees the resume without the contact details
        var visitor = new Browser(site).Get("m/personhome/resume.aspx?id=" + resume);
        Assert.Contains("姓名" + user, visitor.Html);
        Assert.DoesNotContain("13900000000", visitor.Html);
        // A resume id that does not exist gives the page's no-intention text instead of an error.
        Assert.Contains("还未填写求职意向", new Browser(site).Get("m/personhome/resume.aspx?id=999999").Html);
        // a signed-in company opens it (the seeker gets a notice) and downloads it free within its package's days
        var c = new Browser(site);
        string company = "cv" + tag + "@test.cn";
        // A company is registered in its own browser, which leaves it signed in for the views
        // below.
        RegisterCompany(c, company);
        var view = c.Get("m/personhome/resume.aspx?id=" + resume);
        Assert.DoesNotContain("13900000000", view.Html);
        // The download button is what reveals the contact mobile to the company.
        Assert.Contains("13900000000", c.Post(view, null, "btn_look_contact_by_download").Html);
        // The download leaves a notice in the seeker's list, naming the company as "企业" plus its
        // login.
        Assert.Contains("企业" + company, b.Get("m/person/soldaria/default.aspx").Html);
    }

    /// <summary>Registers a company through /m/company/register/ (the licence field holds the name of an uploaded file).</summary>
    Page RegisterCompany(Browser b, string user, string mobile = "13812345678", string licence = "licence.jpg")
    {
        // The captcha is requested after the form page and passed as ucode. A wrong mobile or an
        // empty licence can be passed in to get the matching refusal.
        var form = b.Get("m/company/register/default.aspx");
        return b.Post(form, new Dictionary<string, string> { ["t_Username"] = user, ["t_Pwd"] = "secret1", ["t_Pwd2"] = "secret1",
            ["t_CompanyName"] = "企业" + user, ["t_qylxr"] = "李四", ["t_qylxmobile"] = mobile, ["t_yyzz_msg"] = licence, ["ucode"] = Captcha(b) }, "btn_register");
    }

    /// <summary>Chooses a licence image in the form's file input: its script posts the file where it says and puts
    /// the stored name the answer ("1|name") gives into the licence field; returns that name.</summary>
    internal static string UploadLicence(Browser b, Page form)
    {
        // The form must carry a file input whose onchange runs the upload script; otherwise there
        // is nothing to drive.
        Assert.NotNull(form.Doc.QuerySelector("input[type=file][onchange^=uploadZhiZhao]"));
        // Reads from the page's own script the address the script posts to and the form field name
        // it appends the file under. This lets the test send the same request without running the
        // script.
        string script = form.Html, url = Regex.Match(script, @"xhr\.open\(""POST"", ""([^""]+)""").Groups[1].Value, field = Regex.Match(script, @"data\.append\(""(\w+)""").Groups[1].Value;
        // The HttpClient shares the browser's cookie container, so the upload runs in the same
        // session as the form.
        using var http = new HttpClient(new SocketsHttpHandler { CookieContainer = b.Cookies });
        var png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC");
        // Sends the PNG bytes as a multipart part under the scraped field name, with file name
        // licence.png.
        var content = new MultipartFormDataContent { { new ByteArrayContent(png) { Headers = { { "Content-Type", "image/png" } } }, field, "licence.png" } };
        // The reply has the form "1|name": a status and the stored file name, split on '|'.
        string[] answer = http.PostAsync(new Uri(form.Url, url), content).Result.Content.ReadAsStringAsync().Result.Split('|');
        Assert.Equal("1", answer[0]);
        return answer[1];
    }

    [Fact]
    public void M13_RegisterCompany()
    {
        var b = new Browser(site);
        string user = "co" + tag + "@test.cn";
        var form = b.Get("m/company/register/default.aspx");
        // The licence is uploaded before the form is posted, and the stored name goes into the
        // licence field.
        string licence = UploadLicence(b, form);
        var home = b.Post(form, new Dictionary<string, string> { ["t_Username"] = user, ["t_Pwd"] = "secret1", ["t_Pwd2"] = "secret1",
            ["t_CompanyName"] = "企业" + user, ["t_qylxr"] = "李四", ["t_qylxmobile"] = "13812345678", ["t_yyzz_msg"] = licence, ["ucode"] = Captcha(b) }, "btn_register");
        Assert.Equal("/m/company/", home.Url.AbsolutePath.ToLower());
        Assert.Contains("企业" + user, home.Html);
        // The stored name ends up in the company's profile row, and the file exists under
        // company/upImage/yyzz in the site root.
        Assert.Equal(licence, site.Sql("SELECT yyzz FROM Company_Basemeans WHERE pname = @p0", user));
        Assert.True(File.Exists(Path.Combine(site.SiteRoot, "company/upImage/yyzz", licence)));
    }

    [Fact]
    public void M13_RegisterRefusals()
    {
        var b = new Browser(site);
        // Each refusal uses a new login name, so no earlier attempt can have taken it.
        Assert.Equal("联系人手机号码格式不正确！", Message(RegisterCompany(b, "cm" + tag + "@test.cn", "12345")));
        // An empty licence field is refused before registration.
        Assert.Equal("请首先上传营业执照", Message(RegisterCompany(b, "cl" + tag + "@test.cn", licence: "")));
        // A login without an '@' fails the email check.
        Assert.Equal("email格式不正确", Message(RegisterCompany(b, "cn" + tag)));
        RegisterCompany(new Browser(site), "ct" + tag + "@test.cn");
        // The same login registered twice in separate browsers: the second attempt is expected to
        // show some message.
        Assert.NotNull(Message(RegisterCompany(new Browser(site), "ct" + tag + "@test.cn")));
    }

    [Fact]
    public void M14_CompanyDashboard()
    {
        var b = new Browser(site);
        // Without a session, the company centre redirects to the login page.
        Assert.EndsWith("/m/login.aspx", b.Get("m/company/").Url.AbsolutePath.ToLower());
        string user = "cd" + tag + "@test.cn";
        RegisterCompany(b, user);
        var home = b.Get("m/company/default.aspx");
        Assert.Contains("企业" + user, home.Html);
        Assert.Contains("/m/company/post/publish.aspx", home.Html);
        b.Get("m/company/signout.aspx");
        Assert.EndsWith("/m/login.aspx", b.Get("m/company/").Url.AbsolutePath.ToLower());
    }

    [Fact]
    public void M15_CompanyProfileAndContact()
    {
        var b = new Browser(site);
        string user = "cp" + tag + "@test.cn";
        RegisterCompany(b, user);
        var form = b.Get("m/company/profile/default.aspx");
        // The company name is left empty first so the form refuses it. Every dropdown's hidden
        // value is "1".
        var values = new Dictionary<string, string> { ["t_CompanyName"] = "", ["t_RegisterMoney"] = "100", ["t_CompanyStartDate"] = "2001-02-03",
            ["t_Introduce"] = "介绍" + tag, ["DDL_CompanyTypeID$hd_Value"] = "1", ["DDL_TradeID$hd_Value"] = "1", ["DDL_CityID$hd_Value"] = "1", ["DDL_CompanySizeTypeID$hd_Value"] = "1" };
        Assert.Equal("请填写企业名称！", Message(b.Post(form, values, "btn_save")));
        values["t_CompanyName"] = "新名" + tag;
        Assert.Equal("企业信息已经保存！", Message(b.Post(form, values, "btn_save")));
        Assert.Contains("介绍" + tag, b.Get("m/company/profile/default.aspx").Html);

        var contact = b.Get("m/company/profile/contact.aspx");
        Assert.Contains(user, contact.Html);
        var c = new Dictionary<string, string> { ["t_Contact_Person"] = "王五", ["t_Contact_Mobile"] = "123", ["t_Contact_Fax"] = "0755-1",
            ["t_Contact_QQ"] = "10001", ["t_Contact_Address"] = "路" + tag, ["t_Contact_WebSite"] = "http://example.com" };
        // "123" fails the mobile check, and the same form page is then posted again with a valid
        // number.
        Assert.Equal("手机号码格式不正确！", Message(b.Post(contact, c, "btn_save")));
        c["t_Contact_Mobile"] = "13712345678";
        Assert.Equal("联系方式已经保存！", Message(b.Post(contact, c, "btn_save")));
        contact = b.Get("m/company/profile/contact.aspx");
        Assert.Contains("路" + tag, contact.Html);
        Assert.Contains(user, contact.Html);
        // Saving the logo page without choosing a file is refused.
        Assert.Equal("请选择要上传的图片！", Message(b.Post(b.Get("m/company/profile/logo.aspx"), null, "btn_save")));
    }

    /// <summary>A company registered on mobile with the departments named.</summary>
    Browser CompanyWithDepartments(string user, params string[] departments)
    {
        // Each department is added on a fresh fetch of the department page, and each add must be
        // confirmed by its message.
        var b = new Browser(site);
        RegisterCompany(b, user);
        foreach (var d in departments)
            Assert.Equal("部门已经添加！", Message(b.Post(b.Get("m/company/settings/department.aspx"), new Dictionary<string, string> { ["t_name"] = d }, "btn_add")));
        return b;
    }

    [Fact]
    public void M16_PostJobs()
    {
        string user = "cj" + tag + "@test.cn";
        var b = new Browser(site);
        RegisterCompany(b, user);
        // A company with no departments is stopped from adding a post.
        Assert.Equal("请先添加部门，然后再添加职位！", Message(b.Get("m/company/post/add.aspx")));
        b = CompanyWithDepartments("ck" + tag + "@test.cn", "技术部");
        var form = b.Get("m/company/post/add.aspx");
        // All dropdowns start at hidden value "1". The department dropdown takes its name as both
        // value and text, and the salary is then cleared so the first post is refused for it.
        var values = new[] { "DDL_JobTree", "DDL_JobType", "DDL_Edu", "DDL_Exp", "DDL_WorkCity", "DDL_SalaryType" }.ToDictionary(k => k + "$hd_Value", k => "1");
        values["DDL_Bumen$hd_Value"] = "技术部"; values["DDL_Bumen$hd_Text"] = "技术部";
        values["t_PersonNum"] = "3"; values["t_AgeMin"] = "20"; values["t_AgeMax"] = "40"; values["t_Other"] = "要求";
        values["DDL_SalaryType$hd_Value"] = "";
        values["t_PostName"] = "工程师" + tag;
        Assert.Equal("请选择月薪！", Message(b.Post(form, values, "btn_add")));
        // Salary is set and the maximum age is cleared, so the next refusal is about age and head
        // count.
        values["DDL_SalaryType$hd_Value"] = "1"; values["t_AgeMax"] = "";
        Assert.Equal("请正确填写年龄和招聘人数！", Message(b.Post(form, values, "btn_add")));
        values["t_AgeMax"] = "40";
        var publish = b.Post(form, values, "btn_add");
        Assert.Contains("/m/company/post/publish.aspx", publish.Url.AbsolutePath.ToLower());
        Assert.Contains("工程师" + tag, publish.Html);
        // the post's edit page refuses an empty age; an unknown post sends back to the centre
        Assert.Equal("请正确填写年龄和招聘人数！", Message(b.Post(b.Get("m/company/post/edit.aspx" + publish.Url.Query), new Dictionary<string, string> { ["t_AgeMin"] = "" }, "btn_add")));
        Assert.Equal("/m/company/", b.Get("m/company/post/edit.aspx?id=999999").Url.AbsolutePath.ToLower());
        // On the publish page, an end date before the start date is refused.
        Assert.Equal("发布结束时间不能小于开始时间！", Message(b.Post(publish, new Dictionary<string, string> { ["t_addtime"] = "2030-02-01", ["t_overtime"] = "2030-01-01" }, "btn_publish")));
        values["t_PostName"] = "销售" + tag;
        // A second post is added from a fresh add page with the same values, so the list should
        // show both names.
        b.Post(b.Get("m/company/post/add.aspx"), values, "btn_add");
        var list = b.Get("m/company/post/default.aspx");
        Assert.Contains("工程师" + tag, list.Html);
        Assert.Contains("销售" + tag, list.Html);
    }

    [Fact]
    public void M19_DepartmentsAndPassword()
    {
        string user = "cs" + tag + "@test.cn";
        var b = CompanyWithDepartments(user, "技术部", "销售部");
        var page = b.Get("m/company/settings/department.aspx");
        Assert.Contains("技术部", page.Html);
        Assert.Contains("销售部", page.Html);
        Assert.Equal("请填写部门名称！", Message(b.Post(page, new Dictionary<string, string> { ["t_name"] = "" }, "btn_add")));
        // The edit link's href is a postback call such as javascript:__doPostBack('x$lb_edit','').
        // Splitting on the quote and taking part 1 gives "x$lb_edit", which is posted as
        // __EVENTTARGET to run that link's event.
        var edit = b.Post(page, new Dictionary<string, string> { ["__EVENTTARGET"] = page.Doc.QuerySelector("a[href*='lb_edit']").GetAttribute("href").Split('\'')[1] });
        // The same trick runs the save link on the edit view, with the new name in t_Name.
        var saved = b.Post(edit, new Dictionary<string, string> { ["t_Name"] = "市场部", ["__EVENTTARGET"] = edit.Doc.QuerySelector("a[href*='lb_save']").GetAttribute("href").Split('\'')[1] });
        Assert.Contains("市场部", saved.Html);

        var pw = b.Get("m/company/account/password.aspx");
        // The company password form is posted with no confirm field, unlike the seeker's form in
        // M11.
        Assert.StartsWith("密码修改失败！", Message(b.Post(pw, new Dictionary<string, string> { ["t_old_passsword"] = "wrong", ["t_new_passsword"] = "newpw1" }, "btn_change_password")));
        Assert.Equal("密码修改成功！", Message(b.Post(pw, new Dictionary<string, string> { ["t_old_passsword"] = "secret1", ["t_new_passsword"] = "newpw1" }, "btn_change_password")));
        // Signs in on a new browser as a company with the new password.
        Assert.StartsWith("/m/company", Login(new Browser(site), user, "newpw1", "企业").Url.AbsolutePath.ToLower());
    }

    [Fact]
    public void M17_CompanyRecruitment()
    {
        string company = "cr" + tag + "@test.cn", user = "s" + tag;
        var c = new Browser(site);
        RegisterCompany(c, company);
        int resume = Seeker(new Browser(site), user);
        // an application as the seeker's apply page (P09) writes it: whosend Person; a favourite resume as the company's resume page keeps it
        int apply = Convert.ToInt32(site.Sql("INSERT INTO Person_YPmanage (PersonSessName, PostID, CompanySessName, whosend, isPast, WillJobID) VALUES (@p0, 0, @p1, 'Person', 0, @p2);" +
            "INSERT INTO Person_YPmanage (PersonSessName, PostID, CompanySessName, whosend, isPast, WillJobID) VALUES (@p0, 0, @p1, 'Companyfavorite', 0, @p2);" +
            "INSERT INTO Person_YPmanage (PersonSessName, PostID, CompanySessName, whosend, isPast, WillJobID) VALUES (@p0, 0, @p1, 'Company', 0, @p2); SELECT min(id) FROM Person_YPmanage WHERE CompanySessName = @p1", user, company, resume));
        var list = c.Get("m/company/recruitment/applyjob.aspx");
        // Only the Person row appears as an application with an agree link, and that link carries
        // the application's id.
        Assert.Equal("/m/company/recruitment/applyjobagree.aspx?id=" + apply, Assert.Single(list.Doc.QuerySelectorAll("a[href*='applyjobagree.aspx']")).GetAttribute("href"));
        // The Company row is the only one shown on the invitation page.
        Assert.Single(c.Get("m/company/recruitment/invitation.aspx").Doc.QuerySelectorAll("a[href*='invitationedit.aspx']"));
        Assert.Contains("/m/personhome/resume.aspx?id=" + resume, list.Html);
        Assert.Contains("姓名" + user, c.Get("m/company/recruitment/favoriteresumes.aspx").Html);
        var agree = c.Get(list.Doc.QuerySelector("a[href*='applyjobagree.aspx']").GetAttribute("href"));
        Assert.Contains("姓名" + user, agree.Html);
        // Sending the interview notice stores its text in CompanyMsg, and that text must include
        // the address given.
        Assert.Equal("面试通知已经发送！", Message(c.Post(agree, new Dictionary<string, string> { ["t_Time"] = "2030-01-02", ["t_Address"] = "会议室" + tag }, "btn_save")));
        Assert.Contains("会议室" + tag, (string)site.Sql("SELECT CompanyMsg FROM Person_YPmanage WHERE id = @p0", apply));
        // another company's id sends back to the list
        Assert.EndsWith("/applyjob.aspx", RegisterCompanyAndGet("cx" + tag + "@test.cn", "m/company/recruitment/applyjobagree.aspx?id=" + apply).Url.AbsolutePath.ToLower());
        // the company downloads the resume from the list, past its package's free days with one download left (the admin's package)
        Assert.Contains("没有下载的简历", c.Get("m/company/recruitment/downloadedresumes.aspx").Html);
        // Changes the package fields after the list was read but before the resume is opened, so
        // the download goes through the remaining-count path.
        site.Sql("UPDATE Company_Login SET baoTime = 0, lxfs_time = 1 WHERE qyname = @p0", company);
        var view = c.Get(list.Doc.QuerySelector("a[href*='personhome/resume.aspx']").GetAttribute("href"));
        Assert.Contains("13900000000", c.Post(view, null, "btn_look_contact_by_download").Html);
        var down = c.Get("m/company/recruitment/downloadedresumes.aspx");
        // The downloaded list links to the resume, with the seeker's name as the link text.
        Assert.Contains("姓名" + user, down.Doc.QuerySelector($"a[href='/m/personhome/resume.aspx?id={resume}']").TextContent);
    }

    Page RegisterCompanyAndGet(string user, string url)
    {
        var b = new Browser(site);
        RegisterCompany(b, user);
        return b.Get(url);
    }

    [Fact]
    public void M18_CompanyGuestbook()
    {
        var ids = CompanyWithPosts(tag);
        var c = new Browser(site);
        // Signs in with the login and password CompanyWithPosts stored, choosing the company type.
        Login(c, tag, "pw123", "企业");
        Assert.Contains("还没有留言", c.Get("m/company/guestbook/default.aspx").Html);
        var p = new Browser(site);
        Seeker(p, "g" + tag);
        Ask(p, tag, ids[0], "问题甲问题甲");
        Ask(p, tag, ids[1], "问题乙问题乙");
        var book = c.Get("m/company/guestbook/default.aspx");
        Assert.Contains("问题甲", book.Html);
        Assert.Contains("问题乙", book.Html);
        // Follows the first reply link. The test expects it to be for the later question, 乙.
        var reply = c.Get(book.Doc.QuerySelector("a[href*='reply.aspx']").GetAttribute("href"));
        Assert.Contains("问题乙", reply.Html);
        // The empty-reply refusal is checked in the raw HTML rather than through Message.
        Assert.Contains("请填写回复内容！", c.Post(reply, new Dictionary<string, string> { ["t_reply"] = "" }, "btn_reply").Html);
        Assert.Equal("已经回复！", Message(c.Post(reply, new Dictionary<string, string> { ["t_reply"] = "回复" + tag }, "btn_reply")));
        Assert.Contains("回复" + tag, c.Get("m/company/guestbook/default.aspx").Html);
    }

    [Fact]
    public void M20_News()
    {
        // Makes a top-level class (pid 0) and returns its id through @@IDENTITY.
        int cls = Convert.ToInt32(site.Sql("INSERT INTO Article_Class (Article_Class_Name, pid) VALUES (@p0, 0); SELECT @@IDENTITY", "类" + tag));
        // @@IDENTITY gives the id of the second article, and one less is taken as the first's. For
        // example, 42 gives first = 41.
        int first = Convert.ToInt32(site.Sql("INSERT INTO Article_Content (pid, title, Content, AddTime, LookCount, ArticleFrom) VALUES (@p0, @p1, N'正文一', getdate(), 0, -1); INSERT INTO Article_Content (pid, title, Content, AddTime, LookCount, ArticleFrom) VALUES (@p0, @p2, N'正文二', getdate(), 0, -1); SELECT @@IDENTITY", cls, "新闻甲" + tag, "新闻乙" + tag)) - 1;
        var b = new Browser(site);
        var list = b.Get("m/news/list.aspx?id=" + cls);
        Assert.Contains("类" + tag, list.Html);
        Assert.Contains("新闻甲" + tag, list.Html);
        Assert.Contains("新闻乙" + tag, list.Html);
        var news = b.Get("m/news/news.aspx?id=" + first);
        Assert.Contains("正文一", news.Html);
        // the next-article link opens the second one
        Assert.Contains("正文二", b.Get(news.Doc.QuerySelector("a[title='新闻乙" + tag + "']").GetAttribute("href").TrimStart('/')).Html);
        // One view of the first article raised its LookCount from 0 to 1.
        Assert.Equal(1, site.Sql("SELECT LookCount FROM Article_Content WHERE id = @p0", first));
        // An unknown article id sends the browser back to /m/.
        Assert.Equal("/m/", b.Get("m/news/news.aspx?id=999999").Url.AbsolutePath.ToLower());
    }

    [Fact]
    public void M21_JobFairs()
    {
        // The fair runs from tomorrow to the day after and has isPast 1. The id of the new fair is
        // returned.
        int fair = Convert.ToInt32(site.Sql("INSERT INTO JobFair (title, StartDate, EndDate, address, isPast) VALUES (@p0, dateadd(day, 1, getdate()), dateadd(day, 2, getdate()), N'会展中心', 1); SELECT @@IDENTITY", "招聘会" + tag));
        // Adds three booths to the fair. The first two have isPast 1, and the third, "未审", has 0
        // and must not be listed.
        site.Sql("INSERT INTO JobFair_Company (zwid, ccid, ccname, qyName, lxr, mobile, zpzw, isPast) VALUES ('000', @p0, @p1, @p2, N'赵', '1', N'文员', 1);" +
             "INSERT INTO JobFair_Company (zwid, ccid, ccname, qyName, lxr, mobile, zpzw, isPast) VALUES ('000', @p0, @p1, @p3, N'钱', '2', N'会计', 1);" +
             "INSERT INTO JobFair_Company (zwid, ccid, ccname, qyName, lxr, mobile, zpzw, isPast) VALUES ('000', @p0, @p1, @p4, N'孙', '3', N'司机', 0)", fair, "招聘会" + tag, "甲企" + tag, "乙企" + tag, "未审" + tag);
        var b = new Browser(site);
        Assert.Contains("招聘会" + tag, b.Get("m/jobfair/default.aspx").Html);
        var companies = b.Get("m/jobfair/companys.aspx?jid=" + fair);
        Assert.Contains("甲企" + tag, companies.Html);
        Assert.Contains("乙企" + tag, companies.Html);
        Assert.DoesNotContain("未审" + tag, companies.Html);
        // a company signs up for a booth from the fair's page; it waits for the admin
        var details = b.Get("m/jobfair/details.aspx?id=" + fair);
        Assert.Contains("招聘会" + tag, details.Html);
        // A booth signed up from the fair page is accepted with the waiting-for-admin message.
        Assert.Equal("提交成功，等待管理员审核", Message(b.Post(details, new Dictionary<string, string> { ["t_CompanyName"] = "报名" + tag,
            ["t_ContactPerson"] = "李", ["t_Contact"] = "13800000000", ["t_PostName"] = "文员" }, "btn_save")));
        // The new booth is stored with isPast 0, so the company list leaves it out, like the "未审"
        // row.
        Assert.Equal(0, site.Sql("SELECT isPast FROM JobFair_Company WHERE qyName = @p0 AND ccid = @p1", "报名" + tag, fair));
        Assert.DoesNotContain("报名" + tag, b.Get("m/jobfair/companys.aspx?jid=" + fair).Html);
    }

    [Fact]
    public void M22_Campus()
    {
        string school = "sc" + tag;
        // Adds the school's profile and login rows, then reads @@IDENTITY as the school id used in
        // the links below.
        int sid = Convert.ToInt32(site.Sql("INSERT INTO School_Basemeans (sllogname, slname, sljj, logTime, slcltime) VALUES (@p0, @p1, N'简介', getdate(), '1950-09-01'); INSERT INTO School_Login (slname, slpwd, regtime) VALUES (@p0, 'x', getdate()); SELECT @@IDENTITY", school, "学校" + tag));
        int mid = Convert.ToInt32(site.Sql("INSERT INTO School_Message (slname, sl_title, sl_Content, sl_time) VALUES (@p0, @p1, N'通知正文', getdate()); SELECT @@IDENTITY", school, "通知" + tag));
        int stu = Convert.ToInt32(site.Sql("INSERT INTO School_Student (slname, name, sex, zy, addTime) VALUES (@p0, @p1, N'男', N'机械', getdate()); INSERT INTO School_Student (slname, name, sex, zy, addTime) VALUES (@p0, @p2, N'女', N'会计', getdate()); SELECT @@IDENTITY", school, "学生甲" + tag, "学生乙" + tag));
        var b = new Browser(site);
        var home = b.Get("m/school/default.aspx");
        Assert.Contains("通知" + tag, home.Html);
        Assert.Contains("/m/school/school.aspx?id=" + sid, b.Get("m/school/schools.aspx").Html);
        var page = b.Get("m/school/school.aspx?id=" + sid);
        Assert.Contains("学生甲" + tag, page.Html);
        Assert.Contains("学生乙" + tag, page.Html);
        Assert.Contains("通知正文", b.Get("m/school/message.aspx?id=" + mid).Html);
        Assert.Contains("学生乙" + tag, b.Get("m/school/student.aspx?id=" + stu).Html);
        // the school is not verified: its student page carries the warning badge
        Assert.Contains("未通过认证", b.Get("m/school/student.aspx?id=" + stu).Html);
        Assert.Contains("学生甲" + tag, b.Get("m/school/students.aspx").Html);
    }

    [Fact]
    public void M23_OneFoldAds()
    {
        var b = new Browser(site);
        var page = b.Get("m/_1zp/default.aspx");
        // The captcha is requested after the page, so the cookie holds the code for this form.
        string code = Captcha(b);
        var ad = new Dictionary<string, string> { ["zw_text"] = "保安" + tag, ["pCount_text"] = "2", ["yaoqiu_text"] = "要求", ["company"] = "公司" + tag,
            ["mobile_text"] = "13800000000", ["lxr_text"] = "周", ["dizhi_text"] = "街道", ["yzm_text"] = "zzzz" };
        // "zzzz" is refused as the code; the other fields are valid.
        Assert.Equal("验证码不正确！", Message(b.Post(page, ad, "btn_save")));
        // The real code is sent upper-cased, along with a head count that is not a number, so the
        // next refusal is about the count.
        ad["yzm_text"] = code.ToUpper(); ad["pCount_text"] = "两";
        Assert.Equal("招聘人数请输入数字！", Message(b.Post(page, ad, "btn_save")));
        ad["pCount_text"] = "2";
        Assert.Equal("职位已经发布！", Message(b.Post(page, ad, "btn_save")));
        ad["zw_text"] = "厨师" + tag;
        // A second ad with a different job name, so the search must find both.
        b.Post(page, ad, "btn_save");
        // Searching on the tag from a fresh page finds both ads.
        var found = b.Post(b.Get("m/_1zp/default.aspx"), new Dictionary<string, string> { ["t_key"] = tag }, "btn_search");
        Assert.Contains("保安" + tag, found.Html);
        Assert.Contains("厨师" + tag, found.Html);
    }
}
