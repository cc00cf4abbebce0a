/*
 * The tests seed rows straight into the shared site's database, then drive its pages with Browser
 * and check the HTML, redirects, cookies and handler output. Every test class in the "site"
 * collection gets the same Site, so rows from earlier tests stay and each test builds its names
 * with Unique. Node checks client-side behaviour by running the site's own scripts in node, with
 * an XMLHttpRequest that fetches from the site. The installer test rewrites web.config and
 * restores it at the end.
 */
using System.Net;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>The site's start: home page, sign-in, registration helpers, shared widgets.</summary>
[Collection("site")]
public class SiteStartTests
{
    /// <summary>
    /// The one Site instance that xUnit hands to every class in the "site" collection; the database
    /// is not reset between tests.
    /// </summary>
    readonly Site site;
    public SiteStartTests(Site site) { this.site = site; }

    /// <summary>
    /// Appends the first 8 of the 32 hex digits of a fresh GUID in "N" form, e.g. "v01c" becomes
    /// something like "v01c3f2a9c1b", so rows from different tests and runs do not clash.
    /// </summary>
    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

    /// <summary>
    /// Adds a company profile with Up_Time now and OverTime 30 days ahead; isPast 1 makes it shown,
    /// 0 hidden, as V01 relies on.
    /// </summary>
    void Company(string pname, string name, int isPast) =>
        site.Db("insert into Company_Basemeans (pname, qyname, qyimg, isPast, bztx, Up_Time, OverTime) values (@p0, @p1, '', @p2, '', @p3, @p4)",
            pname, name, isPast, Site.Date(), Site.Date(30));

    void Job(string pname, string title) =>
        site.Db("insert into invite_info (zpzw, qyname, zpzwid, ExperienceID, SalaryTypeID, EducationTypeID, zpfromid, addtime, uptime, overtime, ispast) " +
                "values (@p0, @p1, 2, 1, 2, 3, '2', @p2, @p2, @p3, 1)", title, pname, Site.Date(), Site.Date(30));

    [Fact]
    public void V01_HomePage_ShowsLatestJobsNewsAndAds()
    {
        // Two companies: c passes review (isPast 1) and hidden does not (isPast 0).
        string c = Unique("v01c"), hidden = Unique("v01h");
        Company(c, "公司" + c, 1);
        Company(hidden, "公司" + hidden, 0);
        Job(c, "职位" + c + "甲");
        Job(c, "职位" + c + "乙");
        Job(hidden, "职位" + hidden);
        // Three news rows under pid 2, titled 新闻1c to 新闻3c; only the first is asserted.
        for (int i = 1; i <= 3; i++)
            site.Db("insert into Article_Content (pid, title, TitleColor, Content, AddTime) values (2, @p0, '', '', @p1)", "新闻" + i + c, Site.Date());
        // An ad in slot type '17' with OrderID 1000, running from yesterday to 30 days ahead; its
        // Go_URL "/go/c" is what topad must return.
        site.Db("insert into Fast_AD (title, Img_URL, Go_URL, Start_Time, End_Time, Alt, type, addtime, OrderID) values (@p0, 'a.gif', @p1, @p2, @p3, '', '17', @p2, 1000)",
            "广告" + c, "/go/" + c, Site.Date(-1), Site.Date(30));
        // A newer ad of the same slot with a lower OrderID does not take its place.
        site.Db("insert into Fast_AD (title, Img_URL, Go_URL, Start_Time, End_Time, Alt, type, addtime, OrderID) values (@p0, 'b.gif', @p1, @p2, @p3, '', '17', @p2, 0)",
            "广告0" + c, "/new/" + c, Site.Date(-1), Site.Date(30));

        var home = new Browser(site).Get("/");
        Assert.Equal(HttpStatusCode.OK, home.Status);
        Assert.Contains("职位" + c + "甲", home.Html);
        Assert.Contains("职位" + c + "乙", home.Html);
        Assert.Contains("公司" + c, home.Html);
        Assert.Contains("新闻1" + c, home.Html);
        // Only companies that passed review show their jobs.
        Assert.DoesNotContain("职位" + hidden, home.Html);

        // The page's script fills the ad and the latest companies from the home handler.
        Assert.Contains("globla.ashx?action=", home.Html);
        var b = new Browser(site);
        Assert.Contains("/go/" + c, b.Get("/html/ashx/globla.ashx?action=topad").Html);
        // newzp answers with JSON; the check matches the exact "CompanyPname":"c" text, so it
        // needs that key and no spaces around the colon.
        Assert.Contains("\"CompanyPname\":\"" + c + "\"", b.Get("/html/ashx/globla.ashx?action=newzp").Html);
    }

    [Fact]
    public void A01_SignIn_PersonAndCompany_LandInTheirBackOffice()
    {
        // Passwords are stored as Site.Md5 of the plain text (uppercase hex), while the forms post
        // the plain text.
        string p = Unique("a01p"), c = Unique("a01c");
        site.Db("insert into Person_Login (username, userpwd, regtime, LoginTime) values (@p0, @p1, @p2, @p2)", p, Site.Md5("secret1"), Site.Date());
        site.Db("insert into Company_Login (qyname, qypwd, regtime, isPast, serverTime) values (@p0, @p1, @p2, 1, @p2)", c, Site.Md5("secret2"), Site.Date());
        Company(c, "公司" + c, 1);

        var person = new Browser(site);
        var page = person.Post(person.Get("/login.aspx"), new Dictionary<string, string> { ["t_login_p_uid_person"] = p, ["t_login_p_psw_person"] = "secret1" }, "btn_person_signin");
        Assert.Equal("/Person/Default.aspx", page.Url.AbsolutePath, ignoreCase: true);
        Assert.NotNull(person.Cookies.GetCookies(new Uri(site.Url))["PersonUser"]);
        // With the PersonUser cookie set, this check page answers "1".
        Assert.Equal("1", person.Get("/Ajax/js_check_person_login.aspx").Html.Trim());

        var company = new Browser(site);
        page = company.Post(company.Get("/login.aspx"), new Dictionary<string, string> { ["t_login_p_uid_company"] = c, ["t_login_p_psw_company"] = "secret2" }, "btn_company_signin");
        Assert.Equal("/Company/Default.aspx", page.Url.AbsolutePath, ignoreCase: true);
        Assert.NotNull(company.Cookies.GetCookies(new Uri(site.Url))["CompanyUser"]);

        // A wrong password must show the message box script and set no PersonUser cookie.
        var wrong = new Browser(site);
        page = wrong.Post(wrong.Get("/login.aspx"), new Dictionary<string, string> { ["t_login_p_uid_person"] = p, ["t_login_p_psw_person"] = "nope" }, "btn_person_signin");
        Assert.Contains("PopMessageBox(100, 300, '消息提示', '密码错误！')", page.Html);
        Assert.Null(wrong.Cookies.GetCookies(new Uri(site.Url))["PersonUser"]);

        // The page's other form (个人|企业, ImageButton1) lands in the same back offices, not in a redirect loop.
        Assert.Contains("用户名或密码错误", wrong.Post(wrong.Get("/login.aspx"), new Dictionary<string, string> { ["username"] = p, ["password"] = "nope" }, "ImageButton1").Html);
        // Each pass uses a fresh Browser, so no cookie from an earlier sign-in helps;
        // RadioButtonList1 "user" or "company" picks the back office, and the final path shows
        // where the redirects ended.
        foreach (var (name, pwd, kind, home) in new[] { (p, "secret1", "user", "/Person/Default.aspx"), (c, "secret2", "company", "/Company/Default.aspx") })
        {
            var old = new Browser(site);
            page = old.Post(old.Get("/login.aspx"), new Dictionary<string, string> { ["username"] = name, ["password"] = pwd, ["RadioButtonList1"] = kind }, "ImageButton1");
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Equal(home, page.Url.AbsolutePath, ignoreCase: true);
        }
    }

    /// <summary>Runs <paramref name="js"/> in node after the site's script <paramref name="src"/> (as the page loads it),
    /// with an XMLHttpRequest that asks the site; returns what it prints.</summary>
    string Node(Browser b, string src, string js)
    {
        // The script is fetched through the same browser, as the page would load it, and must
        // answer 200.
        var script = b.Get(src);
        Assert.Equal(HttpStatusCode.OK, script.Status);
        var psi = new System.Diagnostics.ProcessStartInfo("node") { RedirectStandardInput = true, RedirectStandardOutput = true };
        using var node = System.Diagnostics.Process.Start(psi);
        // The 20-second timer is unref'd, so it never keeps node alive but ends a run that hangs.
        // The XMLHttpRequest resolves the URL against the site, fetches it, and then sets
        // readyState 4 and status 200 before calling onreadystatechange. The site script runs
        // first, then the test's js.
        node.StandardInput.Write("setTimeout(() => process.exit(), 20000).unref();\n" +
            "global.XMLHttpRequest = function () { var x = this; x.open = (m, u) => x.u = new URL(u, '" + site.Url + "/'); " +
            "x.send = () => fetch(x.u).then(r => r.text()).then(t => { x.readyState = 4; x.status = 200; x.responseText = t; x.onreadystatechange(); }); };\n" +
            script.Html + "\n" + js);
        // Closing stdin lets node start; stdout is read to the end before WaitForExit so a full
        // pipe cannot block node.
        node.StandardInput.Close();
        string output = node.StandardOutput.ReadToEnd();
        node.WaitForExit();
        return output.Trim();
    }

    [Fact]
    public void A04_RegistrationForms_ShowWhetherNameOrEmailIsTaken()
    {
        // A person whose username and email are both taken.
        string p = Unique("a04p"), email = p + "@example.com";
        site.Db("insert into Person_Login (username, userpwd, regtime, LoginTime) values (@p0, 'x', @p1, @p1)", p, Site.Date());
        site.Db("insert into Person_Basemeans (pname, email) values (@p0, @p1)", p, email);
        var b = new Browser(site);
        // Leaving a field runs its onblur (the page's own) with the field; the answer is shown in the span put beside it.
        string Leave(Page page, string field, string value) => Node(b, page.Doc.QuerySelector("script[src='/js/register.js']").GetAttribute("src"),
            "var shown = [], f = { value: '" + value + "', parentNode: { insertBefore: t => shown.push(t) } };\n" +
            "global.document = { createElement: () => ({ style: {} }) };\n" +
            "(function () { " + page.Doc.QuerySelector("input[name$=" + field + "]").GetAttribute("onblur") + " }).call(f);\n" +
            "process.on('exit', () => console.log(shown.map(t => t.style.color + ' ' + t.textContent).join()));");
        // Leave calls the field's own onblur with this bound to an object holding the value; each
        // span the handler inserts is collected and printed at exit as colour plus text, joined by
        // commas.
        var person = b.Get("/Person/Register/Default.aspx");
        // The three username cases: taken (red), free (green) and empty (red).
        Assert.Equal("red 用户名已经存在，请更换其它用户名！", Leave(person, "t_Username", p));
        Assert.Equal("green 可以使用", Leave(person, "t_Username", "new" + p));
        Assert.Equal("red 请填写用户名", Leave(person, "t_Username", ""));
        Assert.Equal("red Email已经存在，请更换其它Email！", Leave(person, "T_Email", email));
        Assert.Equal("green 可以使用", Leave(person, "T_Email", "new" + email));
        // The company form checks company names, so the person's name p counts as free there.
        Assert.Equal("green 可以使用", Leave(b.Get("/Company/Register/Register.aspx"), "t_Username", p));
        // The school form rejects a Chinese username before any lookup.
        Assert.Equal("red 用户名不能包含中文", Leave(b.Get("/School/Account/register.aspx"), "uname", "张三"));
    }

    [Fact]
    public void A05_DictionaryPicker_WritesTheChoiceTheFormSaves()
    {
        string c = Unique("a05c");
        site.Db("insert into Company_Login (qyname, qypwd, regtime, isPast) values (@p0, @p1, @p2, 1)", c, Site.Md5("secret2"), Site.Date());
        Company(c, "公司" + c, 1);
        var b = new Browser(site);
        // Signs in as the company so the profile page opens.
        b.Post(b.Get("/login.aspx"), new Dictionary<string, string> { ["t_login_p_uid_company"] = c, ["t_login_p_psw_company"] = "secret2" }, "btn_company_signin");
        var page = b.Get("/company/profile/default.aspx");
        // The city picker: its link's onclick opens the list the link names; the test ticks 深圳 and clicks 确定.
        var link = page.Doc.QuerySelector("[id$=DDL_CityID_hd_Value]").ParentElement.QuerySelector("a.uc_popdiv_open");
        // The link object supplies href, data-max and a parent that receives the list; hd.v or
        // hd.t is returned depending on whether the selector names hd_Value. createElement parses
        // the list's innerHTML into plain input objects, the cb checkboxes and the button. The
        // interval waits for the list to be appended, since the XHR answers later, then ticks 深圳,
        // clicks 确定 and prints the value, text and link text.
        string chosen = Node(b, page.Doc.QuerySelector("script[src='/js/popdivselecter.js']").GetAttribute("src"),
            "var list, hd = { v: { value: '' }, t: { value: '' } };\n" +
            "var a = { href: '" + link.GetAttribute("href") + "', getAttribute: n => '" + link.GetAttribute("data-max") + "',\n" +
            "  parentNode: { appendChild: l => list = l, removeChild: () => {}, querySelector: s => s.indexOf('hd_Value') > 0 ? hd.v : hd.t } };\n" +
            "global.document = { createElement: () => { var d = {}, inputs = [];\n" +
            "  Object.defineProperty(d, 'innerHTML', { set: h => inputs = [...h.matchAll(/<input ([^>]*)>/g)].map(m => Object.fromEntries([...m[1].matchAll(/([\\w-]+)=\"([^\"]*)\"/g)].map(x => [x[1], x[2]]))) });\n" +
            "  d.querySelectorAll = () => inputs.filter(i => i.class == 'cb').map(i => Object.assign(i, { getAttribute: n => i[n] }));\n" +
            "  d.querySelector = () => inputs.find(i => i.type == 'button'); return d; } };\n" +
            "(function () { " + link.GetAttribute("onclick") + " }).call(a);\n" +
            "var wait = setInterval(() => { if (!list) return; clearInterval(wait); list.querySelectorAll('input.cb').find(i => i.text == '深圳').checked = true;\n" +
            "  list.querySelector('input[type=\"button\"]').onclick(); console.log(hd.v.value + ' ' + hd.t.value + ' ' + a.textContent); }, 10);");
        // City id 3, hidden text 深圳, and link text 深圳.
        Assert.Equal("3 深圳 深圳", chosen);
        // v[0] "3" and v[1] "深圳" go into the hidden value and text fields the form saves.
        string[] v = chosen.Split(' ');
        var saved = b.Post(page, new Dictionary<string, string> { ["t_CompanyName"] = "公司" + c, ["DDL_CompanyTypeID$hd_Value"] = "2", ["DDL_TradeID$hd_Value"] = "2",
            ["DDL_CityID$hd_Value"] = v[0], ["DDL_CityID$hd_Text"] = v[1], ["t_RegisterMoney"] = "500", ["DDL_CompanySizeTypeID$hd_Value"] = "2",
            ["t_CompanyStartDate"] = "2012-05-06", ["t_Introduce"] = "介绍" }, "btn_save");
        // Reloading shows the saved city id 3.
        Assert.Equal("3", b.Get("/company/profile/default.aspx").Doc.QuerySelector("[id$=DDL_CityID_hd_Value]").GetAttribute("value"));
        // The page's message: PopMessageBox (from /js/message.js, which the page loads with jQuery) shows it.
        var scripts = saved.Doc.QuerySelectorAll("script[src]").Select(s => s.GetAttribute("src")).ToList();
        Assert.Contains("/js/jquery/jquery.js", scripts);
        Assert.Contains("jQuery v1.10.2", b.Get("/js/jquery/jquery.js").Html);
        // Exactly one inline script may contain PopMessageBox; Single throws on none or several.
        string startup = saved.Doc.QuerySelectorAll("script:not([src])").Select(s => s.TextContent).Single(s => s.Contains("PopMessageBox"));
        // alert prints the message, and $ runs its ready callback at once so the startup script
        // fires.
        Assert.Equal("企业信息已经保存！", Node(b, scripts.Single(s => s == "/js/message.js"),
            "global.alert = m => console.log(m); global.$ = d => ({ ready: f => f() }); global.document = {};\n" + startup));
    }

    [Fact]
    public void AD23_Installer_CreatesDatabaseAndWritesWebConfig()
    {
        // web.config is kept and written back in finally, because the installer rewrites it and
        // Sql reads its connection string.
        string config = Path.Combine(site.SiteRoot, "web.config"), saved = File.ReadAllText(config);
        try
        {
            var b = new Browser(site);
            Assert.Contains("install_step1.aspx", b.Get("/install.aspx").Html);
            Assert.NotNull(b.Get("/install_step3.aspx").Doc.QuerySelector("input[name=datasource]"));
            string db = Unique("inst"), args = "&datasource=127.0.0.1," + site.DbPort + "&userid=sa&password=sa&database=" + db;
            Assert.Contains("恭喜！操作成功!", b.Get("/install_step3.aspx?type=sqlserver" + args).Html);
            Assert.Contains("DataBase=" + db + ";", File.ReadAllText(config));
            // The installer's new database appears as its own file in Dir/data.
            Assert.True(File.Exists(Path.Combine(site.Dir, "data", db + ".db")));
            // Run again on the same database: its tables exist, so MSSQL.txt fails and the page says so.
            Assert.Contains("请检查MsSQL.Txt文件！创建数据库未能完成", b.Get("/install_step3.aspx?type=sqlserver" + args).Html);
            // The last step moves the installer's pages away.
            Assert.Equal(HttpStatusCode.OK, b.Get("/install_step4.aspx").Status);
            Assert.True(File.Exists(Path.Combine(site.SiteRoot, "images", "install", "install.aspx")));
            Assert.False(File.Exists(Path.Combine(site.SiteRoot, "install.aspx")));
            // Installed: the moved page, or the copy the next start puts back, installs nothing.
            string moved = Path.Combine(site.SiteRoot, "images", "install", "install_step3.aspx"), other = args.Replace(db, "x" + db);
            // other names a different database, "x" plus db, so a page that still installed would
            // leave a new file.
            Assert.Contains("网站已经安装", b.Get("/images/install/install_step3.aspx?type=sqlserver" + other).Html);
            // Copies the moved page back to the site root, as the next start would.
            File.Copy(moved, Path.Combine(site.SiteRoot, "install_step3.aspx"));
            Assert.Contains("网站已经安装", b.Get("/install_step3.aspx?type=sqlserver" + other).Html);
            // Neither request made the other database, and the config still names the first one.
            Assert.False(File.Exists(Path.Combine(site.Dir, "data", "x" + db + ".db")));
            Assert.Contains("DataBase=" + db + ";", File.ReadAllText(config));
        }
        finally
        {
            File.WriteAllText(config, saved);
        }
    }
}
