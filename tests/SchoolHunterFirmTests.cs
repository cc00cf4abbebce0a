/*
 * Drives the school back office and the headhunting firm's back office end to end through a
 * browser-like client against a shared site fixture. The tests check pop-up messages, alerts, JSON
 * answers and list row counts. Helpers register and sign in fresh accounts, read the captcha code
 * from a cookie, follow links by their exact text, and cut a page down to one form before posting
 * it. School tests start from RegisterSchool or SchoolWithProfile; firm tests start from Firm, and
 * F03 and F04 also use AdminTopUp and Consultant. Each test creates its own accounts with Uniq
 * names, so its counts start from that account's empty state.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>The school back office (S01–S05) and the headhunting firm's back office (F01–F04).</summary>
[Collection("site")]
public class SchoolHunterFirmTests
{
    /// <summary>
    /// Supplied by xUnit from the "site" collection fixture, so all tests in the collection share
    /// one running site.
    /// </summary>
    readonly Site site;
    public SchoolHunterFirmTests(Site site) { this.site = site; }

    /// <summary>
    /// The first eight hex digits of a new GUID, such as "3f9a1c0b". Using them in names keeps
    /// duplicate-name checks from firing across tests or repeated runs.
    /// </summary>
    static string Uniq() => Guid.NewGuid().ToString("N").Substring(0, 8);


    /// <summary>The image code the captcha page keeps in the yzmCookiestr cookie.</summary>
    string Captcha(Browser b)
    {
        // The captcha page is requested first so that it sets the cookie read on the next line.
        b.Get("/ascx/RndNumber.aspx");
        // Split('=')[1] keeps the text between the first and second '=', so a cookie value
        // "x=ABCD" yields "ABCD". If the cookie is absent, the indexer gives null and this line
        // throws.
        return b.Cookies.GetCookies(new Uri(site.Url))["yzmCookiestr"].Value.Split('=')[1];
    }

    /// <summary>
    /// The register page is loaded before the captcha. A null code posts the real captcha; any
    /// other string is posted as given, which lets a test send a wrong code.
    /// </summary>
    Page RegisterSchool(Browser b, string email, string code = null)
    {
        var page = b.Get("/School/Account/register.aspx");
        string c = Captcha(b);
        // The .x and .y fields are how an image button reports a click in an ASP.NET postback, so
        // the server treats the post as a press of btn_register.
        return b.Post(page, new Dictionary<string, string> { ["uname"] = email, ["pwd"] = "abc123", ["pwd1"] = "abc123",
            ["ucode"] = code ?? c, ["btn_register.x"] = "1", ["btn_register.y"] = "1" });
    }

    /// <summary>
    /// Takes the fourth argument of the first PopMessageBox call, so PopMessageBox(300, 200, 't',
    /// 'ok') gives "ok". A page with no such call gives "", because a failed match's group value is
    /// empty.
    /// </summary>
    static string Pop(Page p) => Regex.Match(p.Html, @"PopMessageBox\(\d+, \d+, '[^']*', '([^']*)'\)").Groups[1].Value;
    /// <summary>
    /// List pages mark each data row with the class item, so this is the row count.
    /// </summary>
    static int Items(Page p) => p.Doc.QuerySelectorAll(".item").Length;

    /// <summary>
    /// Registering leaves the browser signed in, and the profile post fills the fields the school
    /// pages need. The start date is valid here; S02 posts an invalid one.
    /// </summary>
    Browser SchoolWithProfile()
    {
        var b = new Browser(site);
        RegisterSchool(b, Uniq() + "@school.test");
        var profile = b.Get("/School/Account/profile.aspx");
        // __EVENTTARGET names the control whose postback the server runs, so this post acts as a
        // press of btn_submit.
        b.Post(profile, new Dictionary<string, string> { ["t_SchoolName"] = "U" + Uniq(), ["t_StartDate"] = "2001-09-01",
            ["hd_Text"] = "Beijing", ["hd_Value"] = "1", ["t_desp"] = "d", ["t_contact_person"] = "Li", ["t_contact_tel"] = "1",
            ["t_address"] = "a", ["__EVENTTARGET"] = "btn_submit" });
        return b;
    }

    [Fact]
    public void S01_register_school_account()
    {
        var b = new Browser(site);
        string email = Uniq() + "@school.test";
        var done = RegisterSchool(b, email);
        // A successful registration ends on RegisterSuccessfully.aspx, and the new account's home
        // then asks for the profile.
        Assert.EndsWith("/RegisterSuccessfully.aspx", done.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("请先完善院校基本资料", b.Get("/School/Account/Default.aspx").Html);
        // the same name again, a wrong code, a name that is not an e-mail address
        Assert.Contains("用户名已经存在", RegisterSchool(new Browser(site), email).Html);
        // The wrong-code error is written into the l_vcode label, while the bad e-mail error
        // arrives as an alert.
        Assert.Equal("验证码错误！", RegisterSchool(new Browser(site), Uniq() + "@school.test", "wrong").Doc.GetElementById("l_vcode").TextContent);
        Assert.Equal("email格式不正确！", RegisterSchool(new Browser(site), "noemail" + Uniq()).Alert);
    }

    [Fact]
    public void S02_dashboard_and_profile()
    {
        var b = SchoolWithProfile();
        var profile = b.Get("/School/Account/profile.aspx");
        // The name$= selector matches the end of the control name, since ASP.NET can prefix it.
        // The value is the one SchoolWithProfile posted.
        Assert.Equal("Beijing", profile.Doc.QuerySelector("input[name$=hd_Text]").GetAttribute("value"));
        // Only the date and the event target are posted, so the date validation alone produces the
        // pop-up.
        Assert.Equal("成立日期格式不正确", Pop(b.Post(profile, new Dictionary<string, string> { ["t_StartDate"] = "not a date", ["__EVENTTARGET"] = "btn_submit" })));
        var home = b.Get("/School/Account/Default.aspx");
        Assert.Contains("浏览次数：1", home.Html);
        Assert.Contains(">院校基本资料</a>", home.Html);
        Assert.Contains("未审核会员", home.Html);
        // Requesting Action=pic submits the request; the next home load shows the pending state.
        Assert.Equal("资料提交成功", b.Get("/School/Account/Default.aspx?Action=pic").Alert);
        Assert.Contains("申请图招中", b.Get("/School/Account/Default.aspx").Html);
        // a logo, then a file of a forbidden type: the school is told and the first logo stays
        var up = b.Get("/School/Account/uppic.aspx");
        // Both uploads send the same four bytes, so only the file name's extension differs between
        // the accepted and the refused upload.
        Page Logo(string file) => b.PostMultipart(up, new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_submit" }, "FileUpload1", file, new byte[] { 137, 80, 78, 71 });
        Assert.Equal("logo已经修改!", Pop(Logo("a.png")));
        string logo = b.Get("/School/Account/uppic.aspx").Doc.QuerySelector("img[src*=Logo]").GetAttribute("src");
        Assert.StartsWith("图片不要超过", Pop(Logo("a.txt")));
        // The src is relative, so it is resolved against the upload page's URL.
        Assert.Equal(System.Net.HttpStatusCode.OK, b.Get(new Uri(up.Url, logo).ToString()).Status);
    }

    [Fact]
    public void S03_campus_notices()
    {
        var b = SchoolWithProfile();
        // Each notice is posted from a freshly loaded form, and both must report success before
        // the list holds two rows.
        foreach (var t in new[] { "N1", "N2" })
            Assert.Equal("校园活动信息已经发布", Pop(b.Post(b.Get("/School/Account/AddMessage.aspx"),
                new Dictionary<string, string> { ["t_title"] = t, ["t_content"] = "c", ["__EVENTTARGET"] = "btn_submit" })));
        var list = b.Get("/School/Account/Manage_Message.aspx");
        Assert.Equal(2, Items(list));
        // In the list HTML, & is written as &amp;, so the pattern must match that form. This takes
        // the first row's id.
        string id = Regex.Match(list.Html, @"Action=Edit&amp;id=(\d+)").Groups[1].Value;
        // Only the title is posted; the test then looks for the new title in the list.
        b.Post(b.Get("/School/Account/AddMessage.aspx?Action=Edit&id=" + id), new Dictionary<string, string> { ["t_title"] = "N1b", ["__EVENTTARGET"] = "btn_submit" });
        Assert.Contains(">N1b<", b.Get("/School/Account/Manage_Message.aspx").Html);
        // 管理校园活动信息 in the menu, then the first row's 删除 (N1b): the school is told and the row is gone
        var gone = Follow(b, Follow(b, b.Get("/School/Account/Default.aspx"), "管理校园活动信息"), "删除");
        Assert.Equal("校园活动信息已经删除", Pop(gone));
        Assert.Equal(1, Items(gone));
        Assert.DoesNotContain(">N1b<", gone.Html);
        // The edit page for the deleted id still answers with 200 OK.
        Assert.Equal(System.Net.HttpStatusCode.OK, b.Get("/School/Account/AddMessage.aspx?Action=Edit&id=" + id).Status);
        // another school's sign-in neither sees nor deletes these notices
        var other = SchoolWithProfile();
        // The second school's list is empty even though it uses the same pages.
        Assert.Equal(0, Items(other.Get("/School/Account/Manage_Message.aspx")));
    }

    [Fact]
    public void S04_graduate_resumes()
    {
        var b = SchoolWithProfile();
        // Field names containing $ are nested control names. Each call reloads AddStudent.aspx
        // before posting.
        Page Add(string name, string birthday) => b.Post(b.Get("/School/Account/AddStudent.aspx"), new Dictionary<string, string> {
            ["TextBox1"] = name, ["birthday"] = birthday, ["bytime"] = "2022-07-01", ["DDL_City$hd_Text"] = "Beijing", ["DDL_City$hd_Value"] = "1",
            ["DDL_Post$hd_Text"] = "Dev", ["DDL_Post$hd_Value"] = "2", ["TextBox4"] = "CS", ["xlText"] = "BA", ["TextBox5"] = "139",
            ["DropDownList2"] = "2000", ["__EVENTTARGET"] = "btn_submit" });
        Assert.Equal("毕业生信息已经发布", Pop(Add("Wang", "2000-01-02")));
        Assert.Equal("毕业生信息已经发布", Pop(Add("Zhao", "2000-03-04")));
        Assert.Equal("出生日期格式不正确", Pop(Add("Bad", "x")));
        var list = Follow(b, b.Get("/School/Account/Default.aspx"), "管理毕业生信息");
        Assert.Equal(2, Items(list));
        // Takes the home page text after "毕业生信息：", trims it, and keeps one character; with two
        // graduates that is "2". A count of ten or more would still pass only if it begins with 2.
        Assert.Contains("2", b.Get("/School/Account/Default.aspx").Doc.Body.TextContent.Split("毕业生信息：")[1].Trim().Substring(0, 1));
        // the first row's 删除 on 管理毕业生信息: the school is told and the row is gone
        var gone = Follow(b, list, "删除");
        Assert.Equal("毕业生信息已经删除！", Pop(gone));
        Assert.Equal(1, Items(gone));
        // The deleted row's name is read from the list as it was before the delete, from the first
        // row's link.
        Assert.DoesNotContain(">" + list.Doc.QuerySelector(".item a").TextContent + "<", gone.Html);
        // the deleted row's 修改 link opens the (empty) form
        Assert.Equal(System.Net.HttpStatusCode.OK, b.Get("/School/Account/AddStudent.aspx?Action=Edit&id=" + Regex.Match(list.Html, @"Action=Edit&amp;id=(\d+)").Groups[1].Value).Status);
    }

    [Fact]
    public void S05_password_and_sign_out()
    {
        var b = new Browser(site);
        string email = Uniq() + "@school.test";
        RegisterSchool(b, email);
        var pwd = b.Get("/School/Account/password.aspx");
        Assert.Equal("旧密码不正确", Pop(b.Post(pwd, new Dictionary<string, string> { ["t_oldPwd"] = "wrong", ["t_newPwd"] = "n1", ["t_newPwd2"] = "n1", ["__EVENTTARGET"] = "btn_submit" })));
        // "abc123" is the password RegisterSchool set, so this change succeeds where the wrong old
        // password did not.
        Assert.Equal("密码已经修改！", Pop(b.Post(pwd, new Dictionary<string, string> { ["t_oldPwd"] = "abc123", ["t_newPwd"] = "new456", ["t_newPwd2"] = "new456", ["__EVENTTARGET"] = "btn_submit" })));
        // The SchoolUser cookie is present while signed in, and sign-out must remove it.
        Assert.NotNull(b.Cookies.GetCookies(new Uri(site.Url))["SchoolUser"]);
        var home = b.Get("/School/Account/logout.aspx");
        Assert.Null(b.Cookies.GetCookies(new Uri(site.Url))["SchoolUser"]);
        // Sign-out lands on the school home page (~/school/) with its sign-in box.
        Assert.Equal(System.Net.HttpStatusCode.OK, home.Status);
        Assert.NotNull(home.Doc.QuerySelector("input[name$=t_login_p_uid_school]"));
    }

    static string Json(Page p) => Regex.Unescape(p.Html);

    /// <summary>
    /// Uses the first anchor whose whole text equals the given text, so surrounding whitespace
    /// matters. First throws if no anchor matches. The href is resolved against the page's URL.
    /// </summary>
    static Page Follow(Browser b, Page page, string text) =>
        b.Get(new Uri(page.Url, page.Doc.QuerySelectorAll("a").First(a => a.TextContent == text).GetAttribute("href")).ToString());

    /// <summary>A firm registered from the site's start (猎头公司登录, then 注册) and signed in on the sign-in page.</summary>
    Browser Firm(out string login, out string company, string name = "Firm")
    {
        var b = new Browser(site);
        // The login gets the prefix "lt", and the company is the name plus Uniq, such as
        // "Firm3f9a1c0b".
        login = "lt" + Uniq(); company = name + Uniq();
        var signIn = Follow(b, b.Get("/"), "猎头公司登录");
        var reg = Follow(b, signIn, "注册");
        // The captcha is read after the registration page has loaded.
        string code = Captcha(b);
        // Registration and sign-in answer with JSON, and "code":0 marks success. After the
        // sign-in, the browser's cookies keep the firm signed in.
        Assert.Contains("\"code\":0", b.Post(reg, new Dictionary<string, string> { ["user_login"] = login, ["hcomp_name"] = company,
            ["user_pwd"] = "p1", ["repassword"] = "p1", ["rand"] = code }).Html);
        Assert.Contains("\"code\":0", b.Post(signIn, new Dictionary<string, string> { ["user_login"] = login, ["user_pwd"] = "p1" }).Html);
        return b;
    }

    /// <summary>The firm's home: the sign-in page (reloaded by its script after signing in) links 进入猎头公司后台.</summary>
    static Page Home(Browser b) => Follow(b, Follow(b, b.Get("/"), "猎头公司登录"), "进入猎头公司后台");

    /// <summary>Posts the admin list's form <paramref name="form"/> (pwd, topup) for the row holding <paramref name="row"/>, as the
    /// row's link (javascript:choose(form, id)) fills it in and the page's script sends it; returns the answer's msg.</summary>
    internal static string RowForm(Browser b, Page list, string form, string row, Dictionary<string, string> values)
    {
        // Finds the first table row whose text contains the row value, then the link in it whose
        // href quotes the form name, as in javascript:choose('topup', 42).
        string link = list.Doc.QuerySelectorAll("tr").First(r => r.TextContent.Contains(row)).QuerySelector($"a[href*=\"'{form}'\"]").GetAttribute("href");
        var f = list.Doc.GetElementById(form);
        // Removing every other form leaves this one as the page's only form when the page is
        // posted.
        foreach (var other in list.Doc.Forms.Where(o => o != f).ToList()) other.Remove();
        // The first run of digits in the href becomes the value of the form's first hidden input,
        // so choose('topup', 42) gives "42".
        f.QuerySelector("input[type=hidden]").SetAttribute("value", Regex.Match(link, @"\d+").Value);
        // The answer must parse as JSON with a msg property; otherwise this throws.
        return System.Text.Json.JsonDocument.Parse(b.Post(list, values).Html).RootElement.GetProperty("msg").GetString();
    }

    /// <summary>The admin signs in, opens <paramref name="menu"/> (猎头公司, 猎头顾问) from the console's menu and tops up the row
    /// holding <paramref name="row"/> with <paramref name="amount"/> coins (money jb: 金币, lb: 银币); returns the answer.</summary>
    internal static string AdminTopUp(Site site, string menu, string row, string amount, string money)
    {
        var b = new Browser(site);
        var form = b.Get("Admin/Default.aspx");
        // Requesting the validation handler sets the AdminLoginCode cookie, and its value is
        // posted as the code.
        b.Get("Admin/ValidateCode.ashx");
        var main = b.Post(form, new Dictionary<string, string> { ["AdminName"] = "admin", ["AdminPassWord"] = "admin888",
            ["validate"] = b.Cookies.GetCookies(new Uri(site.Url))["AdminLoginCode"].Value });
        // The admin console is a frameset; the menu links are in the page named by the left
        // frame's src.
        var left = b.Get(new Uri(main.Url, main.Doc.QuerySelector("frame[name=left]").GetAttribute("src")).ToString());
        return RowForm(b, Follow(b, left, menu), "topup", row, new() { ["moneytxt"] = amount, ["money"] = money });
    }

    [Fact]
    public void F01_register_and_sign_in_firm()
    {
        var b = Firm(out string login, out string company);
        Assert.Contains(company, Home(b).Doc.QuerySelector("#companyName").TextContent);
        var other = new Browser(site);
        var reg = other.Get("/lietou_Company/reg.aspx");
        string code = Captcha(other);
        // The same form is reused with one change at a time. The test expects the password
        // mismatch to be reported while the login is still a duplicate, and the wrong code to be
        // reported over both.
        var form = new Dictionary<string, string> { ["user_login"] = login, ["hcomp_name"] = "x" + Uniq(), ["user_pwd"] = "p1", ["repassword"] = "p1", ["rand"] = code };
        Assert.Contains("用户名或公司名被注册过", Json(other.Post(reg, form)));
        form["repassword"] = "p2";
        Assert.Contains("2次密码不一样", Json(other.Post(reg, form)));
        form["rand"] = "wrong";
        Assert.Contains("验证码过期", Json(other.Post(reg, form)));
        Assert.Contains("登录失败", Json(other.Post(other.Get("/lietou_Company/login.aspx"), new Dictionary<string, string> { ["user_login"] = login, ["user_pwd"] = "bad" })));
        // A browser that is not signed in is sent back to the sign-in page.
        Assert.EndsWith("/lietou_Company/login.aspx", other.Get("/lietou_Company/accounts.aspx").Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        var idOnly = new Browser(site); // a hunter_gs cookie holding the firm's id without the sign-in's key
        // The firm's id is read straight from the database by its login.
        idOnly.Cookies.Add(new Uri(site.Url), new System.Net.Cookie("hunter_gs", site.Sql("SELECT id FROM Hunter_gs_Basemeans WHERE login = @p0", login).ToString()));
        Assert.EndsWith("/lietou_Company/login.aspx", idOnly.Get("/lietou_Company/accounts.aspx").Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        var find = other.Get("/lietou_Company/findpwd.aspx");
        code = Captcha(other);
        // The same captcha code is posted twice; the test expects it to be accepted again after
        // the mismatched company name.
        Assert.Contains("登录名和公司名不对应", Json(other.Post(find, new Dictionary<string, string> { ["login_name"] = login, ["company_name"] = "no", ["rand"] = code })));
        Assert.Contains("\"code\":0", other.Post(find, new Dictionary<string, string> { ["login_name"] = login, ["company_name"] = company, ["rand"] = code }).Html);
        Assert.Contains("非法进入页面请求", other.Get("/lietou_Company/findpwd2.aspx?n=" + login + "&Code=bad").Html);
        // Form picks the form whose action contains sendMail, or one holding an input with that
        // value. "no" plus Uniq names a login that was never registered.
        Assert.Contains("登录名不存在", Json(Form(other, other.Get("/lietou_Company/findpwd.aspx"), "sendMail", null, new() { ["n"] = "no" + Uniq() })));
    }

    [Fact]
    public void F02_firm_profile_and_password()
    {
        var b = Firm(out string login, out _);
        var basic = b.Get("/lietou_Company/basic.aspx");
        Assert.Contains("等待审核", Json(b.Post(basic, new Dictionary<string, string> { ["icitys"] = "Shanghai", ["title"] = "Boss", ["hdLinkman"] = "Li",
            ["hdTelQh"] = "010", ["hdTelZj"] = "123", ["hdTelFj"] = "9", ["hd_phone"] = "139", ["email"] = "f@x.test" })));
        Assert.Contains("value=\"Shanghai\"", b.Get("/lietou_Company/basic.aspx").Html);
        var pwd = b.Get("/lietou_Company/pwd.aspx");
        Assert.Contains("老密码不对", Json(b.Post(pwd, new Dictionary<string, string> { ["user_old_password"] = "bad", ["user_new_password"] = "p2", ["user_new_password_again"] = "p2" })));
        Assert.Contains("两次新密码不一致", Json(b.Post(pwd, new Dictionary<string, string> { ["user_old_password"] = "p1", ["user_new_password"] = "p2", ["user_new_password_again"] = "p3" })));
        Assert.Contains("修改完成", Json(b.Post(pwd, new Dictionary<string, string> { ["user_old_password"] = "p1", ["user_new_password"] = "p2", ["user_new_password_again"] = "p2" })));
        // A separate browser signs in with the new password, which shows the change took effect.
        Assert.Contains("\"code\":0", new Browser(site).Post(b.Get("/lietou_Company/login.aspx"), new Dictionary<string, string> { ["user_login"] = login, ["user_pwd"] = "p2" }).Html);
        Assert.Equal(0, Items(b.Get("/lietou_Company/systemMsg.aspx")));
        // a firm whose name holds an apostrophe opens its back office
        var firm = Firm(out _, out string name, "O'Brien ");
        Assert.Contains(name, Home(firm).Doc.QuerySelector("#companyName").TextContent);
        foreach (var page in new[] { "hmanage", "joblist", "yuangongList" })
            Assert.Equal(System.Net.HttpStatusCode.OK, firm.Get("/lietou_Company/" + page + ".aspx").Status);
    }

    [Fact]
    public void F03_consultant_sub_accounts()
    {
        var b = Firm(out string login, out _);
        // Gives the firm 10 gold coins, the budget the sub-account checks below draw on.
        Assert.Equal("充值完成", AdminTopUp(site, "猎头公司", login, "10", "jb"));
        string sub = "sub" + Uniq();
        // The parameter login hides the outer login. Each call loads a fresh addaccounts form.
        Page Add(string login, string gold) => b.Post(b.Get("/lietou_Company/addaccounts.aspx"), new Dictionary<string, string> { ["hd_name"] = "C" + login,
            ["hcomp_login"] = login, ["hcomp_pwd"] = "x", ["hd_head"] = "H", ["hd_phone"] = "1", ["hd_mail"] = "m@x.test", ["goldcoin_cnt"] = gold, ["lpcoin_cnt"] = "0" });
        Assert.Contains("操作完成", Json(Add(sub, "0")));
        Assert.Contains("操作完成", Json(Add(sub + "b", "4")));
        Assert.Contains("账号或公司名已经存在", Json(Add(sub, "0")));
        // After 4 coins went to the second account, 10 - 4 = 6 remain, so asking for 7 is refused.
        Assert.Contains("金币不够了", Json(Add(sub + "c", "7")));
        var accounts = b.Get("/lietou_Company/accounts.aspx");
        // The firm's own single row shows the 6 remaining coins in its third cell; the second
        // account's row shows its 4 coins in its fifth cell.
        Assert.Equal("6", Assert.Single(accounts.Doc.QuerySelectorAll("#myself .item")).QuerySelectorAll("td")[2].TextContent);
        Assert.Equal("4", accounts.Doc.QuerySelectorAll("#myCreate .item").First(r => r.TextContent.Contains(sub + "b")).QuerySelectorAll("td")[4].TextContent);
        Assert.Contains(">" + sub + "<", accounts.Html);
        Assert.Contains(">" + sub + "b<", accounts.Html);
        // editing a sub-account with the password left blank keeps its password
        Assert.Contains("操作完成", Json(b.Post(b.Get("/lietou_Company/" + accounts.Doc.QuerySelectorAll("#myCreate .item").First(r => r.TextContent.Contains(sub + "b")).QuerySelector("a").GetAttribute("href")))));
        // The second account still signs in with its original password "x".
        Assert.Contains("\"code\":0", new Browser(site).Post(b.Get("/lietou_Company/login.aspx"), new Dictionary<string, string> { ["user_login"] = sub + "b", ["user_pwd"] = "x" }).Html);
        Assert.Contains("新猎头公司注册", b.Get("/lietou_Company/moneyList.aspx").Html);
        var groups = b.Get("/lietou_Company/hmanage.aspx");
        groups.Doc.Forms[0].SetAttribute("action", "hmanage.aspx?action=add"); // as the page's script posts it
        Assert.Contains("操作完成", Json(b.Post(groups, new Dictionary<string, string> { ["newtxt"] = "Team " + sub })));
        // The new group's name appears in the first .group element.
        Assert.Contains("Team " + sub, b.Get("/lietou_Company/hmanage.aspx").Doc.QuerySelector(".group").TextContent);
    }

    /// <summary>A consultant (registered by SMS code) who asks to join <paramref name="company"/>.</summary>
    Browser Consultant(string company)
    {
        var b = new Browser(site);
        // "137" followed by eight random digits, such as 13712345678.
        string mobile = "137" + Random.Shared.Next(10000000, 99999999);
        // Keeps only the forms whose action contains the given action, then posts that page.
        Page Form(string url, string action, Dictionary<string, string> values)
        {
            var page = b.Get(url);
            foreach (var f in page.Doc.Forms.Where(f => !(f.GetAttribute("action") ?? "").Contains(action)).ToList()) f.Remove();
            return b.Post(page, values);
        }
        Form("/lietou_Person/login.aspx", "sendYZM", new Dictionary<string, string> { ["user_mobile"] = mobile });
        // The SMS code is read from the site's App_Data/sms.txt: the last line mentioning this
        // mobile, six characters after "#code#=".
        string code = File.ReadAllLines(Path.Combine(site.SiteRoot, "App_Data", "sms.txt")).Last(l => l.Contains(mobile)).Split("#code#=")[1].Substring(0, 6);
        Form("/lietou_Person/login.aspx", "zhuce", new Dictionary<string, string> { ["user_mobile"] = mobile, ["verifyCode"] = code, ["user_pwd"] = "pw" });
        // Certification with the company name makes the consultant ask to join that firm.
        Assert.Contains("修改完成", Json(Form("/lietou_Person/certification.aspx", "edit_Company", new Dictionary<string, string> { ["hcompName"] = company })));
        return b;
    }

    /// <summary>Posts the page's first form whose action holds <paramref name="action"/> (or that holds a field of that value)
    /// after <paramref name="choose"/> has set its controls.</summary>
    static Page Form(Browser b, Page page, string action, Action<Page> choose = null, Dictionary<string, string> values = null)
    {
        var form = page.Doc.Forms.First(f => (f.GetAttribute("action") ?? "").Contains(action) || f.QuerySelector($"input[value='{action}']") != null);
        foreach (var f in page.Doc.Forms.Where(f => f != form).ToList()) f.Remove();
        // choose runs after the other forms are removed, so it sets controls on the form being
        // posted.
        choose?.Invoke(page);
        return b.Post(page, values);
    }

    [Fact]
    public void F04_review_consultants_jobs()
    {
        var b = Firm(out _, out string company);
        var hunter = Consultant(company);
        var other = Consultant(company);
        var waiting = b.Get("/lietou_Company/yuangongList.aspx?status=0");
        Assert.Equal(2, Items(waiting));
        // The link is read from this firm's waiting list but opened by a newly registered firm.
        Firm(out _, out _).Get("/lietou_Company/" + waiting.Doc.QuerySelector(".item a[href*='action=guanlian&']").GetAttribute("href")); // another firm's link leaves the consultant waiting
        Assert.Equal(2, Items(b.Get("/lietou_Company/yuangongList.aspx?status=0")));
        // The firm's own link approves the first waiting consultant, and the home count becomes 1.
        Assert.Contains("操作完成", Json(b.Get("/lietou_Company/" + waiting.Doc.QuerySelector(".item a[href*='action=guanlian&']").GetAttribute("href"))));
        Assert.Contains("猎头顾问：1", Home(b).Html);
        // Every arrayid checkbox is checked before the bulk form is posted, which links the
        // remaining consultant and raises the count to 2.
        Assert.Contains("都关联了", Json(Form(b, b.Get("/lietou_Company/yuangongList.aspx?status=0"), "guanlianall", page =>
            { foreach (var box in page.Doc.QuerySelectorAll("input[name=arrayid]")) box.SetAttribute("checked", "checked"); })));
        Assert.Contains("猎头顾问：2", Home(b).Html);
        // the firm reviews the newest consultant's certificate
        Assert.Contains("审核完成", Json(Form(b, b.Get("/lietou_Company/yuangongList.aspx?status=1"), "action=shenhe", null, new() { ["sure"] = "congyeSure", ["type"] = "1", ["text"] = "ok " + company })));
        // The review text is shown to the consultant on that person's certificate page.
        Assert.Contains("ok " + company, other.Get("/lietou_Person/Layer_congye.aspx").Html);
        foreach (var title in new[] { "Job A", "Job B" })
        {
            var add = hunter.Get("/lietou_Person/addJob.aspx");
            // Two drafts are saved by one consultant, each with a closing date 30 days ahead.
            Assert.Contains("保存草稿成功", Json(hunter.Post(add, new Dictionary<string, string> { ["hcomp_name"] = "Client", ["Industry"] = "1", ["hjob_title"] = title,
                ["hjob_closedate"] = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd"), ["hjob_salarylow"] = "10", ["hjob_salaryhigh"] = "20",
                ["detail_agelow"] = "25", ["detail_agehigh"] = "40", ["detail_workyears"] = "3" })));
        }
        // The firm sees two system messages once the two drafts exist.
        Assert.Equal(2, Items(b.Get("/lietou_Company/systemMsg.aspx")));
        var list = b.Get("/lietou_Company/joblist.aspx");
        Assert.Equal(2, Items(list));
        // The title filter narrows the list to the one matching job.
        Assert.Single(b.Get("/lietou_Company/joblist.aspx?hjob_title=Job+B").Doc.QuerySelectorAll(".item"));
        Assert.Equal(2, Items(b.Get("/lietou_Company/joblist.aspx?status=-4")));
        // The ispast form is posted with no values, and afterwards one job remains under status
        // -4.
        Assert.Contains("修改完成", Json(Form(b, b.Get("/lietou_Company/joblist.aspx"), "action=ispast")));
        Assert.Single(b.Get("/lietou_Company/joblist.aspx?status=-4").Doc.QuerySelectorAll(".item"));
    }
}
