/*
 * Integration tests that drive the running site over HTTP. W01 walks the WAP pages as a visitor.
 * W02 posts app-style JSON to the ashx handlers and checks both the replies and the rows left in
 * the database. R01 checks the statistics pages. Each test seeds its own rows through site.Sql,
 * and names them with a random tag so its assertions only match its own data. The Company and Post
 * helpers are shared by the tests, and the "site" collection makes xUnit run them one at a time
 * against the same Site fixture.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>W01 the old WAP site, W02 the app's JSON handlers, R01 the statistics pages (the second application
/// /ralraTia). The news, companies and accounts they show are put in the stand-in directly by <see cref="Site.Sql"/>.</summary>
[Collection("site")]
public class WapTests
{
    readonly Site site;
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own tag: "w" plus the
    /// first eight hex digits of a fresh Guid.
    /// </summary>
    readonly string tag = "w" + Guid.NewGuid().ToString("N").Substring(0, 8);
    public WapTests(Site site) => this.site = site;


    /// <summary>A company (login, profile, one point record) with two posts; returns the post ids.</summary>
    int[] Company(string pname, int lookcount = 0)
    {
        // The password is stored as Site.Md5("pw"), so a company login with "pw" succeeds. Its
        // display name is "公司" plus pname, which later searches and app calls look for. The point
        // record is the single Qygoldmanage row that the gold chart in R01 counts.
        site.Sql("INSERT INTO Company_Login (qyname, qypwd, regtime) VALUES (@p0, @p1, getdate());" +
             "INSERT INTO Company_Basemeans (pname, qyname, qyjj, qylxr, qylxmobile, qyemail, qydizhi, qyfromID, CompanyTypeID, CompanySizeTypeID, TradeID, qylookcount) " +
             "VALUES (@p0, N'公司' + @p0, N'简介' + @p0, N'张三', '13800000000', 'a@b.c', N'大道1号', 1, 1, 1, 1, 5);" +
             "INSERT INTO Qygoldmanage (qyname, RemainAmount, addgoldtime) VALUES (@p0, 100, getdate())", pname, Site.Md5("pw"));
        // Post i gets lookcount and zpzwid both equal to lookcount + i, so Company(x, 900000)
        // yields posts valued 900001 and 900002. SELECT @@IDENTITY returns each new id, which is
        // converted to int.
        return new[] { 1, 2 }.Select(i => Convert.ToInt32(site.Sql(
            "INSERT INTO invite_info (zpzw, zprs, zpfromid, zpother, qyname, qyname2, addtime, SalaryTypeID, lookcount, zpzwid) " +
            "VALUES (@p0, 3, 1, N'要求', @p1, N'公司' + @p1, getdate(), 1, @p2, @p2); SELECT @@IDENTITY", "职位" + i + pname, pname, lookcount + i))).ToArray();
    }

    /// <summary>Posts the JSON as the app does: the whole body is the URL-encoded JSON, sent as a form.</summary>
    string Post(string url, string json)
    {
        // The trailing slash makes relative URLs append to the site path instead of replacing its
        // last segment.
        using var http = new HttpClient { BaseAddress = new Uri(site.Url + "/") };
        // The body is the escaped JSON alone, with no name=value pair around it.
        var body = new StringContent(Uri.EscapeDataString(json), Encoding.UTF8, "application/x-www-form-urlencoded");
        return Regex.Unescape(http.PostAsync(url, body).Result.Content.ReadAsStringAsync().Result);
    }

    [Fact]
    public void W01_WapVisitorReadsNewsBrowsesCompaniesSearchesAndSignsIn()
    {
        var b = new Browser(site);
        // Both articles use pid 2, the category that newsList.aspx is asked for with id=2.
        int[] news = new[] { 1, 2 }.Select(i => Convert.ToInt32(site.Sql(
            "INSERT INTO Article_Content (pid, title, Content, AddTime) VALUES (2, @p0, @p1, getdate()); SELECT @@IDENTITY",
            "新闻" + i + tag, "正文" + i + tag))).ToArray();
        int[] posts = Company(tag);

        Assert.Contains("关于我们", b.Get("wap/about.aspx?Action=gywm").Html);
        Assert.Equal(HttpStatusCode.OK, b.Get("wap/about.aspx").Status);
        var list = b.Get("wap/newsList.aspx?Action=c&id=2").Html;
        Assert.Contains("新闻1" + tag, list);
        // The list must link to the second article by its new id.
        Assert.Contains("news.aspx?id=" + news[1], list);
        Assert.Contains("正文2" + tag, b.Get("wap/news.aspx?id=" + news[1]).Html);

        Assert.Contains("职位2" + tag, b.Get("wap/CompanyList.aspx").Html);
        // The Action values jj, zw, lx and jtzp select the profile, post list, contact and
        // single-post views of the company named by p.
        Assert.Contains("简介" + tag, b.Get("wap/LCompany.aspx?Action=jj&p=" + tag).Html);
        var zw = b.Get("wap/LCompany.aspx?Action=zw&p=" + tag).Html;
        Assert.Contains("职位1" + tag, zw);
        Assert.Contains("职位2" + tag, zw);
        Assert.Contains("13800000000", b.Get("wap/LCompany.aspx?Action=lx&p=" + tag).Html);
        Assert.Contains("职位2" + tag, b.Get("wap/LCompany.aspx?Action=jtzp&id=" + posts[1] + "&p=" + tag).Html);

        // The tag appears in both post titles and the company name, so radio=1 (posts) and radio=2
        // (companies) both find it.
        var jobs = b.Get("wap/indexsearch.aspx?radio=1&text=" + tag).Html;
        Assert.Contains("职位1" + tag, jobs);
        Assert.Contains("职位2" + tag, jobs);
        Assert.Contains("公司" + tag, b.Get("wap/indexsearch.aspx?radio=2&text=" + tag).Html);

        // Status 1 with the MD5 of "secret" gives an account that can sign in.
        site.Sql("INSERT INTO Person_Login (username, userpwd, status) VALUES (@p0, @p1, 1)", "p" + tag, Site.Md5("secret"));
        // Each attempt posts the form of a freshly fetched login page, pressing btn_Submit.
        var wrong = b.Post(b.Get("wap/login.aspx"), new Dictionary<string, string> { ["txt_Username"] = "p" + tag, ["txt_Password"] = "bad" }, "btn_Submit");
        Assert.Contains("用户名或密码错误！", wrong.Html);
        var ok = b.Post(b.Get("wap/login.aspx"), new Dictionary<string, string> { ["txt_Username"] = "p" + tag, ["txt_Password"] = "secret" }, "btn_Submit");
        // A good login redirects to wap/index.aspx and sets the User cookie to name=<username>.
        Assert.EndsWith("/wap/index.aspx", ok.Url.AbsolutePath);
        Assert.Equal("name=p" + tag, b.Cookies.GetCookies(new Uri(site.Url))["User"]?.Value);
        Assert.DoesNotContain("用户名或密码错误！", ok.Html);
    }

    [Fact]
    public void W02_AppCompanySignsInPersonRegistersAndReadsNews()
    {
        int[] posts = Company(tag);
        // These two applications make ApplyJobNum 2; the two posts from Company make PostNum 2.
        site.Sql("INSERT INTO Person_YPmanage (CompanySessName, PersonSessName, whosend) VALUES (@p0, 'x', 'Person'), (@p0, 'y', 'Person')", tag);
        var login = Post("HTML/ashx/qyData.ashx?action=qylogin", "{\"uname\":\"" + tag + "\",\"pwd\":\"pw\"}");
        Assert.Contains("\"code\":0", login);
        Assert.Contains("\"PostNum\":2", login);
        Assert.Contains("\"ApplyJobNum\":2", login);
        // A wrong password gets the same reply as an unknown user.
        Assert.Contains("{\"code\":-1,\"msg\":\"没有该用户\"}", Post("HTML/ashx/qyData.ashx?action=qylogin", "{\"uname\":\"" + tag + "\",\"pwd\":\"bad\"}"));

        string phone = "139" + tag;
        // fromTreeID 2 is expected to become WillJob.WorkCityID 2, which the next assertion
        // checks.
        string reg = "{\"fromTreeID\":2,\"tradeTreeID\":1,\"jobtreeID\":1,\"gzMoneyID\":1,\"param\":{\"phone\":\"" + phone + "\",\"sex\":\"true\",\"date\":\"1990-01-02\",\"address\":\"广州\",\"IDCode\":\"1\",\"headlogo\":\"\",\"nengli\":\"能力强\",\"workhis\":\"经历\",\"email\":\"a@b.c\",\"room\":\"false\"}}";
        Assert.Contains("\"code\":0", Post("HTML/ashx/saveData.ashx?action=reg", reg));
        Assert.Equal(1, Convert.ToInt32(site.Sql("SELECT count(*) FROM WillJob WHERE PName=@p0 AND WorkCityID=2", phone)));
        Assert.Equal(1, Convert.ToInt32(site.Sql("SELECT count(*) FROM Person_Basemeans WHERE PName=@p0 AND nengli=N'能力强'", phone)));
        Assert.Contains("手机号码已经被注册过了", Post("HTML/ashx/saveData.ashx?action=reg", reg));
        // A new phone is used so the duplicate check can't answer first. The non-numeric
        // fromTreeID must be refused and must leave no login row.
        Assert.Contains("好像有什么没填写哦", Post("HTML/ashx/saveData.ashx?action=reg", reg.Replace(phone, phone + "x").Replace("\"fromTreeID\":2", "\"fromTreeID\":\"a\"")));
        Assert.Equal(0, Convert.ToInt32(site.Sql("SELECT count(*) FROM Person_Login WHERE username=@p0", phone + "x")));
        // A save that fails (a birth year the database can't hold) leaves no account behind: the corrected form registers.
        Assert.Contains("好像有什么没填写哦", Post("HTML/ashx/saveData.ashx?action=reg", reg.Replace(phone, phone + "y").Replace("1990-01-02", "0990-01-02")));
        Assert.Contains("\"code\":0", Post("HTML/ashx/saveData.ashx?action=reg", reg.Replace(phone, phone + "y")));
        // Two companies each save the resume; the same company saving it again is told so.
        string fav = "{\"willjobID\":" + site.Sql("SELECT id FROM WillJob WHERE PName=@p0", phone) + ",\"pname\":\"" + phone + "\",\"qyname\":\"";
        Assert.Contains("收藏成功", Post("HTML/ashx/qyData.ashx?action=qyshoucang", fav + tag + "\"}"));
        Assert.Contains("收藏成功", Post("HTML/ashx/qyData.ashx?action=qyshoucang", fav + tag + "b\"}"));
        Assert.Contains("已经收藏过了", Post("HTML/ashx/qyData.ashx?action=qyshoucang", fav + tag + "\"}"));
        // The company answers a seeker's message in the app; the answer is kept as typed.
        int gb = Convert.ToInt32(site.Sql("INSERT INTO GuestBook (username, qyname, neirong) VALUES (@p0, @p1, N'几点面试？'); SELECT @@IDENTITY", phone, tag));
        // The reply contains an apostrophe and a comma, and showGuestBook must return it
        // unchanged.
        Assert.Contains("已回复对方", Post("HTML/ashx/qyData.ashx?action=submitGuestBook", "{\"id\":" + gb + ",\"huifu\":\"OK, we'll call you\"}"));
        Assert.Contains("\"huifu\":\"OK, we'll call you\"", Post("HTML/ashx/qyData.ashx?action=showGuestBook&pname=" + tag, ""));

        var app = new Browser(site);
        Assert.Contains("\"pname\":\"" + phone + "\"", Post("HTML/ashx/appData.ashx?action=login", "{\"phone\":\"" + phone + "\"}"));
        // An unknown phone gets code -1 with an empty message.
        Assert.Equal("{\"code\":-1,\"msg\":\"\"}", Post("HTML/ashx/appData.ashx?action=login", "{\"phone\":\"0" + phone + "\"}"));
        // The resume stays out of the recommended list until the login has status 1 and the
        // WillJob row has Status 2.
        Assert.DoesNotContain(phone, app.Get("HTML/ashx/appData.ashx?action=tjwilljob").Html);
        site.Sql("UPDATE Person_Login SET status=1 WHERE username=@p0; UPDATE WillJob SET Status=2 WHERE PName=@p0", phone);
        Assert.Contains(phone, app.Get("HTML/ashx/appData.ashx?action=tjwilljob").Html);
        // The resume is read back by the name; a name with no resume is told so.
        Assert.Contains("\"pname\":\"" + phone + "\"", app.Get("HTML/ashx/appData.ashx?action=readWillJob&pname=" + phone).Html);
        Assert.Equal("{\"code\":-1,\"msg\":\"no data\"}", app.Get("HTML/ashx/appData.ashx?action=readWillJob&pname=0" + phone).Html);
        // The company agrees to the application in the app; the seeker's invitations show the place as it was typed.
        int apply = Convert.ToInt32(site.Sql("INSERT INTO Person_YPmanage (PersonSessName, PostID, CompanySessName, whosend, isPast) VALUES (@p0, @p1, @p2, 'Person', -1); SELECT @@IDENTITY", phone, posts[0], tag));
        // Angle brackets in the place must come back as text, so the page's TextContent shows them
        // literally.
        Assert.Contains("success", Post("HTML/ashx/qyData.ashx?action=sendYP&id=" + apply, "{\"qyName\":\"公司" + tag + "\",\"Param\":{\"date\":\"2030-01-02\",\"msaddress\":\"科技园<B栋>3楼\",\"CompanyMsg\":\"带上简历\"}}"));
        // The account is given the password "pw" so the seeker can sign in through the mobile
        // login form.
        site.Sql("UPDATE Person_Login SET userpwd=@p1 WHERE username=@p0", phone, Site.Md5("pw"));
        var seeker = new Browser(site);
        seeker.Post(seeker.Get("m/login.aspx"), new Dictionary<string, string> { ["rb_user_type"] = "个人", ["t_Username"] = phone, ["t_Pwd"] = "pw" }, "btn_login");
        Assert.Contains("面试地点科技园<B栋>3楼", seeker.Get("m/person/job/invitation.aspx").Doc.Body.TextContent);
        // marquee=1 puts the articles in the gonggao list. Their content is an image with a
        // site-relative src.
        int[] news = new[] { 1, 2 }.Select(i => Convert.ToInt32(site.Sql(
            "INSERT INTO Article_Content (pid, title, Content, AddTime, marquee) VALUES (2, @p0, N'<img src=\"/up/a.png\">', getdate(), 1); SELECT @@IDENTITY", "公告" + i + tag))).ToArray();
        var gonggao = Regex.Unescape(app.Get("HTML/ashx/appData.ashx?action=gonggao").Html);
        Assert.Contains("公告1" + tag, gonggao);
        Assert.Contains("公告2" + tag, gonggao);
        // The raw reply is not unescaped here, so the rewritten absolute src appears after an
        // escaped quote.
        Assert.Contains("src=\\\"" + site.Url + "/up/a.png", app.Get("HTML/ashx/appData.ashx?action=readArticle&id=" + news[1]).Html);
        Assert.Contains("\"appname\"", app.Get("wap/version.aspx").Html);
    }

    /// <summary>The statistics pages that check the licence refuse; the figures behind them come from the pages
    /// of /ralraTia that don't check it (the FusionDate chart data and the registration tables).</summary>
    [Fact]
    public void R01_StatisticsRefuseUnlicensedAndCountWhatTheDatabaseHolds()
    {
        var b = new Browser(site);
        // The licence check shows its refusal text on the default page.
        Assert.Contains("未授权版本", b.Get("ralraTia/Default.aspx").Html);
        // Each restricted page raises the refusal alert and renders no table.
        foreach (var page in new[] { "CandP.aspx", "CompanyGold.aspx", "PersonYear.aspx" })
        {
            var p = b.Get("ralraTia/" + page);
            Assert.Equal("该功能为限制功能，请授权后再使用。", p.Alert);
            Assert.DoesNotContain("<table", p.Html);
        }
        // a search with an empty date asks for a date
        Assert.Contains("alert('请输入正确的日期。')", b.Post(b.Get("ralraTia/CandP.aspx"), new Dictionary<string, string> { ["STime"] = "", ["ETime"] = "" }, "searchbtn").Html);

        // The last value='N' on a chart data page is taken as today's figure.
        int Today(string url) => int.Parse(Regex.Matches(b.Get(url).Html, @"value='(\d+)'").Last().Groups[1].Value);
        // Baselines are read before seeding, so only the rows added here are counted.
        int regs = Today("ralraTia/FusionDate/CompanyReg.aspx?s=a&t=3"), gold = Today("ralraTia/FusionDate/CompanyGold.aspx?t=3");
        // Each Company call adds one login and one point record, so both figures rise by exactly
        // two. The lookcount of 900000 gives posts valued 900001 and 900002.
        Company(tag, 900000);
        Company(tag + "b");
        Assert.Equal(regs + 2, Today("ralraTia/FusionDate/CompanyReg.aspx?s=a&t=3"));
        Assert.Equal(gold + 2, Today("ralraTia/FusionDate/CompanyGold.aspx?t=3"));
        // The post chart lists the second post with its lookcount of 900002.
        Assert.Contains("<set name='职位2" + tag + "' value='900002'", b.Get("ralraTia/FusionDate/invite_infoFusion.aspx").Html);
        // work=900001,900002 matches the two zpzwid values, and the chart reports both posts.
        Assert.Matches("value='2'", b.Get("ralraTia/FusionDate/showMoney.aspx?work=900001,900002&adds=1").Html);
        // The registration table lists today's date in MM-dd form.
        Assert.Contains("<td>" + DateTime.Today.ToString("MM-dd") + "</td>", b.Get("ralraTia/CompanyReg.aspx?t=2").Html);
    }
}
