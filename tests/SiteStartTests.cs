using System.Net;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>The site's start: home page, sign-in, registration helpers, shared widgets.</summary>
[Collection("site")]
public class SiteStartTests
{
    readonly Site site;
    public SiteStartTests(Site site) { this.site = site; }

    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

    void Company(string pname, string name, int isPast) =>
        site.Db("insert into Company_Basemeans (pname, qyname, qyimg, isPast, bztx, Up_Time, OverTime) values (@p0, @p1, '', @p2, '', @p3, @p4)",
            pname, name, isPast, Site.Date(), Site.Date(30));

    void Job(string pname, string title) =>
        site.Db("insert into invite_info (zpzw, qyname, zpzwid, ExperienceID, SalaryTypeID, EducationTypeID, zpfromid, addtime, uptime, overtime, ispast) " +
                "values (@p0, @p1, 2, 1, 2, 3, '2', @p2, @p2, @p3, 1)", title, pname, Site.Date(), Site.Date(30));

    [Fact]
    public void V01_HomePage_ShowsLatestJobsNewsAndAds()
    {
        string c = Unique("v01c"), hidden = Unique("v01h");
        Company(c, "公司" + c, 1);
        Company(hidden, "公司" + hidden, 0);
        Job(c, "职位" + c + "甲");
        Job(c, "职位" + c + "乙");
        Job(hidden, "职位" + hidden);
        for (int i = 1; i <= 3; i++)
            site.Db("insert into Article_Content (pid, title, TitleColor, Content, AddTime) values (2, @p0, '', '', @p1)", "新闻" + i + c, Site.Date());
        site.Db("insert into Fast_AD (title, Img_URL, Go_URL, Start_Time, End_Time, Alt, type, addtime, OrderID) values (@p0, 'a.gif', @p1, @p2, @p3, '', '17', @p2, 1000)",
            "广告" + c, "/go/" + c, Site.Date(-1), Site.Date(30));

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
        Assert.Contains("\"CompanyPname\":\"" + c + "\"", b.Get("/html/ashx/globla.ashx?action=newzp").Html);
    }

    [Fact]
    public void A01_SignIn_PersonAndCompany_LandInTheirBackOffice()
    {
        string p = Unique("a01p"), c = Unique("a01c");
        site.Db("insert into Person_Login (username, userpwd, regtime, LoginTime) values (@p0, @p1, @p2, @p2)", p, Site.Md5("secret1"), Site.Date());
        site.Db("insert into Company_Login (qyname, qypwd, regtime, isPast, serverTime) values (@p0, @p1, @p2, 1, @p2)", c, Site.Md5("secret2"), Site.Date());
        Company(c, "公司" + c, 1);

        var person = new Browser(site);
        var page = person.Post(person.Get("/login.aspx"), new Dictionary<string, string> { ["t_login_p_uid_person"] = p, ["t_login_p_psw_person"] = "secret1" }, "btn_person_signin");
        Assert.Equal("/Person/Default.aspx", page.Url.AbsolutePath, ignoreCase: true);
        Assert.NotNull(person.Cookies.GetCookies(new Uri(site.Url))["PersonUser"]);
        Assert.Equal("1", person.Get("/Ajax/js_check_person_login.aspx").Html.Trim());

        var company = new Browser(site);
        page = company.Post(company.Get("/login.aspx"), new Dictionary<string, string> { ["t_login_p_uid_company"] = c, ["t_login_p_psw_company"] = "secret2" }, "btn_company_signin");
        Assert.Equal("/Company/Default.aspx", page.Url.AbsolutePath, ignoreCase: true);
        Assert.NotNull(company.Cookies.GetCookies(new Uri(site.Url))["CompanyUser"]);

        var wrong = new Browser(site);
        page = wrong.Post(wrong.Get("/login.aspx"), new Dictionary<string, string> { ["t_login_p_uid_person"] = p, ["t_login_p_psw_person"] = "nope" }, "btn_person_signin");
        Assert.Contains("PopMessageBox(100, 300, '消息提示', '密码错误！')", page.Html);
        Assert.Null(wrong.Cookies.GetCookies(new Uri(site.Url))["PersonUser"]);

        // The page's other form (个人|企业, ImageButton1) lands in the same back offices, not in a redirect loop.
        Assert.Contains("用户名或密码错误", wrong.Post(wrong.Get("/login.aspx"), new Dictionary<string, string> { ["username"] = p, ["password"] = "nope" }, "ImageButton1").Html);
        foreach (var (name, pwd, kind, home) in new[] { (p, "secret1", "user", "/Person/Default.aspx"), (c, "secret2", "company", "/Company/Default.aspx") })
        {
            var old = new Browser(site);
            page = old.Post(old.Get("/login.aspx"), new Dictionary<string, string> { ["username"] = name, ["password"] = pwd, ["RadioButtonList1"] = kind }, "ImageButton1");
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Equal(home, page.Url.AbsolutePath, ignoreCase: true);
        }
    }

    [Fact]
    public void A04_RegistrationHelpers_TellWhetherNameOrEmailIsTaken()
    {
        string p = Unique("a04p"), email = p + "@example.com";
        site.Db("insert into Person_Login (username, userpwd, regtime, LoginTime) values (@p0, 'x', @p1, @p1)", p, Site.Date());
        site.Db("insert into Person_Basemeans (pname, email) values (@p0, @p1)", p, email);
        var b = new Browser(site);
        Assert.Equal("用户名已经存在，请更换其它用户名！", b.Get("/Ajax/js_check_username.aspx?type=person&username=" + p).Html.Trim());
        Assert.Equal("ok", b.Get("/Ajax/js_check_username.aspx?type=company&username=" + p).Html.Trim());
        Assert.Equal("请填写用户名", b.Get("/Ajax/js_check_username.aspx?type=person&username=").Html.Trim());
        Assert.Equal("Email已经存在，请更换其它Email！", b.Get("/Ajax/js_check_person_email.aspx?email=" + email).Html.Trim());
        Assert.Equal("ok", b.Get("/Ajax/js_check_person_email.aspx?email=new" + email).Html.Trim());
        Assert.Equal("用户名不能包含中文", b.Get("/Ajax/js_check_username.aspx?type=person&username=" + Uri.EscapeDataString("张三")).Html.Trim());
    }

    [Fact]
    public void A05_SharedWidgets_RenderAndAnswer()
    {
        var b = new Browser(site);
        // Captcha: an image, its code in the cookie the forms compare with.
        var captcha = b.Get("/ascx/RndNumber.aspx");
        Assert.Equal(HttpStatusCode.OK, captcha.Status);
        Assert.Matches("^[0-9a-z]{6}$", b.Cookies.GetCookies(new Uri(site.Url))["yzmCookiestr"].Value.Split('=')[1]);
        // Dictionary picker: flat check boxes, or radios when one item may be chosen.
        var flat = b.Get("/Ajax/js_selecter_dic_items.aspx?t=4&m=1");
        Assert.Contains("初中", flat.Html);
        Assert.Equal("checkbox", flat.Doc.QuerySelector("input.cb").GetAttribute("type"));
        var tree = b.Get("/Ajax/js_selecter_dic_items.aspx?t=2&r=1");
        Assert.Contains("深圳", tree.Html);
        Assert.Equal("radio", tree.Doc.QuerySelector("input.cb").GetAttribute("type"));
        // The side login box with its header links on the login page; the nav on the home page's template.
        var login = b.Get("/login.aspx");
        Assert.NotNull(login.Doc.QuerySelector("input[name$=t_login_p_uid_person]"));
        Assert.Contains("客服电话", login.Html);
        // Signed-out visitor: the login check answers 0; a search hint without a key answers nothing.
        Assert.Equal("0", b.Get("/Ajax/js_check_person_login.aspx").Html.Trim());
        Assert.Equal("", b.Get("/Ajax/js_auto_fill_dropdownlist.aspx").Html.Trim());
        Assert.Contains("set_top_search_key('软件工程师')", b.Get("/Ajax/js_auto_fill_dropdownlist.aspx?key=" + Uri.EscapeDataString("软件")).Html);
    }

    [Fact]
    public void AD23_Installer_CreatesDatabaseAndWritesWebConfig()
    {
        string config = Path.Combine(site.SiteRoot, "web.config"), saved = File.ReadAllText(config);
        try
        {
            var b = new Browser(site);
            Assert.Contains("install_step1.aspx", b.Get("/install.aspx").Html);
            Assert.NotNull(b.Get("/install_step3.aspx").Doc.QuerySelector("input[name=datasource]"));
            string db = Unique("inst"), args = "&datasource=127.0.0.1," + site.DbPort + "&userid=sa&password=sa&database=" + db;
            Assert.Contains("恭喜！操作成功!", b.Get("/install_step3.aspx?type=sqlserver" + args).Html);
            Assert.Contains("DataBase=" + db + ";", File.ReadAllText(config));
            Assert.True(File.Exists(Path.Combine(site.Dir, "data", db + ".db")));
            // Run again on the same database: its tables exist, so MSSQL.txt fails and the page says so.
            Assert.Contains("请检查MsSQL.Txt文件！创建数据库未能完成", b.Get("/install_step3.aspx?type=sqlserver" + args).Html);
            // The last step moves the installer's pages away.
            Assert.Equal(HttpStatusCode.OK, b.Get("/install_step4.aspx").Status);
            Assert.True(File.Exists(Path.Combine(site.SiteRoot, "images", "install", "install.aspx")));
            Assert.False(File.Exists(Path.Combine(site.SiteRoot, "install.aspx")));
        }
        finally
        {
            File.WriteAllText(config, saved);
        }
    }
}
