/*
 * Drives the running site as signed-in administrators through a Browser, posting the console's own
 * forms and then checking the alert, the page HTML, files under the site root, and rows read back
 * with site.Sql. Each test instance gets its own random tag, so the polls, links and rows it
 * creates can be told apart from data that other tests in the shared "site" collection leave in
 * the same database and folder. Admin either signs in the seeded account or first uses that
 * account to add a narrower administrator through Admin_Manage.aspx and then signs in as that one.
 * F builds form fields from pairs, and Root reads back what a page wrote to disk.
 */
using Xunit;

namespace BrivaNor.Tests;

/// <summary>Admin jobs AD17-AD22: polls, site look and settings, 1-fold ads, referral cash-out, sitemap, maintenance.
/// The admin signs in through the sign-in page.</summary>
[Collection("site")]
public class AdminSettingsTests
{
    /// <summary>
    /// Fixture shared by every class in the "site" collection, so the database and site folder
    /// carry data from other tests too.
    /// </summary>
    readonly Site site;
    /// <summary>
    /// "a" followed by the first 8 hex digits of a fresh GUID. xUnit builds a new instance for each
    /// fact, so each test gets its own tag.
    /// </summary>
    readonly string tag = "a" + Guid.NewGuid().ToString("N").Substring(0, 8);
    public AdminSettingsTests(Site site) => this.site = site;

    /// <summary>
    /// The exact alert the console raises when the signed-in administrator lacks the right; tests
    /// compare it with Assert.Equal.
    /// </summary>
    const string NoPurview = "对不起，您没有此项操作的权限！";

    /// <summary>A browser signed in through the admin sign-in page: as the seeded "admin", or, given the purview
    /// boxes of Admin_Manage.aspx to tick, as an administrator the seeded admin first makes there with only those.</summary>
    Browser Admin(string name = "admin", params string[] boxes)
    {
        // The seeded account uses its fixed password. Any other name gets "pw" + name, which is
        // both what the add form is filled with and what the sign-in below posts.
        string pw = name == "admin" ? "admin888" : "pw" + name;
        if (name != "admin")
        {
            // The recursive call with the default name returns a browser signed in as the seeded
            // admin, which is needed to reach the add form.
            var admin = Admin();
            var fields = F("AddID", name, "AddPWD", pw, "AddPwd2", pw, "AddName", name, "AddQQ", "1", "AddEMail", name + "@example.com");
            // Each box is the name of a purview checkbox on the add form and is ticked by posting
            // "on". Boxes not listed are left out, so they stay unticked.
            foreach (string box in boxes) fields[box] = "on";
            // Checked here so that a failed add shows up as this alert and not as a confusing
            // sign-in failure below.
            Assert.Equal("添加成功！", admin.Post(admin.Get("Admin/Admin_Manage.aspx?Action=Add"), fields, "Button1").Alert);
        }
        var b = new Browser(site);
        var form = b.Get("Admin/Default.aspx");
        // Fetching the captcha image sets the AdminLoginCode cookie to the expected code, so the
        // code is read from the cookie jar and not from the image. It has to come after the form
        // GET and before the post.
        b.Get("Admin/ValidateCode.ashx");
        string code = b.Cookies.GetCookies(new Uri(site.Url))["AdminLoginCode"].Value;
        // A successful sign-in is recognised by landing on main.aspx. Anything else fails here.
        Assert.EndsWith("/Admin/main.aspx", b.Post(form, F("AdminName", name, "AdminPassWord", pw, "validate", code)).Url.AbsolutePath);
        return b;
    }

    /// <summary>
    /// Pairs up the arguments as key, value: F("a", "1", "b", "2") gives {a: "1", b: "2"}. An odd
    /// last argument is dropped because Length / 2 rounds down, and a repeated key makes
    /// ToDictionary throw.
    /// </summary>
    static Dictionary<string, string> F(params string[] kv) =>
        Enumerable.Range(0, kv.Length / 2).ToDictionary(i => kv[2 * i], i => kv[2 * i + 1]);

    /// <summary>
    /// Reads a file relative to the site root, used to see what a page saved to disk.
    /// </summary>
    string Root(string path) => File.ReadAllText(Path.Combine(site.SiteRoot, path));

    [Fact]
    public void AD17_AdminAddsEditsAndDeletesPolls()
    {
        var b = Admin();
        // Adding a poll succeeds when Vote.aspx sends the browser back to itself. TextBox2 holds
        // one option per line.
        foreach (var n in new[] { "1", "2" })
            Assert.EndsWith("/Admin/Vote.aspx", b.Post(b.Get("Admin/Vote.aspx"), F("TextBox1", "投票" + n + tag, "TextBox2", "甲\n乙"), "Button1").Url.AbsolutePath);
        var list = b.Get("Admin/Vote.aspx?Action=Manage").Html;
        Assert.Contains("投票2" + tag, list);
        // The two option lines show up in the list as "count,text" pairs joined by "|", each with
        // a count of 0.
        Assert.Contains("0,甲|0,乙", list);
        // Ids are looked up by the tagged titles, so other tests' polls with the same base text
        // cannot match.
        int first = Convert.ToInt32(site.Sql("SELECT id FROM vote WHERE vote_title=@p0", "投票1" + tag));
        int second = Convert.ToInt32(site.Sql("SELECT id FROM vote WHERE vote_title=@p0", "投票2" + tag));

        var edit = b.Get("Admin/Vote.aspx?Action=Edit&id=" + first);
        Assert.Equal("投票1" + tag, edit.Doc.QuerySelector("input[name=TextBox1]").GetAttribute("value"));
        b.Post(edit, F("TextBox1", "改" + tag), "Button1");
        // Deletion is a plain GET with the id in the query string.
        b.Get("Admin/Vote.aspx?Action=Del&ID=" + second);
        list = b.Get("Admin/Vote.aspx?Action=Manage").Html;
        Assert.Contains("改" + tag, list);
        Assert.DoesNotContain("投票2" + tag, list);

        // more than one page of polls: the next-page link still shows the list
        while (Convert.ToInt32(site.Sql("SELECT count(*) FROM vote")) <= 30)
            b.Post(b.Get("Admin/Vote.aspx"), F("TextBox1", "翻页" + tag, "TextBox2", "甲"), "Button1");
        // The loop above counts every poll in the table, not only this test's, so once there are
        // more than 30 a second list page exists. The next-page href is resolved against the
        // list's URL because it may be relative.
        var manage = b.Get("Admin/Vote.aspx?Action=Manage");
        var next = b.Get(new Uri(manage.Url, manage.Doc.QuerySelectorAll("a").First(a => a.TextContent == "下一页").GetAttribute("href")).ToString());
        Assert.Equal("2", next.Doc.GetElementById("CurrentPage").TextContent);
    }

    [Fact]
    public void AD17_PollNeedsTitleAndContentAndThePurviewToAdd()
    {
        var b = Admin();
        // An empty option box is refused with a message in the page, not an alert.
        Assert.Contains("请输入投票标题或者是内容。", b.Post(b.Get("Admin/Vote.aspx"), F("TextBox1", "空" + tag, "TextBox2", ""), "Button1").Html);
        // An administrator holding only the vote1 box may not add polls. 277 then confirms that
        // neither refused title reached the table.
        var limited = Admin("m" + tag, "vote1");
        Assert.Equal(NoPurview, limited.Post(limited.Get("Admin/Vote.aspx"), F("TextBox1", "无权" + tag, "TextBox2", "甲"), "Button1").Alert);
        Assert.Equal(0, Convert.ToInt32(site.Sql("SELECT count(*) FROM vote WHERE vote_title IN (@p0, @p1)", "空" + tag, "无权" + tag)));
        // With only article1 even the poll list is refused.
        Assert.Equal(NoPurview, Admin("n" + tag, "article1").Get("Admin/Vote.aspx?Action=Manage").Alert);
    }

    [Fact]
    public void AD18_AdminEditsTemplateHomeServicesEducationAndWeixinLinks()
    {
        var b = Admin();
        // LookCode_Button loads the chosen template file into Template_Text, and the edit is
        // posted back from that page.
        var look = b.Post(b.Get("Admin/Template.aspx"), F("DropDownList1", "ascx/PageTop2.ascx"), "LookCode_Button");
        string text = look.Doc.QuerySelector("textarea[name=Template_Text]").TextContent;
        Assert.Contains("<%@ Control", text);
        // An HTML comment holding the tag is appended and saved, then looked for in the file on
        // disk.
        b.Post(look, F("Template_Text", text + "<!--" + tag + "-->"), "Button1");
        Assert.Contains("<!--" + tag + "-->", Root("ascx/PageTop2.ascx"));

        // The lists post id[], title[] ... from a plain form; the pages read them with Request[...], the query string too.
        Assert.Contains("success", b.Get("Admin/indexservicePage.aspx?action=write&id[]=1&url[]=/JobFair/&title[]=服务" + tag).Html);
        Assert.Contains("服务" + tag, b.Get("Admin/indexservicePage.aspx").Html);
        // A title containing a comma is escaped into the query string and must be stored whole, so
        // the comma is not taken as a list separator.
        b.Get("Admin/indexservicePage.aspx?action=write&id[]=1&url[]=/JobFair/&title[]=" + Uri.EscapeDataString("招聘,服务" + tag));
        Assert.Equal("招聘,服务" + tag, site.Sql("SELECT title FROM indexservice WHERE id=1"));

        // The education list answers "1" on a successful edit and then shows the new name.
        Assert.Equal("1", b.Get("Education.aspx?action=edit&id[]=1&eduint[]=5&eduname[]=学历" + tag).Html);
        Assert.Contains("学历" + tag, b.Get("Education.aspx").Html);

        // Button_Add adds an empty link row. Its box is the last input whose name ends in
        // TextBox_Name, because the controls carry a naming-container prefix.
        var links = b.Post(b.Get("Admin/Settings/WeixinLinks.aspx"), null, "Button_Add");
        var name = links.Doc.QuerySelectorAll("input[name$=TextBox_Name]").Last().GetAttribute("name");
        Assert.Equal("已经保存！", b.Post(links, F(name, "链接" + tag), "Button_Save").Alert);
        Assert.Contains("链接" + tag, Root("Config/WxLinks.xml"));

        // "坏词甲乙123" is posted and the config keeps only "坏词甲乙", so the trailing digits are not
        // saved.
        var replace = b.Post(b.Get("Admin/ReplacePage.aspx"), F("TextBox1", "坏词甲乙123", "CheckBox1", "on"), "Button1");
        Assert.Equal("保存成功", replace.Alert);
        Assert.Contains("<ReplaceText>坏词甲乙</ReplaceText>", Root("Config/ReplaceText.config"));

        // Button2 saves the question text, which then shows up when the page is loaded again.
        var questions = b.Post(b.Get("Admin/SafeQuestions.aspx"), F("t_person", "问题" + tag), "Button2");
        Assert.Equal("已经保存", questions.Alert);
        Assert.Contains("问题" + tag, b.Get("Admin/SafeQuestions.aspx").Html);
    }

    [Fact]
    public void AD18_UnlicensedFooterStaysAndHomeTemplateStaysInItsFolder()
    {
        var b = Admin();
        var footer = b.Post(b.Get("Admin/Template.aspx"), F("DropDownList1", "ascx/PageFooter.ascx"), "LookCode_Button");
        // The footer template refuses the save with an alert, and 320 confirms the file on disk
        // was not changed.
        Assert.Equal("未授权用户不得修改底部版权信息", b.Post(footer, F("Template_Text", "<div>" + tag + "</div>"), "Button1").Alert);
        Assert.DoesNotContain(tag, Root("ascx/PageFooter.ascx"));
        // Choosing no template to view shows a message in the page.
        Assert.Contains("请问你到底要查看哪个页面", b.Post(b.Get("Admin/Template.aspx"), F("DropDownList1", ""), "LookCode_Button").Html);

        // An id that climbs out of the template folder gets an empty answer, while id 4 answers
        // "0" and writes that folder's path into tmpCssPath.txt.
        Assert.Equal("", b.Get("Admin/index_template.aspx?action=changeTmp&id=../../web.config").Html);
        Assert.Equal("0", b.Get("Admin/index_template.aspx?action=changeTmp&id=4").Html);
        Assert.Equal("/html/indexTemplate/4", Root("html/indexTemplate/tmpCssPath.txt"));
    }

    [Fact]
    public void AD19_AdminEditsAndDeletesOneFoldAds()
    {
        // Two one-fold ads are inserted straight into the table, and SELECT @@IDENTITY returns
        // each new id.
        int[] ids = new[] { 1, 2 }.Select(i => Convert.ToInt32(site.Sql(
            "INSERT INTO pgzp (Zw, Company, PCount, Yaoqiu, Lxr, Mobile, Dizhi) VALUES (@p0, @p1, 2, N'要求', N'李四', '13900000000', N'路1号'); SELECT @@IDENTITY",
            "一折" + i + tag, "公司" + tag))).ToArray();
        // An administrator with both onezp boxes can edit and delete.
        var b = Admin("z" + tag, "onezp1", "onezp2");
        var list = b.Get("Admin/Onezp.aspx");
        Assert.Contains("一折1" + tag, list.Html);
        Assert.Contains("一折2" + tag, list.Html);
        var edit = b.Get("Admin/Onezp.aspx?Action=Edit&id=" + ids[0]);
        Assert.Equal("操作完成", b.Post(edit, F("zw", "改一折" + tag, "rs", "5"), "Button1").Alert);
        // Deleting posts the row id as checkbox1 together with DelNews_Button.
        Assert.Equal("删除成功", b.Post(list, F("checkbox1", ids[1].ToString()), "DelNews_Button").Alert);
        list = b.Get("Admin/Onezp.aspx");
        Assert.Contains("改一折" + tag, list.Html);
        Assert.DoesNotContain("一折2" + tag, list.Html);

        Assert.Contains("改一折" + tag, Admin().Get("Admin/Onezp.aspx").Html);
        // With onezp1 alone, both the edit post and the GET delete are refused, and 349 confirms
        // that the edited title survives.
        var viewer = Admin("y" + tag, "onezp1");
        Assert.Equal(NoPurview, viewer.Post(viewer.Get("Admin/Onezp.aspx?Action=Edit&id=" + ids[0]), F("zw", "无权" + tag), "Button1").Alert);
        Assert.Equal(NoPurview, viewer.Get("Admin/Onezp.aspx?Action=Del&id=" + ids[0]).Alert);
        Assert.Equal("改一折" + tag, site.Sql("SELECT Zw FROM pgzp WHERE id=@p0", ids[0]));
    }

    [Fact]
    public void AD20_AdminSetsReferralRewardAndMarksCashOutPaid()
    {
        var b = Admin();
        // The reward is set through the query string (v=7). The page answers with plain text, and
        // the settings page then shows the value.
        Assert.Equal("修改完成", b.Get("Admin/promote.aspx?action=edit&v=7").Html);
        Assert.Contains("value=\"7\"", b.Get("Admin/promote.aspx").Html);

        // Two members each get a promote row with successCount 30 and status 0, so both appear in
        // the unpaid cash-out list.
        int[] pids = new[] { 1, 2 }.Select(i =>
        {
            int pid = Convert.ToInt32(site.Sql("INSERT INTO Person_Login (username, userpwd, status) VALUES (@p0, 'x', 1); SELECT @@IDENTITY", "tg" + i + tag));
            site.Sql("INSERT INTO promote (pid, tgCount, successCount, tixianMsg, status) VALUES (@p0, 30, 30, N'提现10元', 0)", pid);
            return pid;
        }).ToArray();
        var list = b.Get("Admin/Person/tixianPromote.aspx?Action=0").Html;
        Assert.Contains("tg1" + tag, list);
        Assert.Contains("tg2" + tag, list);
        // The link to the transfer page carries the member id. Its "&" appears as "&amp;" because
        // the list is HTML-encoded.
        Assert.Contains("alipaytoPerson.aspx?action=status&amp;id=" + pids[0] + "&amp;", list);

        // The transfer (for a member: id is the member's) is answered failed by the stand-in: the page answers
        // nothing; the request is marked handled and logged.
        Assert.Equal("", b.Get("InterBank/alipay/alipaytoPerson.aspx?action=status&id=" + pids[0] + "&money=1&alipay=pay" + tag).Html);
        // After the first call, the row is status 1 and successCount has dropped from the seeded
        // 30 to 20.
        Assert.Equal(20, Convert.ToInt32(site.Sql("SELECT successCount FROM promote WHERE pid=@p0 AND status=1", pids[0])));
        // A second identical call answers "1". The list then no longer shows the member and
        // instead carries the transfer note with the account.
        Assert.Equal("1", b.Get("InterBank/alipay/alipaytoPerson.aspx?action=status&id=" + pids[0] + "&money=1&alipay=pay" + tag).Html);
        list = b.Get("Admin/Person/tixianPromote.aspx?Action=0").Html;
        Assert.DoesNotContain("tg1" + tag, list);
        Assert.Contains("单笔转账到账户：pay" + tag, list);
    }

    [Fact]
    public void AD21_AdminGeneratesSitemap()
    {
        // One article under pid 2 and two companies are seeded, so the map must list both kinds of
        // page.
        int article = Convert.ToInt32(site.Sql("INSERT INTO Article_Content (pid, title, AddTime) VALUES (2, @p0, getdate()); SELECT @@IDENTITY", "图" + tag));
        site.Sql("INSERT INTO Company_Basemeans (pname, qyname) VALUES (@p0, @p0), (@p1, @p1)", "s1" + tag, "s2" + tag);
        var b = Admin();
        // siteMap_All is posted with 1000 in TextBox1, and the alert reports completion.
        Assert.Equal("生成完成", b.Post(b.Get("Admin/SiteMap.aspx"), F("TextBox1", "1000"), "siteMap_All").Alert);
        string map = Root("sitemap.xml");
        Assert.Contains("/LookNews/Article-" + article + ".html", map);
        Assert.Contains("/Company_Lookzl/pn-s2" + tag + ".html", map);
        Assert.Contains("/Company_Lookzl/pn-s1" + tag + ".html", map);
    }

    [Fact]
    public void AD22_AdminRunsSqlReadsServerAndHackLogAndUpgrades()
    {
        var b = Admin();
        // A tagged poll row gives the SQL page something to update, and 399 reads the result back.
        site.Sql("INSERT INTO vote (vote_title) VALUES (@p0)", "sql" + tag);
        Assert.Contains("操作成功", b.Post(b.Get("Admin/SQLText.aspx"), F("TextBox1", "update vote set vote_content='x" + tag + "' where vote_title='sql" + tag + "'"), "Button1").Html);
        Assert.Equal("x" + tag, site.Sql("SELECT vote_content FROM vote WHERE vote_title=@p0", "sql" + tag));
        // A statement against a table that does not exist is reported as a failure in the page.
        Assert.Contains("操作失败", b.Post(b.Get("Admin/SQLText.aspx"), F("TextBox1", "update nosuchtable set a=1"), "Button1").Html);

        // The server page shows the machine name inside the servername element.
        Assert.Contains(Environment.MachineName, b.Get("Admin/ServerVariables.aspx").Doc.GetElementById("servername").TextContent);

        Assert.Contains("暂时没有异常上传日志。", b.Get("Admin/netHackPage.aspx").Html);
        // Once an upload log exists, the page still withholds it and shows the free-customer
        // notice, so the logged text must not appear.
        File.WriteAllText(Path.Combine(site.SiteRoot, "hacktxt.txt"), "upload " + tag);
        var hack = b.Get("Admin/netHackPage.aspx");
        Assert.Contains("免费客户，暂无查看异常日志权利", hack.Html);
        Assert.DoesNotContain("upload " + tag, hack.Html);
        // A browser that is not signed in is sent to the sign-in page.
        Assert.EndsWith("/Admin/Admin_Index.aspx", new Browser(site).Get("Admin/netHackPage.aspx").Url.AbsolutePath);

        var upgrade = b.Get("Admin/upgrade.aspx");
        // The same page object is posted twice: first with no upgrade file, then after
        // upload/upgrade.sql is written. The file's insert must run exactly once.
        Assert.Contains("没有找到升级文件 upload/upgrade.sql", b.Post(upgrade, null, "btnSubmit").Html);
        Directory.CreateDirectory(Path.Combine(site.SiteRoot, "upload"));
        File.WriteAllText(Path.Combine(site.SiteRoot, "upload", "upgrade.sql"), "INSERT INTO vote (vote_title) VALUES ('up" + tag + "')");
        Assert.Contains("数据库升级完成", b.Post(upgrade, null, "btnSubmit").Html);
        Assert.Equal(1, Convert.ToInt32(site.Sql("SELECT count(*) FROM vote WHERE vote_title=@p0", "up" + tag)));
    }
}
