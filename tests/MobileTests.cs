using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.SqlClient;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>Mobile jobs M01-M12 (the /m/ site). Companies and their posts come from other roles' jobs; here they
/// are put in the stand-in directly by <see cref="Seed"/>.</summary>
[Collection("site")]
public class MobileTests
{
    readonly Site site;
    readonly string tag = "m" + Guid.NewGuid().ToString("N").Substring(0, 8);
    public MobileTests(Site site) => this.site = site;

    /// <summary>Runs T-SQL with @p0, @p1... on the site's database; returns the first column of the first row.</summary>
    object Seed(string sql, params object[] args)
    {
        string config = File.ReadAllText(Path.Combine(site.SiteRoot, "web.config"));
        string cs = Regex.Match(config, "connectionString=\"([^\"]+)\"").Groups[1].Value + ";Encrypt=false";
        using var con = new SqlConnection(cs);
        con.Open();
        using var cmd = new SqlCommand(sql, con);
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
        return cmd.ExecuteScalar();
    }

    /// <summary>A company (login with password "pw123", public profile) with two current posts; returns the post ids.</summary>
    int[] CompanyWithPosts(string pname)
    {
        string md5 = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("pw123")));
        Seed("INSERT INTO Company_Login (qyname, qypwd, regtime, isPast) VALUES (@p0, @p2, getdate(), 1);" +
             "INSERT INTO Company_Basemeans (pname, qyname, qyfrom, qyjj, qylxr, qylxmobile, qyemail, qydizhi, isPast, famous, up_time, TemplateNum, TradeID) " +
             "VALUES (@p0, @p1, N'广东', N'简介' + @p1, N'张三', '13800000000', 'a@b.c', N'大道1号', 1, 1, getdate(), 1, 1)", pname, "公司" + pname, md5);
        return new[] { "甲", "乙" }.Select(kind => Convert.ToInt32(Seed(
            "INSERT INTO invite_info (zpzwid, zpzw, gztype, zprs, zpsex, zpminyear, zpmaxyear, zpfromid, zpmoney, zpother, qyname, addtime, uptime, overtime, urgent, famous, lookcount, EducationTypeID, ExperienceID, SalaryTypeID, ispast, Hunter, desp) " +
            "VALUES (1, @p0, 1, 2, N'不限', 18, 40, 1, '3000', N'要求', @p1, getdate(), getdate(), dateadd(day, 30, getdate()), 1, '1', 0, 1, 1, 1, 1, 0, N'职位描述');" +
            "SELECT @@IDENTITY", "职位" + kind + pname, pname))).ToArray();
    }

    /// <summary>The text of the page's first mobile message (show_message / show_message_g_and_go), or null.</summary>
    static string Message(Page p) => Regex.Match(p.Html, @"show_message(?:_g_and_go)?\('(.*?)'") is { Success: true } m ? Regex.Unescape(m.Groups[1].Value) : null;

    /// <summary>Registers a job seeker through /m/person/register/ (the image code comes as the cookie the captcha sets).</summary>
    Page Register(Browser b, string user, string code = "abcd")
    {
        b.Cookies.Add(new Uri(site.Url), new Cookie("yzmCookiestr", "ImgCode=abcd"));
        var form = b.Get("m/person/register/default.aspx");
        return b.Post(form, new Dictionary<string, string> { ["t_Username"] = user, ["T_Email"] = user + "@test.cn",
            ["t_Pwd"] = "secret1", ["t_Pwd2"] = "secret1", ["ucode"] = code }, "btn_register");
    }

    Page Login(Browser b, string user, string pwd, string type = "个人", string returnurl = null)
    {
        var form = b.Get("m/login.aspx" + (returnurl == null ? "" : "?returnurl=" + Uri.EscapeDataString(returnurl)));
        return b.Post(form, new Dictionary<string, string> { ["rb_user_type"] = type, ["t_Username"] = user, ["t_Pwd"] = pwd }, "btn_login");
    }

    [Fact]
    public void M01_HomeAndJobLists()
    {
        var b = new Browser(site);
        var ids = CompanyWithPosts(tag);
        var home = b.Get("m/");
        Assert.Equal(HttpStatusCode.OK, home.Status);
        Assert.Contains("/m/persondh/latest.aspx", home.Html);
        var list = b.Get("m/persondh/latest.aspx?key=" + tag);
        Assert.Contains("职位甲" + tag, list.Html);
        Assert.Contains("职位乙" + tag, list.Html);
        Assert.Contains($"/m/post/details.aspx?pn={tag}&id={ids[0]}", list.Html);
        Assert.Contains("没有找到", b.Get("m/persondh/latest.aspx?key=none" + tag).Html);
        // the keyword is kept in the search history the search page reads
        Assert.Contains(tag, b.Get("m/ajax/simple_search_job_data.aspx?op=gethistory").Html);
    }

    [Fact]
    public void M03_SignInAndOut()
    {
        var b = new Browser(site);
        Register(b, "u" + tag);
        b.Get("m/person/signout.aspx");
        Assert.EndsWith("/m/login.aspx", b.Get("m/person/default.aspx").Url.AbsolutePath.ToLower());
        Assert.Equal("密码错误！", Message(Login(b, "u" + tag, "wrong")));
        Assert.Equal("请填写密码", Message(Login(b, "u" + tag, "")));
        var home = Login(b, "u" + tag, "secret1");
        Assert.Equal("/m/person/", home.Url.AbsolutePath.ToLower());
        // a company signs in on the same form and lands in its center; a foreign return address is not followed
        CompanyWithPosts(tag);
        var company = Login(new Browser(site), tag, "pw123", "企业", "http://example.com/");
        Assert.StartsWith("/m/company", company.Url.AbsolutePath.ToLower());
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
        var wrong = Register(b, "w" + tag, "zzzz");
        Assert.Contains("验证码错误", wrong.Html);
        Register(b, "t" + tag);
        var taken = Register(new Browser(site), "t" + tag);
        Assert.NotNull(Message(taken));
        Assert.Contains("register", taken.Url.AbsolutePath.ToLower());
    }
}
