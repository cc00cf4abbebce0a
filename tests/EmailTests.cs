using System.Text.RegularExpressions;
using AngleSharp.Html.Parser;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>The e-mails the site sends, read from the mail server stand-in's folder (Site.Mails).</summary>
[Collection("site")]
public class EmailTests
{
    readonly Site site;
    public EmailTests(Site site) { this.site = site; }

    static string Uniq() => Guid.NewGuid().ToString("N").Substring(0, 8);

    string Captcha(Browser b)
    {
        b.Get("/ascx/RndNumber.aspx");
        return b.Cookies.GetCookies(new Uri(site.Url))["yzmCookiestr"].Value.Split('=')[1];
    }

    [Fact]
    public void F01_firm_password_by_email()
    {
        var b = new Browser(site);
        string login = "lt" + Uniq(), company = "Firm" + Uniq(), email = login + "@firm.test";
        var reg = b.Get("/lietou_Company/reg.aspx");
        Assert.Contains("\"code\":0", b.Post(reg, new Dictionary<string, string> { ["user_login"] = login, ["hcomp_name"] = company,
            ["user_pwd"] = "p1", ["repassword"] = "p1", ["rand"] = Captcha(b) }).Html);
        b.Post(b.Get("/lietou_Company/login.aspx"), new Dictionary<string, string> { ["user_login"] = login, ["user_pwd"] = "p1" });
        // a firm with no e-mail address on file gets no mail
        var find = b.Get("/lietou_Company/findpwd.aspx");
        var sendForm = new Page { Url = find.Url, Doc = new HtmlParser().ParseDocument(find.Doc.Forms[1].OuterHtml) };
        Assert.Contains("邮件发送异常", Regex.Unescape(b.Post(sendForm, new Dictionary<string, string> { ["n"] = login }).Html));
        b.Post(b.Get("/lietou_Company/basic.aspx"), new Dictionary<string, string> { ["icitys"] = "Shanghai", ["title"] = "Boss", ["hdLinkman"] = "Li",
            ["hdTelQh"] = "010", ["hdTelZj"] = "123", ["hdTelFj"] = "9", ["hd_phone"] = "139", ["email"] = email });

        var other = new Browser(site);
        find = other.Get("/lietou_Company/findpwd.aspx");
        Assert.Contains(email.Substring(0, 4) + "****", Regex.Unescape(other.Post(find, new Dictionary<string, string> {
            ["login_name"] = login, ["company_name"] = company, ["rand"] = Captcha(other) }).Html));
        Assert.Contains("邮件已发送", Regex.Unescape(other.Post(sendForm, new Dictionary<string, string> { ["n"] = login }).Html));

        var mail = Assert.Single(site.Mails(email));
        Assert.Equal("【猎头公司密码找回服务】", mail.Subject);
        string link = Regex.Match(mail.HtmlBody, @"http://\S+/lietou_Company/findpwd2\.aspx\?n=[^\s<]+").Value;
        var reset = other.Get(link);
        Assert.Contains("\"code\":0", other.Post(reset, new Dictionary<string, string> { ["pwd"] = "new7" }).Html);
        var signIn = new Dictionary<string, string> { ["user_login"] = login, ["user_pwd"] = "new7" };
        Assert.Contains("\"code\":0", new Browser(site).Post(other.Get("/lietou_Company/login.aspx"), signIn).Html);
        signIn["user_pwd"] = "p1";
        Assert.Contains("登录失败", Regex.Unescape(new Browser(site).Post(other.Get("/lietou_Company/login.aspx"), signIn).Html));
    }
}
