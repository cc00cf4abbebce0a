using System.Text.RegularExpressions;
using Microsoft.Data.SqlClient;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>Visitor jobs V02-V19: the lists and pages a visitor browses. The rows they list are made by other
/// jobs' pages (a company posts a job...); here they are put in the stand-in directly by <see cref="Seed"/>.</summary>
[Collection("site")]
public class VisitorTests
{
    readonly Site site;
    readonly string tag = "v" + Guid.NewGuid().ToString("N").Substring(0, 8);
    public VisitorTests(Site site) => this.site = site;

    /// <summary>Runs T-SQL with @p0, @p1... on the site's database (the connection string of the served
    /// web.config); returns the first column of the first row (ids: end the batch with SELECT @@IDENTITY).</summary>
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

    /// <summary>A company (login, public profile) with two current posts, the first urgent; returns the post ids.</summary>
    int[] CompanyWithPosts(string pname)
    {
        Seed("INSERT INTO Company_Login (qyname, qypwd, regtime, isPast) VALUES (@p0, 'x', getdate(), 1);" +
             "INSERT INTO Company_Basemeans (pname, qyname, qyfrom, qyjj, qylxr, qylxmobile, qyemail, qydizhi, isPast, famous, up_time, TemplateNum, TradeID) " +
             "VALUES (@p0, @p1, N'广东', N'简介' + @p1, N'张三', '13800000000', 'a@b.c', N'大道1号', 1, 1, getdate(), 1, 1)", pname, "公司" + pname);
        return new[] { "urgent", "plain" }.Select((kind, i) => Convert.ToInt32(Seed(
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
        // a page past the end is asked again with a page that holds rows; a page below 1 is page 1
        Assert.Contains("职位plain" + tag, b.Get("PersonDH/Latest.aspx?pagesize=1&page=9&key=" + tag).Html);
        Assert.Contains("职位urgent" + tag, b.Get("PersonDH/Latest.aspx?page=-3&key=" + tag).Html);
        Assert.Contains("暂无职位", b.Get("PersonDH/Latest.aspx?key=none" + tag).Html);
    }

    [Fact]
    public void V03_OldJobLists()
    {
        var b = new Browser(site);
        CompanyWithPosts(tag);
        var list = b.Get("Default_search2.aspx?s5=" + tag);
        Assert.Contains("职位urgent" + tag, list.Html);
        Assert.Contains("职位plain" + tag, list.Html);
        // the search button sends the form's keyword back as s5
        var found = b.Post(list, new Dictionary<string, string> { ["keyword"] = "plain" + tag, ["ImageButton1.x"] = "1", ["ImageButton1.y"] = "1" });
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
    }

    [Fact]
    public void V04_MissingPostAndGuestBookWithoutSignIn()
    {
        var b = new Browser(site);
        int[] ids = CompanyWithPosts(tag);
        Assert.Equal("职位不存在", b.Get($"CompanyHome/Post.aspx?pn={tag}&id={ids[0] + 1000}").Alert);
        var post = b.Get($"CompanyHome/Post.aspx?pn={tag}&id={ids[1]}");
        var sent = b.Post(post, new Dictionary<string, string> { ["t_GuestBook_Message"] = "请问还招人吗", ["btn_write_notebook.x"] = "1", ["btn_write_notebook.y"] = "1" });
        Assert.Equal("请首先登陆列为个人会员", sent.Alert);
    }
}
