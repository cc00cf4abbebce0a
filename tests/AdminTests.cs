using System.Text.RegularExpressions;
using Microsoft.Data.SqlClient;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>The admin console (jobs AD01-AD08): sign-in, dashboard, administrators, companies, packages, posts,
/// job seekers, schools and headhunting.</summary>
[Collection("site")]
public class AdminTests
{
    readonly Site site;
    public AdminTests(Site site) { this.site = site; }

    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

    /// <summary>Runs SQL on the site's database (values as @p0, @p1 ...); returns the first column of the first row.</summary>
    object Sql(string sql, params object[] args)
    {
        string config = File.ReadAllText(Path.Combine(site.SiteRoot, "web.config"));
        using var con = new SqlConnection(Regex.Match(config, "connectionString=\"([^\"]+)\"").Groups[1].Value + ";Encrypt=false");
        con.Open();
        using var cmd = new SqlCommand(sql, con);
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
        return cmd.ExecuteScalar();
    }

    /// <summary>Opens the console (/Admin/Default.aspx leads to the sign-in form), fetches the captcha image and signs in.</summary>
    Page SignIn(Browser b, string name = "admin", string password = "admin888", string captcha = null)
    {
        var form = b.Get("Admin/Default.aspx");
        b.Get("Admin/ValidateCode.ashx");
        captcha ??= b.Cookies.GetCookies(new Uri(site.Url))["AdminLoginCode"].Value;
        return b.Post(form, new Dictionary<string, string> { ["AdminName"] = name, ["AdminPassWord"] = password, ["validate"] = captcha });
    }

    Browser Admin()
    {
        var b = new Browser(site);
        Assert.EndsWith("/Admin/main.aspx", SignIn(b).Url.AbsolutePath);
        return b;
    }

    [Fact]
    public void AD01_SignInAndSeeDashboard()
    {
        for (int i = 0; i < 2; i++) Sql("INSERT INTO Company_Login (qyname, qypwd, regtime) VALUES (@p0, 'x', getdate())", Unique("adc"));
        var b = new Browser(site);
        var main = SignIn(b);
        Assert.EndsWith("/Admin/main.aspx", main.Url.AbsolutePath);
        Assert.Contains("Admin_Index_Right.aspx", main.Html);
        var right = b.Get("Admin/Admin_Index_Right.aspx");
        Assert.True(int.Parse(right.Doc.GetElementById("companyCount").TextContent) >= 2);
        Assert.Contains("超级管理员", b.Get("Admin/Admin_Index_Left.aspx").Doc.GetElementById("Label2").TextContent);
    }

    [Fact]
    public void AD01_ConsoleNeedsSignIn()
    {
        var page = new Browser(site).Get("Admin/Admin_Index_Right.aspx");
        Assert.EndsWith("/Admin/Admin_Index.aspx", page.Url.AbsolutePath);
        Assert.NotNull(page.Doc.QuerySelector("input[name=AdminPassWord]"));
    }

    [Fact]
    public void AD01_WrongSignInsAreToldAndThreeLockOut()
    {
        Assert.Equal("帐户不存在", SignIn(new Browser(site), name: Unique("nobody")).Alert);
        var b = new Browser(site);
        Assert.Equal("验证码错误或已失效", SignIn(b, captcha: "wrong").Alert);
        Assert.Equal("密码错误", SignIn(b, password: "admin889").Alert);
        Assert.EndsWith("/Admin/Admin_Index.aspx", b.Get("Admin/Admin_Index_Right.aspx").Url.AbsolutePath);
        Assert.Equal("密码错误", SignIn(b, password: "admin887").Alert);
        Assert.Contains("24小时内将无法登录", b.Get("Admin/Default.aspx").Alert);
        var other = new Browser(site);
        SignIn(other, password: "admin889");
        Assert.EndsWith("/Admin/main.aspx", SignIn(other).Url.AbsolutePath);
    }

    [Fact]
    public void AD02_ManageAdministrators()
    {
        var b = Admin();
        string name = Unique("adm");
        var add = b.Get("Admin/Admin_Manage.aspx?Action=Add");
        var fields = new Dictionary<string, string> { ["AddID"] = name, ["AddPWD"] = "pw123456", ["AddPwd2"] = "pw123456",
            ["AddName"] = "管理员" + name, ["AddQQ"] = "10001", ["AddEMail"] = name + "@example.com", ["admin1"] = "on", ["company1"] = "on" };
        Assert.Equal("添加成功！", b.Post(add, fields, "Button1").Alert);
        var list = b.Get("Admin/Admin_Manage.aspx");
        Assert.Contains(name, list.Html);
        Assert.Contains("admin", list.Doc.GetElementById("admins").TextContent);
        Assert.Equal("-1,13,17", Sql("SELECT Purview FROM Admin_Login WHERE LoginName=@p0", name));

        var again = b.Post(b.Get("Admin/Admin_Manage.aspx?Action=Add"), fields, "Button1");
        Assert.Contains("已经有此管理者", again.Doc.GetElementById("Label1").TextContent);

        var other = new Browser(site);
        Assert.EndsWith("/Admin/main.aspx", SignIn(other, name, "pw123456").Url.AbsolutePath);
        Assert.Contains("普通管理员", other.Get("Admin/Admin_Index_Left.aspx").Html);
    }
}
