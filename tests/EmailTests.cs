/*
 * Checks the e-mails the site sends by driving its pages through a Browser and reading the
 * delivered messages back from site.Mails for a single address. The firm test registers and signs
 * in, then adds an address to the profile. It then asks for a password reset from a second browser
 * and follows the link in the mail. The mobile tests share MobileRegister and AssertAccountMail,
 * and the admin test signs in and sends one message to two addresses. Names and addresses come
 * from Uniq, so Assert.Single on an address sees only the mail this test caused.
 */
using System.Net;
using System.Text.RegularExpressions;
using AngleSharp.Html.Parser;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>The e-mails the site sends, read from the mail server stand-in's folder (Site.Mails).</summary>
[Collection("site")]
public class EmailTests
{
    /// <summary>
    /// The shared Site fixture of the "site" collection, given by xUnit through the constructor;
    /// xUnit runs tests of one collection one after another.
    /// </summary>
    readonly Site site;
    public EmailTests(Site site) { this.site = site; }

    /// <summary>
    /// A GUID in "N" format is 32 hex digits with no hyphens; the first 8 give a short tag such as
    /// "3f9a0c1e".
    /// </summary>
    static string Uniq() => Guid.NewGuid().ToString("N").Substring(0, 8);

    /// <summary>
    /// Fetching RndNumber.aspx sets the yzmCookiestr cookie, whose value holds the code after an
    /// '=' (for "k=4821", Split('=')[1] gives "4821"). Call it after fetching the form page in the
    /// same browser; if the cookie is absent, the indexer yields null and .Value throws.
    /// </summary>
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
        // The second form on findpwd.aspx is parsed into a page of its own, so Post sends only
        // that form's fields while the original Url still resolves its action; the same page is
        // posted again later by another browser.
        var sendForm = new Page { Url = find.Url, Doc = new HtmlParser().ParseDocument(find.Doc.Forms[1].OuterHtml) };
        Assert.Contains("邮件发送异常", Regex.Unescape(b.Post(sendForm, new Dictionary<string, string> { ["n"] = login }).Html));
        b.Post(b.Get("/lietou_Company/basic.aspx"), new Dictionary<string, string> { ["icitys"] = "Shanghai", ["title"] = "Boss", ["hdLinkman"] = "Li",
            ["hdTelQh"] = "010", ["hdTelZj"] = "123", ["hdTelFj"] = "9", ["hd_phone"] = "139", ["email"] = email });

        // A fresh browser with no cookies; the account lookup at 42 is done before the send at 44
        // in that same browser.
        var other = new Browser(site);
        find = other.Get("/lietou_Company/findpwd.aspx");
        Assert.Contains(email.Substring(0, 4) + "****", Regex.Unescape(other.Post(find, new Dictionary<string, string> {
            ["login_name"] = login, ["company_name"] = company, ["rand"] = Captcha(other) }).Html));
        Assert.Contains("邮件已发送", Regex.Unescape(other.Post(sendForm, new Dictionary<string, string> { ["n"] = login }).Html));

        // Exactly one mail, so the earlier attempt made before the address was saved delivered
        // nothing to it.
        var mail = Assert.Single(site.Mails(email));
        Assert.Equal("【猎头公司密码找回服务】", mail.Subject);
        // Pulls the reset link out of the HTML body: an http URL to findpwd2.aspx whose n value
        // runs up to the first whitespace or '<'.
        string link = Regex.Match(mail.HtmlBody, @"http://\S+/lietou_Company/findpwd2\.aspx\?n=[^\s<]+").Value;
        var reset = other.Get(link);
        Assert.Contains("\"code\":0", other.Post(reset, new Dictionary<string, string> { ["pwd"] = "new7" }).Html);
        var signIn = new Dictionary<string, string> { ["user_login"] = login, ["user_pwd"] = "new7" };
        // The login page is fetched by `other` but posted by a cookie-less browser, so the sign-in
        // does not ride on the reset session.
        Assert.Contains("\"code\":0", new Browser(site).Post(other.Get("/lietou_Company/login.aspx"), signIn).Html);
        signIn["user_pwd"] = "p1";
        Assert.Contains("登录失败", Regex.Unescape(new Browser(site).Post(other.Get("/lietou_Company/login.aspx"), signIn).Html));
    }

    /// <summary>The account mail a registration sends: to the given address, with the name and password.</summary>
    void AssertAccountMail(string email, string user, string kind)
    {
        // The password checked is the fixed "secret1" that MobileRegister puts in every form.
        var mail = Assert.Single(site.Mails(email));
        Assert.EndsWith("的账号信息。", mail.Subject);
        Assert.Contains("注册" + kind + "账号", mail.HtmlBody);
        Assert.Contains("用户名：" + user + "<br />", mail.HtmlBody);
        Assert.Contains("密码：secret1<br />", mail.HtmlBody);
    }

    /// <summary>A t_yyzz_msg key gets the name of a licence uploaded through the form's file input.</summary>
    Page MobileRegister(string page, Dictionary<string, string> form)
    {
        var b = new Browser(site);
        // The caller's dictionary is changed in place: both password fields, and below ucode, so a
        // reused form carries them into the next call.
        form["t_Pwd"] = form["t_Pwd2"] = "secret1";
        var p = b.Get(page);
        // The captcha is read after fetching the page, in the same browser that posts it.
        form["ucode"] = Captcha(b);
        // Only when the caller added the key, whatever its value, is a licence uploaded and its
        // returned name written in.
        if (form.ContainsKey("t_yyzz_msg")) form["t_yyzz_msg"] = MobileTests.UploadLicence(b, p);
        return b.Post(p, form, "btn_register");
    }

    [Fact]
    public void M05_job_seeker_registration_mail()
    {
        string user = "u" + Uniq(), email = user + "@mail.test";
        var form = new Dictionary<string, string> { ["t_Username"] = user, ["T_Email"] = email };
        // A successful registration lands on /m/person/; ToLower makes the path check
        // case-insensitive.
        Assert.Equal("/m/person/", MobileRegister("m/person/register/default.aspx", form).Url.AbsolutePath.ToLower());
        AssertAccountMail(email, user, "个人");
        // a refused registration (the name is taken) sends nothing
        form["T_Email"] = "x" + email;
        Assert.NotEqual("/m/person/", MobileRegister("m/person/register/default.aspx", form).Url.AbsolutePath.ToLower());
        Assert.Single(site.Mails(email));
        Assert.Empty(site.Mails("x" + email));
    }

    [Fact]
    public void M13_company_registration_mail()
    {
        string email = "c" + Uniq() + "@mail.test";
        // For companies the user name is the address itself, hence AssertAccountMail(email, email,
        // ...).
        Assert.Equal("/m/company/", MobileRegister("m/company/register/default.aspx", new Dictionary<string, string> { ["t_Username"] = email,
            ["t_CompanyName"] = "企业" + email, ["t_qylxr"] = "李四", ["t_qylxmobile"] = "13812345678", ["t_yyzz_msg"] = null }).Url.AbsolutePath.ToLower());
        AssertAccountMail(email, email, "企业");
    }

    [Fact]
    public void AD13_admin_mail_to_each_address()
    {
        var b = new Browser(site);
        var form = b.Get("Admin/Default.aspx");
        // Fetching ValidateCode.ashx sets the AdminLoginCode cookie, whose value is posted as the
        // validate field.
        b.Get("Admin/ValidateCode.ashx");
        b.Post(form, new Dictionary<string, string> { ["AdminName"] = "admin", ["AdminPassWord"] = "admin888",
            ["validate"] = b.Cookies.GetCookies(new Uri(site.Url))["AdminLoginCode"].Value });
        string[] to = { Uniq() + "@mail.test", Uniq() + "@mail.test" };
        var page = b.Get("Admin/Admin_Email.aspx");
        // TextBox1 takes the addresses joined by commas; Single_Button2 is the pressed button and
        // Alert is the message of the reply.
        Assert.Equal("发送成功", b.Post(page, new Dictionary<string, string> { ["TextBox1"] = string.Join(",", to),
            ["Single_SendText"] = "通知", ["FreeTextBox2"] = "<p>请更新资料</p>" }, "Single_Button2").Alert);
        // Each address gets a mail of its own, with the subject and body exactly as sent.
        foreach (string a in to)
        {
            var mail = Assert.Single(site.Mails(a));
            Assert.Equal("通知", mail.Subject);
            Assert.Equal("<p>请更新资料</p>", mail.HtmlBody);
        }
    }
}
