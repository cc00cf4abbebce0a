/*
 * Exercises the headhunter consultant's back office end to end, starting each test with a fresh
 * consultant from Hunter, whose SMS code is read back from the file the site writes. Pages are
 * driven through a Browser, one form at a time: Submit or the tests remove the other forms, or
 * edit the parsed page, before Browser.Post. site.Sql seeds rows the back office reads (job
 * seekers, resumes, pool records, firms, jobs) and moves stored dates, so day-bound rules such as
 * check-in and job refresh can be hit at once. Pick and Choose set fields as the page's pickers
 * and drop-downs would, and Json unescapes replies for matching.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>The headhunter consultant's back office (H01–H07).</summary>
[Collection("site")]
public class HunterTests
{
    /// <summary>
    /// Shared Site fixture of the "site" collection, injected by xUnit.
    /// </summary>
    readonly Site site;
    public HunterTests(Site site) { this.site = site; }

    static string Json(Page p) => Regex.Unescape(p.Html);
    /// <summary>
    /// Counts the rows of a list page, each marked with class "item".
    /// </summary>
    static int Items(Page p) => p.Doc.QuerySelectorAll(".item").Length;
    /// <summary>
    /// Builds a form from flat pairs: F("a", "1", "b", "2") gives {a: "1", b: "2"}; an odd trailing
    /// argument is dropped by the integer halving, and a repeated key makes ToDictionary throw.
    /// </summary>
    static Dictionary<string, string> F(params string[] kv) => Enumerable.Range(0, kv.Length / 2).ToDictionary(i => kv[2 * i], i => kv[2 * i + 1]);

    /// <summary>The code of the last SMS the stand-in wrote to ~/App_Data/sms.txt for this mobile.</summary>
    string SmsCode(string mobile) => File.ReadAllLines(Path.Combine(site.SiteRoot, "App_Data", "sms.txt"))
        .Last(l => l.Contains("\t" + mobile + "\t")).Split("#code#=")[1].Substring(0, 6);

    /// <summary>Registers a consultant by mobile and SMS code; the browser is signed in after it.</summary>
    Browser Hunter(out string mobile)
    {
        var b = new Browser(site);
        // "139" plus a number in [10000000, 99999999) gives an 11-digit mobile such as
        // 13912345678.
        mobile = "139" + Random.Shared.Next(10000000, 99999999);
        // The code must be sent first: SmsCode then reads the last line written for this mobile.
        Submit(b, "/lietou_Person/login.aspx", "sendYZM", F("user_mobile", mobile));
        var page = Submit(b, "/lietou_Person/login.aspx", "zhuce", F("user_mobile", mobile, "verifyCode", SmsCode(mobile), "user_pwd", "pw1"));
        Assert.Contains("注册成功", Json(page));
        return b;
    }

    /// <summary>Posts one of the page's plain forms (the one whose action holds <paramref name="action"/>).</summary>
    Page Submit(Browser b, string url, string action, Dictionary<string, string> values)
    {
        // Each call fetches the page anew; First throws if no form's action contains the given
        // text.
        var page = b.Get(url);
        var form = page.Doc.Forms.First(f => (f.GetAttribute("action") ?? "").Contains(action));
        // With the other forms gone, Post submits only the chosen form's fields.
        foreach (var other in page.Doc.Forms.Where(f => f != form).ToList()) other.Remove();
        return b.Post(page, values);
    }

    [Fact]
    public void H01_register_and_sign_in_consultant()
    {
        var b = Hunter(out string mobile);
        Assert.Contains(mobile, b.Get("/lietou_Person/index.aspx").Doc.GetElementById("hunterName").TextContent);
        // A new code is sent so the checks below run against a current one.
        Submit(b, "/lietou_Person/login.aspx", "sendYZM", F("user_mobile", mobile));
        Assert.Contains("手机短信验证不对", Json(Submit(b, "/lietou_Person/login.aspx", "zhuce", F("user_mobile", mobile, "verifyCode", "1", "user_pwd", "pw1"))));
        // the code stays on the server and registers only the number it was sent to
        Assert.Null(b.Cookies.GetCookies(new Uri(site.Url))["yzm"]);
        // A code sent to one number is refused for another number.
        Assert.Contains("手机短信验证不对", Json(Submit(b, "/lietou_Person/login.aspx", "zhuce", F("user_mobile", "138" + Random.Shared.Next(10000000, 99999999), "verifyCode", SmsCode(mobile), "user_pwd", "pw1"))));
        Assert.Contains("账号已经存在", Json(Submit(b, "/lietou_Person/login.aspx", "zhuce", F("user_mobile", mobile, "verifyCode", SmsCode(mobile), "user_pwd", "pw1"))));
        // A browser that never asked for a code gets a different refusal from a wrong code.
        Assert.Contains("手机短信验证没收到", Json(Submit(new Browser(site), "/lietou_Person/login.aspx", "zhuce", F("user_mobile", "13800000000", "verifyCode", "1", "user_pwd", "x"))));
        b.Get("/lietou_Person/login.aspx?action=out");
        // After signing out, the dashboard sends the browser back to login.aspx.
        Assert.EndsWith("/lietou_Person/login.aspx", b.Get("/lietou_Person/index.aspx").Url.AbsolutePath);
        var page = b.Get("/lietou_Person/login.aspx");
        b.Get("/ascx/RndNumber.aspx");
        string code = b.Cookies.GetCookies(new Uri(site.Url))["yzmCookiestr"].Value.Split('=')[1];
        // Only the first form, the sign-in form, is kept.
        foreach (var f in page.Doc.Forms.Skip(1).ToList()) f.Remove();
        // The same captcha code serves the posts at 180 and 182, so the wrong-password and
        // wrong-captcha attempts in between do not use it up.
        Assert.Contains("用户名或密码错误", Json(b.Post(page, F("user_login", mobile, "user_pwd", "bad", "yzm_input", code))));
        Assert.Contains("验证码过期", Json(b.Post(page, F("user_login", mobile, "user_pwd", "pw1", "yzm_input", "wrong"))));
        Assert.Contains("登陆成功", Json(b.Post(page, F("user_login", mobile, "user_pwd", "pw1", "yzm_input", code))));
        Assert.Contains(mobile, b.Get("/lietou_Person/index.aspx").Html);
        // a hunter_person cookie holding the id without the sign-in's key is sent to sign in
        var idOnly = new Browser(site);
        // site.Sql returns the consultant's id as a scalar; the cookie carries only "id=<id>".
        idOnly.Cookies.Add(new Uri(site.Url), new System.Net.Cookie("hunter_person", "id=" + site.Sql("SELECT id FROM Hunter_Person WHERE login = @p0", mobile)));
        foreach (var p in new[] { "index.aspx", "layer_tjtoCompany.aspx", "Layer_tuijian.aspx" })
            Assert.EndsWith("/lietou_Person/login.aspx", idOnly.Get("/lietou_Person/" + p).Url.AbsolutePath);
    }

    [Fact]
    public void H02_dashboard_daily_check_in()
    {
        var b = Hunter(out string mobile);
        // A new consultant starts with 10 coins.
        Assert.Equal("10", b.Get("/lietou_Person/index.aspx").Doc.GetElementById("gold").TextContent);
        Assert.Contains("签到过了", Json(b.Get("/lietou_Person/index.aspx?action=qiandao")));
        // Moving the stored check-in back two days allows one more check-in.
        site.Sql("UPDATE Hunter_Person SET qiandao = dateadd(day, -2, getdate()) WHERE login = @p0", mobile);
        Assert.Contains("签到成功", Json(b.Get("/lietou_Person/index.aspx?action=qiandao")));
        Assert.Contains("签到过了", Json(b.Get("/lietou_Person/index.aspx?action=qiandao")));
        // One check-in adds 5: 10 becomes 15.
        Assert.Equal("15", b.Get("/lietou_Person/index.aspx").Doc.GetElementById("gold").TextContent);
        // One minute before today's midnight is still yesterday, and check-in is allowed, so the
        // rule goes by calendar day rather than 24 hours.
        site.Sql("UPDATE Hunter_Person SET qiandao = @p1 WHERE login = @p0", mobile, DateTime.Today.AddMinutes(-1)); // late yesterday
        Assert.Contains("签到成功", Json(b.Get("/lietou_Person/index.aspx?action=qiandao")));
    }

    [Fact]
    public void H03_profile_certification_password()
    {
        var b = Hunter(out string mobile);
        // The field name ends in [] as the page posts its repeated company inputs.
        Assert.Contains("修改完成", Json(Submit(b, "/lietou_Person/editbasic.aspx", "edit", F("h_desc", "About me", "uhc_companyname[]", "A Corp"))));
        Assert.Contains("About me", b.Get("/lietou_Person/editbasic.aspx").Html);
        string firm = "Firm" + Guid.NewGuid().ToString("N").Substring(0, 6);
        // The firm is inserted straight into the table, with its login and name both set to the
        // tag.
        site.Sql("INSERT INTO Hunter_gs_Basemeans (login, pwd, CompanyName) VALUES (@p0, 'x', @p0)", firm);
        Assert.Contains(firm, Json(Submit(b, "/lietou_Person/certification.aspx", "searchCompany", F("name", firm))));
        Assert.Contains("无此公司", Json(Submit(b, "/lietou_Person/certification.aspx", "searchCompany", F("name", "nothing" + firm))));
        Assert.Contains("修改完成", Json(Submit(b, "/lietou_Person/certification.aspx", "edit_Company", F("hcompName", firm, "currentTitle", "Partner", "mail", "h@x.test"))));
        var cert = Menu(b, "认证");
        Assert.Contains("所在公司：" + firm, cert.Html);
        // Each picker records its name, the code Pick read from the list, and the item text.
        var picked = new[] { ("工作地区", "深圳"), ("擅长行业", "计算机软件"), ("擅长职位", "软件工程师") }
            .Select(p => (picker: p.Item1, value: Pick(b, cert, p.Item1, p.Item2), text: p.Item2)).ToList();
        // Only the form posting to edit_congye is kept, so the picked hidden fields go with
        // modules=5.
        foreach (var other in cert.Doc.Forms.Where(f => !f.GetAttribute("action").Contains("edit_congye")).ToList()) other.Remove();
        Assert.Contains("修改完成", Json(b.Post(cert, F("modules", "5"))));
        var saved = b.Get("/lietou_Person/certification.aspx");
        foreach (var (picker, value, text) in picked)
        {
            // After reload, each picker box must show the text on its link and hold the code and
            // text in its hidden fields.
            var box = saved.Doc.QuerySelector($"a.uc_popdiv_open[title='{picker}']").ParentElement;
            Assert.Equal(new[] { text, value, text }, new[] { box.QuerySelector("a").TextContent, box.QuerySelector("input[id$=hd_Value]").GetAttribute("value"), box.QuerySelector("input[id$=hd_Text]").GetAttribute("value") });
        }
        // The stored columns joined with '|' follow the pick order, e.g.
        // "c1|深圳|c2|计算机软件|c3|软件工程师", where c1 to c3 are the codes Pick returned.
        Assert.Equal(string.Join("|", picked.Select(p => p.value + "|" + p.text)),
            site.Sql("SELECT addressID + '|' + address + '|' + TradeID + '|' + TradeText + '|' + JobID + '|' + JobText FROM Hunter_Person WHERE login = @p0", mobile));
        var pwd = b.Get("/lietou_Person/editpwd.aspx");
        // Only the first form, the password form, is kept; editPwdButton is the button sent.
        foreach (var f in pwd.Doc.Forms.Skip(1).ToList()) f.Remove();
        Assert.Contains("密码错误", b.Post(pwd, F("oldpwd", "bad", "user_pwd", "n1", "ok_new_password", "n1"), "editPwdButton").Html);
        Assert.Contains("密码不同", b.Post(pwd, F("oldpwd", "pw1", "user_pwd", "n1", "ok_new_password", "n2"), "editPwdButton").Html);
        // The password is now "n1", which the phone change below must give.
        Assert.Contains("修改完成", b.Post(pwd, F("oldpwd", "pw1", "user_pwd", "n1", "ok_new_password", "n1"), "editPwdButton").Html);
        string tel = "136" + Random.Shared.Next(10000000, 99999999);
        Submit(b, "/lietou_Person/editpwd.aspx", "sendyzm", F("newtel", tel));
        Assert.Contains("手机验证码不对", Json(Submit(b, "/lietou_Person/editpwd.aspx", "editphone", F("pwd", "n1", "newtel", tel, "verifyCode", "1"))));
        // A valid code sent to tel does not change the number to another mobile.
        Assert.Contains("手机验证码不对", Json(Submit(b, "/lietou_Person/editpwd.aspx", "editphone", F("pwd", "n1", "newtel", "135" + Random.Shared.Next(10000000, 99999999), "verifyCode", SmsCode(tel)))));
        Assert.Contains("修改失败", Json(Submit(b, "/lietou_Person/editpwd.aspx", "editphone", F("pwd", "bad", "newtel", tel, "verifyCode", SmsCode(tel)))));
        Assert.Contains("修改完成", Json(Submit(b, "/lietou_Person/editpwd.aspx", "editphone", F("pwd", "n1", "newtel", tel, "verifyCode", SmsCode(tel)))));
        // After the change the page shows the new number as an input value.
        Assert.Contains("value=\"" + tel + "\"", b.Get("/lietou_Person/editpwd.aspx").Html);
    }

    /// <summary>Saves a job from the job form, choosing the company's type and size in their drop-downs and its
    /// industry, job category and city in the dictionary pickers.</summary>
    Page PostJob(Browser b, string title, string close, string type = "国有企业", string size = "20人以下",
        string trade = "计算机软件", string job = "软件工程师", string city = "深圳")
    {
        // The form is filled in the parsed page before posting: drop-downs by Choose, pickers by
        // Pick.
        var page = Menu(b, "发布职位");
        Choose(page, "companyType", type);
        Choose(page, "guimo", size);
        Pick(b, page, "行业", trade);
        Pick(b, page, "职位类别", job);
        Pick(b, page, "工作地区", city);
        return b.Post(page, F("hcomp_name", "Client", "hjob_title", title, "hjob_closedate", close,
            "hjob_salarylow", "10", "hjob_salaryhigh", "20", "detail_agelow", "25", "detail_agehigh", "40", "detail_sex", "不限", "detail_workyears", "3"));
    }

    /// <summary>
    /// Marks the option whose text matches exactly; First throws if there is none.
    /// </summary>
    static void Choose(Page page, string select, string text) =>
        page.Doc.QuerySelectorAll($"select[name={select}] option").First(o => o.TextContent == text).SetAttribute("selected", "selected");

    /// <summary>
    /// Reads the text of the first option carrying a selected attribute, which is how the edit page
    /// shows a saved choice.
    /// </summary>
    static string Chosen(Page page, string select) => page.Doc.QuerySelector($"select[name={select}] option[selected]").TextContent;

    [Fact]
    public void H04_post_and_manage_jobs()
    {
        var b = Hunter(out _);
        // Closing date 30 days ahead, in yyyy-MM-dd form.
        string close = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd");
        Assert.Contains("保存草稿成功", Json(PostJob(b, "Job One", close)));
        Assert.Contains("保存草稿成功", Json(PostJob(b, "Job Two", close, "外资企业", "100-499人", "电子/通信", "销售代表", "上海市")));
        var list = b.Get("/lietou_Person/JobManage.aspx");
        Assert.Equal(2, Items(list));
        // The list's raw HTML writes '&' as "&amp;", so the pattern must too; the first edit link
        // found is that of Job Two, as 275 asserts.
        string id = Regex.Match(list.Html, @"addJob.aspx\?action=edit&amp;id=(\d+)").Groups[1].Value;
        var edit = b.Get("/lietou_Person/addJob.aspx?action=edit&id=" + id);
        Assert.Contains("value=\"Job Two\"", edit.Html);
        Assert.Equal("外资企业", Chosen(edit, "companyType"));
        Assert.Equal("100-499人", Chosen(edit, "guimo"));
        foreach (var (picker, item) in new[] { ("行业", "电子/通信"), ("职位类别", "销售代表"), ("工作地区", "上海市") })
        {
            var box = edit.Doc.QuerySelector($"a.uc_popdiv_open[title='{picker}']").ParentElement;
            Assert.Equal(item, box.QuerySelector("a").TextContent);
            Assert.Equal(item, box.QuerySelector("input[id$=hd_Text]").GetAttribute("value"));
            // The saved code is read before Pick below overwrites the same hidden fields.
            string saved = box.QuerySelector("input[id$=hd_Value]").GetAttribute("value");
            // The code the picker list gives for the item now must equal the one stored with the
            // job.
            Assert.Equal(Pick(b, edit, picker, item), saved);
        }
        Assert.Contains("修改完成", Json(b.Get("/lietou_Person/JobManage.aspx?button=reload&id=" + id)));
        // A second, new consultant may not refresh this job.
        Assert.Contains("无权操作此职位", Json(Hunter(out _).Get("/lietou_Person/JobManage.aspx?button=reload&id=" + id)));
        // Once the job's closing time has passed, refresh is refused.
        site.Sql("UPDATE invite_info SET overtime = dateadd(day, -1, getdate()) WHERE id = @p0", int.Parse(id));
        Assert.Contains("不能刷新了", Json(b.Get("/lietou_Person/JobManage.aspx?button=reload&id=" + id)));
    }

    [Fact]
    public void H07_coins()
    {
        var b = Hunter(out string mobile);
        // An admin top-up of 20 coins to this consultant's mobile.
        Assert.Equal("充值完成", SchoolHunterFirmTests.AdminTopUp(site, "猎头顾问", mobile, "20", "jb"));
        var gold = b.Get("/lietou_Person/showGold.aspx");
        Assert.Contains("【新注册猎头】赠送10点金币", gold.Html);
        // The third cell (index 2) of the first row whose text holds the message.
        string Remain(Page p, string message) => p.Doc.QuerySelectorAll(".item").First(r => r.TextContent.Contains(message)).QuerySelectorAll("td")[2].TextContent;
        // 10 from registration plus 20 from the top-up gives 30.
        Assert.Equal("30", Remain(gold, "为您充值了 20 金币"));
        int rows = Items(gold);
        site.Sql("UPDATE Hunter_Person SET qiandao = dateadd(day, -2, getdate()) WHERE login = @p0", mobile);
        b.Get("/lietou_Person/index.aspx?action=qiandao");
        gold = b.Get("/lietou_Person/showGold.aspx");
        Assert.Equal(rows + 1, Items(gold));
        // The check-in adds one row and 5 coins: 35.
        Assert.Equal("35", Remain(gold, "签到奖励金币5点"));
        // A start date of tomorrow filters out every row.
        Assert.Equal(0, Items(b.Get("/lietou_Person/showGold.aspx?startTime=" + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"))));
        Assert.Equal("35", b.Get("/lietou_Person/index.aspx").Doc.GetElementById("gold").TextContent);
    }

    /// <summary>Two job seekers with a resume each (data of the person role; A: industry and job 2 in city 3, B: 5 in 6);
    /// returns the resume (WillJob) ids.</summary>
    int[] Seekers(string tag)
    {
        // The resumes below use CanGoWorkStatus 1, so that row is added when missing.
        site.Sql("INSERT INTO CanGoWorkStatus (CanGoWorkStatus_ID, name) SELECT 1, N'随时' WHERE NOT EXISTS (SELECT 1 FROM CanGoWorkStatus WHERE CanGoWorkStatus_ID = 1)");
        var ids = new List<int>();
        // A gets codes 2, 2 and 3 for industry, job and city; B gets 5, 5 and 6.
        foreach (var (n, dic) in new[] { ("A", 2), ("B", 5) })
        {
            string pname = "p" + n + tag;
            site.Sql("INSERT INTO Person_Login (username, userpwd) VALUES (@p0, 'x');" +
                "INSERT INTO Person_Basemeans (pname, realname, Professional, workhis, studyhis, EducationTypeID, Birthday, LatestUpdate) VALUES (@p0, @p1, @p2, '', '', 6, '1990-01-01', getdate());" +
                "INSERT INTO WillJob (pname, status, IsStop, CanGoWorkStatus, ExperienceID, SalaryTypeID, TradeID, JobID, WorkCityID, AddTime, LatestUpdate) VALUES (@p0, 0, 0, 1, 1, 1, @p3, @p3, @p3 + 1, getdate(), getdate())",
                pname, "Name" + n + tag, "Prof" + tag, dic);
            // Ids come back in the order A, B.
            ids.Add(Convert.ToInt32(site.Sql("SELECT id FROM WillJob WHERE pname = @p0", pname)));
        }
        return ids.ToArray();
    }

    /// <summary>Puts resumes into the consultant's talent pool (the rows a resume download leaves).</summary>
    void Pool(string mobile, int[] willJobs)
    {
        // Each record stores the consultant's id as text in CompanyPName, found by login.
        foreach (int w in willJobs)
            site.Sql("INSERT INTO QyDownWillJob (CompanyPName, WillJobID, DownloadDate, status, type, WillJobClassID) SELECT CAST(id AS nvarchar(20)), @p1, getdate(), 0, 1, 0 FROM Hunter_Person WHERE login = @p0", mobile, w);
    }

    /// <summary>Opens a page of the consultant's back office by its menu link on the dashboard.</summary>
    static Page Menu(Browser b, string link) =>
        b.Get(b.Get("/lietou_Person/index.aspx").Doc.QuerySelectorAll("a").First(a => a.TextContent == link).GetAttribute("href"));

    /// <summary>Chooses an item in the page's dictionary picker titled picker: the list as its script fetches it; 确定 writes the ticked item into the hidden fields.</summary>
    static string Pick(Browser b, Page page, string picker, string item)
    {
        // The box is the parent of the picker link whose title names the picker.
        var box = page.Doc.QuerySelector($"a.uc_popdiv_open[title='{picker}']").ParentElement;
        // The link's href is the list the picker's script loads; the checkbox whose text attribute
        // equals the item carries the code.
        var cb = b.Get(box.QuerySelector("a").GetAttribute("href")).Doc.QuerySelectorAll("input.cb").First(i => i.GetAttribute("text") == item);
        box.QuerySelector("input[id$=hd_Value]").SetAttribute("value", cb.GetAttribute("value"));
        box.QuerySelector("input[id$=hd_Text]").SetAttribute("value", item);
        // The code is returned so callers can compare it with stored values.
        return cb.GetAttribute("value");
    }

    [Fact]
    public void H05_search_resumes_and_talent_pool()
    {
        var b = Hunter(out string mobile);
        // The tag goes into the seekers' names and profession, and into the keyword search below.
        string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        int[] seekers = Seekers(tag);
        var search = Menu(b, "搜索简历");
        // Sets the three pickers on the search page before the form is read below.
        foreach (var (picker, item) in new[] { ("行业", "计算机软件"), ("职位类别", "软件工程师"), ("工作地区", "深圳") })
            Pick(b, search, picker, item);
        search.Doc.QuerySelector("input[name=keys]").SetAttribute("value", tag);
        var form = search.Doc.Forms[0]; // method="get": the browser sends its fields in the address
        // Every named field except submit buttons: a select gives its chosen value; every other
        // field is cast to an input.
        var fields = form.Elements.Where(e => e.HasAttribute("name") && e.GetAttribute("type") != "submit")
            .Select(e => KeyValuePair.Create(e.GetAttribute("name"), e is AngleSharp.Html.Dom.IHtmlSelectElement s ? s.Value : ((AngleSharp.Html.Dom.IHtmlInputElement)e).Value));
        // The action is resolved against the page address; each name and value is escaped, and a
        // null value becomes "".
        var found = b.Get(new Uri(search.Url, form.GetAttribute("action")) + "?" + string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value ?? ""))));
        // With the keyword and the three picks, only A of the two seekers is listed.
        Assert.Equal("NameA" + tag, found.Doc.QuerySelectorAll(".item a").Single(a => a.TextContent.Contains(tag)).TextContent);
        string follow = found.Doc.QuerySelectorAll(".item").First(i => i.TextContent.Contains("NameA" + tag)).QuerySelector("a[href*='action=gz']").GetAttribute("href");
        Assert.Contains("关注成功", Json(b.Get("/lietou_Person/" + follow)));
        // Following the same person twice is refused.
        Assert.Contains("已经关注过此人了", Json(b.Get("/lietou_Person/" + follow)));
        Assert.Contains("Name" + "A" + tag, b.Get("/lietou_Person/jianli_wodeguanzhulist.aspx").Html);
        Assert.Contains("success", Json(Submit(b, "/lietou_Person/jianli_wodeguanzhulist.aspx", "action=create", F("name", "Group" + tag))));
        Assert.Contains("Group" + tag, b.Get("/lietou_Person/jianli_wodeguanzhulist.aspx").Doc.QuerySelector(".group").TextContent);
        // The group is inserted directly with shenfen 1 for the consultant's id; @@IDENTITY
        // returns its new id.
        object firmGroup = site.Sql("INSERT INTO WillJobClass (name, whoID, shenfen) SELECT 'Firm', id, 1 FROM Hunter_Person WHERE login = @p0; SELECT @@IDENTITY", mobile);
        b.Get("/lietou_Person/jianli_wodeguanzhulist.aspx?action=del&id=" + firmGroup); // the firm's group of the same number stays
        // Deleting that id through the page leaves the row in place.
        Assert.Equal(1, site.Sql("SELECT count(*) FROM WillJobClass WHERE id = @p0", firmGroup));
        Pool(mobile, seekers);
        var pool = b.Get("/lietou_Person/jianliList.aspx");
        Assert.Equal(2, Items(pool));
        // The qid of the first pool row.
        string qid = pool.Doc.QuerySelector(".qid").TextContent;
        var other = Hunter(out _);
        var odel = other.Get("/lietou_Person/jianliList.aspx");
        // Without this action the post would not reach the delete handler.
        odel.Doc.Forms[0].SetAttribute("action", "jianliList.aspx?action=deljl");
        other.Post(odel, F("qid", qid)); // another consultant's pool record stays
        // Both rows are still listed for the owner.
        Assert.Equal(2, Items(b.Get("/lietou_Person/jianliList.aspx")));
        var del = b.Get("/lietou_Person/jianliList.aspx");
        del.Doc.Forms[0].SetAttribute("action", "jianliList.aspx?action=deljl"); // as the page's script posts it
        Assert.Contains("已处理", Json(b.Post(del, F("qid", qid))));
        // The owner's delete removes one of the two rows.
        Assert.Equal(1, Items(b.Get("/lietou_Person/jianliList.aspx")));
    }

    [Fact]
    public void H06_recommend_candidates_to_companies()
    {
        var b = Hunter(out string mobile);
        string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        // The job's qyname holds the company's pname (@p0), and it closes 30 days ahead.
        site.Sql("INSERT INTO Company_Basemeans (pname, qyname, TradeID) VALUES (@p0, @p1, 1);" +
            "INSERT INTO invite_info (zpzw, qyname, SalaryTypeID, ispast, addtime, uptime, overtime, zpfromid) VALUES (@p2, @p0, 1, 0, getdate(), getdate(), dateadd(day, 30, getdate()), '1')",
            "c" + tag, "Company" + tag, "Post" + tag);
        // Filtering by the unique title leaves exactly this job.
        var jobs = b.Get("/lietou_Person/ztjobList.aspx?jobTitle=Post" + tag);
        Assert.Equal(1, Items(jobs));
        string tj = jobs.Doc.QuerySelector(".item a[href*=layer_tjtoCompany]").GetAttribute("href");
        int[] seekers = Seekers(tag);
        Pool(mobile, seekers);
        var layer = b.Get("/lietou_Person/" + tj);
        // The recommend layer lists the two resumes in the pool.
        Assert.Equal(2, Items(layer));
        // The first form is removed so the post goes to the one holding willjobID.
        foreach (var f in layer.Doc.Forms.Take(1).ToList()) f.Remove();
        Assert.Contains("已推荐给该企业", Json(b.Post(layer, F("willjobID", seekers[0].ToString()))));
        Assert.Contains("已推荐给该企业", Json(b.Post(layer, F("willjobID", seekers[1].ToString()))));
        // Recommending the same resume to the same job again is refused.
        Assert.Contains("此人已经重复推荐过了", Json(b.Post(layer, F("willjobID", seekers[0].ToString()))));
        var mine = Menu(b, "我的直推");
        Assert.Equal(1, Items(mine));
        Assert.Contains("Post" + tag, mine.Html);
        // 查看 (look(id, status) -> goPage(1)) and the status links post the job's id where the page's script sends it.
        var script = Regex.Match(mine.Html, @"\$\.post\(""([^""]*)"" \+ ztStatus \+ ""([^""]*)"" \+ page, \{ (\w+): ztID \}").Groups;
        // The job's id is the number inside look( on its link.
        string id = Regex.Match(mine.Doc.QuerySelector(".item a[href^='javascript:look(']").GetAttribute("href"), @"look\((\d+)").Groups[1].Value;
        // An empty form appended to the page, whose action Look points at the script's URL before
        // each post.
        var form = mine.Doc.Body.AppendChild(mine.Doc.CreateElement("form")) as AngleSharp.Dom.IElement;
        System.Text.Json.JsonElement Look(string link)
        {
            // The status is the first quoted word in the link's href and may be empty; the action
            // becomes prefix + status + middle + "1", page one.
            string status = Regex.Match(mine.Doc.QuerySelectorAll("a").First(a => a.TextContent == link).GetAttribute("href"), @"'(\w*)'").Groups[1].Value;
            form.SetAttribute("action", script[1].Value + status + script[2].Value + "1");
            // JsonDocument decodes the escapes itself; the result sits under "msg".
            return System.Text.Json.JsonDocument.Parse(b.Post(mine, F(script[3].Value, id)).Html).RootElement.GetProperty("msg");
        }
        var look = Look("查看");
        // Both recommended seekers come back; Order sorts the names before comparing.
        Assert.Equal(new[] { "NameA" + tag, "NameB" + tag }, look.GetProperty("array").EnumerateArray().Select(p => p.GetProperty("realname").GetString()).Order());
        Assert.Contains("共2条", look.GetProperty("page").GetString());
        Assert.Equal(0, Look("不合适").GetProperty("array").GetArrayLength());
        // 20 coins, against the 10 a new consultant starts with.
        Assert.Contains("金币：20", b.Get("/lietou_Person/showGold.aspx").Html);
        // a job of the consultant's recommended to a job seeker
        Assert.Contains("推荐完成", Json(Submit(b, "/lietou_Person/Layer_tuijian.aspx?pageID=" + seekers[0], "action=tj", F("ddlID", "1", "ddlval", "Post", "message_context", "Hi"))));
    }
}
