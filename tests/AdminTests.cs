/*
 * Walks the admin console end to end: rows are seeded directly with site.Sql, the test acts
 * through the pages in a Browser, and then it checks alerts, page text, cookies and the rows read
 * back. SignIn reads the captcha from the cookie set by ValidateCode.ashx. Admin signs in the
 * seeded account, while LimitedAdmin inserts an Admin_Login row with a chosen purview and signs
 * that one in. Company, Person and Post seed accounts and job posts under unique names, so tests
 * sharing the one database and site folder do not collide. Then follows the window.location script
 * that several console actions answer with.
 */
using Xunit;

namespace BrivaNor.Tests;

/// <summary>The admin console (jobs AD01-AD08): sign-in, dashboard, administrators, companies, packages, posts,
/// job seekers, schools and headhunting.</summary>
[Collection("site")]
public class AdminTests
{
    /// <summary>
    /// Fixture shared through the "site" collection. Its database keeps rows from every test, so
    /// assertions only look for uniquely named data.
    /// </summary>
    readonly Site site;
    public AdminTests(Site site) { this.site = site; }

    /// <summary>
    /// The prefix plus 8 hex digits of a new GUID; Unique("co") gives "co" followed by 8
    /// characters.
    /// </summary>
    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

    /// <summary>Opens the console (/Admin/Default.aspx leads to the sign-in form), fetches the captcha image and signs in.</summary>
    Page SignIn(Browser b, string name = "admin", string password = "admin888", string captcha = null)
    {
        // Order matters: the form is fetched first, then the captcha image, whose response sets
        // the AdminLoginCode cookie read below.
        var form = b.Get("Admin/Default.aspx");
        b.Get("Admin/ValidateCode.ashx");
        // An explicit captcha, such as "wrong", bypasses the cookie, so the code posted can be
        // chosen deliberately.
        captcha ??= b.Cookies.GetCookies(new Uri(site.Url))["AdminLoginCode"].Value;
        // The post names no button. The three fields are the only values set on the form.
        return b.Post(form, new Dictionary<string, string> { ["AdminName"] = name, ["AdminPassWord"] = password, ["validate"] = captcha });
    }

    Browser Admin()
    {
        var b = new Browser(site);
        // Sign-in is taken as successful only when the browser ends on main.aspx.
        Assert.EndsWith("/Admin/main.aspx", SignIn(b).Url.AbsolutePath);
        return b;
    }


    /// <summary>Follows where a JsWindows answer sends the browser (window.location='...').</summary>
    static Page Then(Browser b, Page page) =>
        b.Get(new Uri(page.Url, System.Text.RegularExpressions.Regex.Match(page.Html, @"window\.location='([^']*)'").Groups[1].Value).ToString());

    /// <summary>An administrator with only the given permission codes (after the area code -1), signed in.</summary>
    Browser LimitedAdmin(string codes)
    {
        string name = Unique("lim"), pw = "pw" + name;
        // The password is stored as Md5 applied twice, and the sign-in below checks that this is
        // accepted. The purview is "-1," followed by the given codes, comma-separated.
        site.Sql("INSERT INTO Admin_Login (LoginName, LoginPwd, ManName, Purview) VALUES (@p0, @p1, @p0, @p2)", name, Site.Md5(Site.Md5(pw)), "-1," + codes);
        var b = new Browser(site);
        Assert.EndsWith("/Admin/main.aspx", SignIn(b, name, pw).Url.AbsolutePath);
        return b;
    }

    /// <summary>A company account with its profile; returns its user name (pname).</summary>
    string Company()
    {
        // The login row is marked passed (isPast 1) with the package text, and the profile gets
        // qyname "公司" + pname. Tests search for that name later.
        string pname = Unique("co");
        site.Sql("INSERT INTO Company_Login (qyname, qypwd, regtime, isPast, baotimetype) VALUES (@p0, 'x', getdate(), 1, N'普通服务');" +
            "INSERT INTO Company_Basemeans (pname, qyname, qyfromid, isPast, famous, piczp, agent, up_time) VALUES (@p0, @p1, 1, 1, 0, 0, 0, getdate())", pname, "公司" + pname);
        return pname;
    }

    [Fact]
    public void AD01_SignInAndSeeDashboard()
    {
        // Two extra companies are added so that the dashboard count is at least 2 whatever other
        // tests have left behind.
        for (int i = 0; i < 2; i++) site.Sql("INSERT INTO Company_Login (qyname, qypwd, regtime) VALUES (@p0, 'x', getdate())", Unique("adc"));
        var b = new Browser(site);
        var main = SignIn(b);
        Assert.EndsWith("/Admin/main.aspx", main.Url.AbsolutePath);
        // main.aspx frames the right-hand dashboard, which is then opened on its own.
        Assert.Contains("Admin_Index_Right.aspx", main.Html);
        var right = b.Get("Admin/Admin_Index_Right.aspx");
        Assert.True(int.Parse(right.Doc.GetElementById("companyCount").TextContent) >= 2);
        // The seeded account is shown with the super-administrator role in the left menu.
        Assert.Contains("超级管理员", b.Get("Admin/Admin_Index_Left.aspx").Doc.GetElementById("Label2").TextContent);
    }

    [Fact]
    public void AD01_MenuLinksTheStartOfEveryAdminJob()
    {
        var b = Admin();
        // Every href in the left menu is collected.
        var links = b.Get("Admin/Admin_Index_Left.aspx").Doc.QuerySelectorAll("a[href]").Select(a => a.GetAttribute("href")).ToList();
        // Each job's start page has to appear in the menu as /admin/<name>.aspx. The comparison is
        // done in lower case, so the links' casing does not matter.
        foreach (string start in new[] { "admin_manage", "company/profiles", "company/team", "company/posts", "person/profile", "admin_schoolreg",
            "admin_school_message", "hunter_manage", "hunter_resumes", "money/companygoldmanage", "admin_article", "advertise_addzone_manage",
            "admin_collection", "admin_email", "admin_guestbook", "jobfair_add", "videomanage", "vote", "template", "onezp", "promote",
            "person/tixianpromote", "sitemap", "sqltext" })
            Assert.Contains("/admin/" + start + ".aspx", links.Select(l => l.ToLowerInvariant()));
        // Every menu link, not only the listed ones, must answer 200. TrimStart('/') makes the
        // link relative to the site base.
        foreach (string link in links)
            Assert.True(b.Get(link.TrimStart('/')).Status == System.Net.HttpStatusCode.OK, link);
    }

    [Fact]
    public void AD01_ConsoleNeedsSignIn()
    {
        // A browser that is not signed in is sent to Admin_Index.aspx, which carries the password
        // box.
        var page = new Browser(site).Get("Admin/Admin_Index_Right.aspx");
        Assert.EndsWith("/Admin/Admin_Index.aspx", page.Url.AbsolutePath);
        Assert.NotNull(page.Doc.QuerySelector("input[name=AdminPassWord]"));
    }

    [Fact]
    public void AD01_WrongSignInsAreToldAndThreeLockOut()
    {
        // An unknown name is told that the account does not exist.
        Assert.Equal("帐户不存在", SignIn(new Browser(site), name: Unique("nobody")).Alert);
        var b = new Browser(site);
        // Browser b makes three failed attempts: a wrong captcha and then two wrong passwords.
        // After them, Default.aspx itself alerts the 24-hour lockout.
        Assert.Equal("验证码错误或已失效", SignIn(b, captcha: "wrong").Alert);
        Assert.Equal("密码错误", SignIn(b, password: "admin889").Alert);
        // A failed sign-in leaves the console closed.
        Assert.EndsWith("/Admin/Admin_Index.aspx", b.Get("Admin/Admin_Index_Right.aspx").Url.AbsolutePath);
        Assert.Equal("密码错误", SignIn(b, password: "admin887").Alert);
        Assert.Contains("24小时内将无法登录", b.Get("Admin/Default.aspx").Alert);
        var other = new Browser(site);
        // A fresh browser with one wrong password still signs in as the same account, so the
        // lockout holds only for b's attempts.
        SignIn(other, password: "admin889");
        Assert.EndsWith("/Admin/main.aspx", SignIn(other).Url.AbsolutePath);
    }

    [Fact]
    public void AD02_ManageAdministrators()
    {
        var b = Admin();
        string name = Unique("adm");
        var add = b.Get("Admin/Admin_Manage.aspx?Action=Add");
        // The checkbox sits inside an element whose previous sibling carries the row label, so
        // label plus box text reads "企业管理：查看".
        var box = add.Doc.GetElementById("company1").ParentElement; // code 13, the first box of the 企业管理 row
        Assert.Equal("企业管理：查看", box.PreviousSibling.TextContent.Trim() + box.TextContent);
        var fields = new Dictionary<string, string> { ["AddID"] = name, ["AddPWD"] = "pw123456", ["AddPwd2"] = "pw123456",
            ["AddName"] = "管理员" + name, ["AddQQ"] = "10001", ["AddEMail"] = name + "@example.com", ["admin1"] = "on", ["company1"] = "on" };
        // Only the admin1 and company1 boxes are ticked. The other fields fill the required
        // profile.
        Assert.Equal("添加成功！", b.Post(add, fields, "Button1").Alert);
        var list = b.Get("Admin/Admin_Manage.aspx");
        Assert.Contains(name, list.Html);
        // The admins list also holds the seeded "admin".
        Assert.Contains("admin", list.Doc.GetElementById("admins").TextContent);
        // The two ticked boxes become "-1,13,17". Since company1 is 13, admin1 contributes 17.
        Assert.Equal("-1,13,17", site.Sql("SELECT Purview FROM Admin_Login WHERE LoginName=@p0", name));

        // Adding the same name again is answered in Label1 on the page, not with an alert.
        var again = b.Post(b.Get("Admin/Admin_Manage.aspx?Action=Add"), fields, "Button1");
        Assert.Contains("已经有此管理者", again.Doc.GetElementById("Label1").TextContent);

        var other = new Browser(site);
        Assert.EndsWith("/Admin/main.aspx", SignIn(other, name, "pw123456").Url.AbsolutePath);
        // The new account signs in and is shown as an ordinary administrator.
        Assert.Contains("普通管理员", other.Get("Admin/Admin_Index_Left.aspx").Html);
    }

    [Fact]
    public void AD02_PasswordChangeNeedsTheOldPassword()
    {
        string name = Unique("adm");
        // The account is inserted directly with a known double-hashed password, so the
        // old-password check has something to compare with.
        int id = Convert.ToInt32(site.Sql("INSERT INTO Admin_Login (LoginName, LoginPwd, ManName, Purview) VALUES (@p0, @p1, @p0, '-1,17'); SELECT @@IDENTITY", name, Site.Md5(Site.Md5("old12345"))));
        var b = Admin();
        var change = new Dictionary<string, string> { ["OldEditPwd"] = "wrong", ["EditPWD"] = "new12345", ["EditPwd2"] = "new12345" };
        // Button2 is the password change on the edit page. A wrong old password is reported in
        // EditLabel1, and the change is not made.
        var page = b.Post(b.Get("Admin/Admin_Manage.aspx?Action=Edit&id=" + id), change, "Button2");
        Assert.Equal("原始密码不正确", page.Doc.GetElementById("EditLabel1").TextContent);
        change["OldEditPwd"] = "old12345";
        Assert.Equal("修改成功！", b.Post(b.Get("Admin/Admin_Manage.aspx?Action=Edit&id=" + id), change, "Button2").Alert);
        // The new password is accepted at the sign-in form.
        Assert.EndsWith("/Admin/main.aspx", SignIn(new Browser(site), name, "new12345").Url.AbsolutePath);
    }

    [Fact]
    public void AD03_ReviewCompaniesAndSignInAsOne()
    {
        string a = Company(), c = Company();
        var b = Admin();
        // The company list is reached by following the menu link labelled 企业管理, not by a fixed
        // URL.
        var list = b.Get(b.Get("Admin/Admin_Index_Left.aspx").Doc.QuerySelectorAll("a").First(l => l.TextContent == "企业管理").GetAttribute("href").TrimStart('/'));
        Assert.Equal("审核不通过", list.Doc.QuerySelector("input[name=isPast_No]").GetAttribute("value"));
        Assert.Contains(a, list.Doc.GetElementById("companies").TextContent);
        Assert.Contains(c, list.Doc.GetElementById("companies").TextContent);
        string id = site.Sql("SELECT id FROM Company_Basemeans WHERE pname=@p0", a).ToString();
        // The batch refusal is posted with the profile's id, yet 573 reads isPast from the login
        // row by name, which drops to 0.
        Assert.Equal("修改成功", b.Post(list, new Dictionary<string, string> { ["checkbox"] = id }, "isPast_No").Alert);
        Assert.Equal(0, site.Sql("SELECT isPast FROM Company_Login WHERE qyname=@p0", a));
        // Action=isPast by pname sets the profile's isPast to 1.
        Assert.Equal("审核提交成功", b.Get("Admin/Company/Profiles.aspx?Action=isPast&pname=" + a).Alert);
        Assert.Equal(1, site.Sql("SELECT isPast FROM Company_Basemeans WHERE pname=@p0", a));

        // The remaining profile fields are filled in directly so that the edit form can be saved.
        site.Sql("UPDATE Company_Basemeans SET CompanyTypeID=2, TradeID=1, CompanySizeTypeID=1, qymoney=500, qycltime='2010-01-02', qyjj=N'介绍' WHERE pname=@p0", a);
        var edit = b.Get("Admin/Company/EditProfile.aspx?pname=" + a);
        Assert.Equal("公司" + a, edit.Doc.QuerySelector("input[name$=t_CompanyName]").GetAttribute("value"));
        Assert.Equal("企业信息已经保存！", b.Post(edit, new Dictionary<string, string> { ["t_CompanyName"] = "新名" + a }, "UC_CompanyDetails1$btn_save").Alert);
        Assert.Equal("新名" + a, site.Sql("SELECT qyname FROM Company_Basemeans WHERE pname=@p0", a));
        // Opened by a browser that is not signed in, the edit page sends it to sign-in.
        Assert.EndsWith("/Admin/Admin_Index.aspx", new Browser(site).Get("Admin/Company/EditProfile.aspx?pname=" + a).Url.AbsolutePath);

        // c has no points records yet: its recharge and package forms open
        Assert.NotNull(b.Get("Admin/Admin_searchCompany.aspx?Action=Addgold&pname=" + c).Doc.QuerySelector("input[name=AddGold_Button]"));
        // The package form opens for a company with no points records.
        Assert.NotNull(b.Get("Admin/Admin_searchCompany.aspx?Action=Team&pname=" + c).Doc.QuerySelector("input[name=Team_DDL]"));
        // Acting as the company alerts the request and leaves a CompanyUser cookie in the admin's
        // own browser.
        Assert.Contains("申请代理该企业", b.Get("Admin/Company/Profiles.aspx?Action=dl&pn=" + c).Alert);
        Assert.NotNull(b.Cookies.GetCookies(new Uri(site.Url))["CompanyUser"]);

        list = b.Get("Admin/Company/Profiles.aspx");
        // Searching by the company name lists c.
        Assert.Contains(c, b.Post(list, new Dictionary<string, string> { ["searchText"] = "公司" + c }, "searchButton").Doc.GetElementById("list").TextContent);
        string cid = site.Sql("SELECT id FROM Company_Basemeans WHERE pname=@p0", c).ToString();
        // del_Button answers with a redirect script. Following it must give 200, and 594 checks
        // that the profile is gone.
        Assert.Equal(System.Net.HttpStatusCode.OK, Then(b, b.Post(list, new Dictionary<string, string> { ["checkbox"] = cid }, "del_Button")).Status);
        Assert.Equal(0, site.Sql("SELECT count(*) FROM Company_Basemeans WHERE pname=@p0", c));

        // Deleting a company also deletes the applications to its jobs.
        object post = site.Sql("INSERT INTO invite_info (zpzw, qyname) VALUES (N'会计', @p0); SELECT @@IDENTITY", a);
        // An application joins a person, the new post and company a, so deleting a must remove it.
        site.Sql("INSERT INTO Person_YPmanage (PersonSessName, PostID, CompanySessName) VALUES (@p0, @p1, @p2)", "p" + a, post, a);
        b.Get("Admin/Company/Profiles.aspx?Action=Del&pn=" + a);
        Assert.Equal(0, site.Sql("SELECT count(*) FROM Person_YPmanage WHERE PostID=@p0", post));
    }

    [Fact]
    public void AD03_AdminWithoutCompanyRightsIsRefused()
    {
        // An administrator whose only right is 17 is refused the company list.
        Assert.Equal("对不起，您没有此项操作的权限！", LimitedAdmin("17").Get("Admin/Company/Profiles.aspx").Alert);
    }

    [Fact]
    public void AD04_ConfigureServicePackages()
    {
        var b = Admin();
        string name = Unique("组");
        var add = b.Get("Admin/Company/Team.aspx?Action=Add");
        // A package with a unique name and the tj box set (song_tj 1), which 621 reads back as tj
        // 1.
        var fields = new Dictionary<string, string> { ["TeamName"] = name, ["RBL_famous"] = "知企", ["RadioButtonList1"] = "包月会员",
            ["Up_Money"] = "300", ["Up_Time"] = "30", ["Look_lxfs"] = "50", ["zpCount"] = "10", ["dayoran"] = "天内", ["song_tj"] = "1" };
        Assert.Equal("操作完成", b.Post(add, fields, "Button1").Alert);
        var list = b.Get("Admin/Company/Team.aspx").Doc.GetElementById("teams").TextContent;
        Assert.Contains(name, list);
        // The package list also shows "普通服务", the package text the seeded companies carry.
        Assert.Contains("普通服务", list);
        Assert.Equal(1, site.Sql("SELECT tj FROM Team WHERE team_name=@p0", name));
        // A second add with the same name is refused.
        Assert.Equal("用户组已经存在", b.Post(b.Get("Admin/Company/Team.aspx?Action=Add"), fields, "Button1").Alert);
    }

    /// <summary>
    /// Seeds a post that expires days from now. A negative days value gives a post that has already
    /// expired, and the new id is returned.
    /// </summary>
    int Post(string pname, string title, int urgent, int days) => Convert.ToInt32(site.Sql(
        "INSERT INTO invite_info (zpzwid, zpzw, qyname, zpfromid, addtime, uptime, overtime, urgent, hot, Height) " +
        "VALUES (1, @p0, @p1, 1, getdate(), getdate(), dateadd(day, @p3, getdate()), @p2, 0, 0); SELECT @@IDENTITY", title, pname, urgent, days));

    [Fact]
    public void AD05_ReviewJobPosts()
    {
        string pname = Company();
        // a and c run for 30 days; old expired yesterday.
        int a = Post(pname, "职位甲" + pname, 1, 30), c = Post(pname, "职位乙" + pname, 1, 30), old = Post(pname, "过期" + pname, 1, -1);
        var b = Admin();
        var list = b.Get("Admin/Company/Posts.aspx");
        string text = list.Doc.GetElementById("posts").TextContent;
        Assert.Contains("职位甲" + pname, text);
        Assert.Contains("职位乙" + pname, text);
        // Both ids are posted comma-joined in one checkbox value, and c, seeded with urgent 1,
        // ends with urgent 2.
        Assert.Equal("修改成功！", b.Post(list, new Dictionary<string, string> { ["checkbox"] = a + "," + c }, "ungent_Yes").Alert);
        Assert.Equal(2, site.Sql("SELECT urgent FROM invite_info WHERE id=@p0", c));

        // Making an expired post urgent is refused with its own alert.
        Assert.Equal("该职位已到期，不能转换为紧急职位。", b.Get("Admin/Company/Posts.aspx?Action=urgent&Sure=1&id=" + old).Alert);
        Assert.Equal(0, site.Sql("SELECT urgent FROM invite_info WHERE id=@p0", old));

        // Hot and high-salary posts, like urgent ones, need the 紧急职位 right (16).
        var limited = LimitedAdmin("13,14,15");
        Assert.Equal("对不起，您没有此项操作的权限！", limited.Get("Admin/Company/Posts.aspx?Action=Hot&Sure=1&id=" + c).Alert);
        Assert.Equal("对不起，您没有此项操作的权限！", limited.Get("Admin/Company/Posts.aspx?Action=Height&Sure=1&id=" + c).Alert);
        Assert.Equal("对不起，您没有此项操作的权限！", limited.Post(limited.Get("Admin/Company/Posts.aspx"), new Dictionary<string, string> { ["checkbox"] = c.ToString() }, "hot_Yes").Alert);
        // The sum is 0 only if neither the hot nor the Height flag was set.
        Assert.Equal(0, site.Sql("SELECT hot + Height FROM invite_info WHERE id=@p0", c));

        // A GET with Action=Del removes the row.
        b.Get("Admin/Company/Posts.aspx?Action=Del&id=" + a);
        Assert.Equal(0, site.Sql("SELECT count(*) FROM invite_info WHERE id=@p0", a));

        list = b.Get("Admin/Company/Posts.aspx");
        Assert.Contains("职位乙" + pname, b.Post(list, new Dictionary<string, string> { ["searchText"] = "职位乙" + pname }, "searchButton").Html);
        // The list's delete button is named del_button with a lowercase b, and it answers with a
        // redirect script that Then follows.
        Assert.Equal(System.Net.HttpStatusCode.OK, Then(b, b.Post(list, new Dictionary<string, string> { ["checkbox"] = c.ToString() }, "del_button")).Status);
        Assert.Equal(0, site.Sql("SELECT count(*) FROM invite_info WHERE id=@p0", c));
    }

    string Person()
    {
        string pname = Unique("pe");
        // A seeker login and profile with status 0 and the real name "姓名" + pname, which the edit
        // form is checked against.
        site.Sql("INSERT INTO Person_Login (username, userpwd, regtime, status) VALUES (@p0, 'x', getdate(), 1);" +
            "INSERT INTO Person_Basemeans (pname, realname, Sex, status, addtime) VALUES (@p0, @p1, N'男', 0, getdate())", pname, "姓名" + pname);
        return pname;
    }


    [Fact]
    public void AD06_ManageJobSeekers()
    {
        string a = Person(), c = Person();
        // Only a gets a resume, so c can be refused the upgrade at 681.
        int resume = Convert.ToInt32(site.Sql("INSERT INTO WillJob (pname, Jobtype, TradeID, JobID, SalaryTypeID, CanGoWorkStatus, NeedRoom, WorkCityID, CompanyTypeID, Status) " +
            "VALUES (@p0, 1, 1, 1, 1, 1, 0, -1, -1, 0); SELECT @@IDENTITY", a));
        var b = Admin();
        string text = b.Get("Admin/Person/Profile.aspx").Doc.GetElementById("persons").TextContent;
        Assert.Contains(a, text);
        Assert.Contains(c, text);
        // Setting a's status reports "推荐". 682 only checks that the two statuses now differ.
        Assert.Equal("状态已修改为推荐", b.Get("Admin/Person/Profile.aspx?Action=status&sure=1&pn=" + a).Alert);
        Assert.Equal("该用户未投递任何一份简历，不能设置为高级会员。", b.Get("Admin/Person/Profile.aspx?Action=status&sure=1&pn=" + c).Alert);
        Assert.NotEqual(site.Sql("SELECT status FROM Person_Basemeans WHERE pname=@p0", a), site.Sql("SELECT status FROM Person_Basemeans WHERE pname=@p0", c));

        // The required profile fields are filled in directly so that the edit form can be saved.
        site.Sql("UPDATE Person_Basemeans SET ShenGao=175, Birthday='1990-01-02', PersonNowStatus=1, PoliticalLandscapeID=1, EducationTypeID=1, Langid=1, WorkYears=1, Mobile='13800000000' WHERE pname=@p0", a);
        var edit = b.Get("Admin/Person/EditProfile.aspx?pname=" + a);
        Assert.Equal("姓名" + a, edit.Doc.QuerySelector("input[name$=t_RealName]").GetAttribute("value"));
        // The form is sent multipart, with the save image button's .x and .y coordinates marking
        // which button was pressed.
        Assert.Equal("个人信息已经保存！", b.PostMultipart(edit, new Dictionary<string, string> { ["UC_EditProfile1$t_RealName"] = "新名" + a, ["UC_EditProfile1$btn_save.x"] = "1", ["UC_EditProfile1$btn_save.y"] = "1" }).Alert);
        Assert.Equal("新名" + a, site.Sql("SELECT RealName FROM Person_Basemeans WHERE pname=@p0", a));
        var resumeEdit = b.Get("Admin/Person/EditResume.aspx?id=" + resume);
        // The salary drop-down is driven through its hidden value field, and 691 reads back 3.
        Assert.Contains("求职简历已经保存", b.Post(resumeEdit, new Dictionary<string, string> { ["DDL_SalaryTypeID$hd_Value"] = "3" }, "UC_Edit1$btn_save").Html);
        Assert.Equal(3, site.Sql("SELECT SalaryTypeID FROM WillJob WHERE id=@p0", resume));
        // Neither editor opens for a browser that is not signed in.
        foreach (string page in new[] { "EditProfile.aspx?pname=" + a, "EditResume.aspx?id=" + resume })
            Assert.EndsWith("/Admin/Admin_Index.aspx", new Browser(site).Get("Admin/Person/" + page).Url.AbsolutePath);
        var wish = b.Get("Admin/Person/Resume.aspx?Action=Edit&id=" + resume);
        Assert.Equal("修改成功", b.Post(wish, new Dictionary<string, string> { ["DropDownList1"] = "2", ["DropDownList4"] = "3000-5000" }, "Button1").Alert);
        Assert.Equal("3000-5000", site.Sql("SELECT JobMoney FROM WillJob WHERE id=@p0", resume));
        // status_Yes with the resume's id moves its Status to 2.
        Assert.Equal("操作成功", b.Post(b.Get("Admin/Person/Resume.aspx"), new Dictionary<string, string> { ["checkbox"] = resume.ToString() }, "status_Yes").Alert);
        Assert.Equal(2, Convert.ToInt32(site.Sql("SELECT Status FROM WillJob WHERE id=@p0", resume)));

        string id = site.Sql("SELECT id FROM Person_Basemeans WHERE pname=@p0", a).ToString();
        // The EditMessage page carries two forms: Button1 saves the basic details, Button2 the
        // password.
        var pwd = b.Get("Admin/Person/Profile.aspx?Action=EditMessage&id=" + id);
        Assert.Equal("个人基本资料修改成功", b.Post(pwd, new Dictionary<string, string> { ["shengao_txt"] = "180" }, "Button1").Alert);
        Assert.Equal(180, site.Sql("SELECT ShenGao FROM Person_Basemeans WHERE pname=@p0", a));
        Assert.Equal("修改密码成功", b.Post(pwd, new Dictionary<string, string> { ["TextBox1"] = "new123", ["TextBox2"] = "new123" }, "Button2").Alert);
        var seeker = new Browser(site);
        // The seeker signs in at the public login with the new password and lands on the person
        // home page; the path is compared without case.
        var home = seeker.Post(seeker.Get("login.aspx"), new Dictionary<string, string> { ["t_login_p_uid_person"] = a, ["t_login_p_psw_person"] = "new123" }, "btn_person_signin");
        Assert.Equal("/Person/Default.aspx", home.Url.AbsolutePath, ignoreCase: true);

        Assert.Contains(c, b.Get("Admin/Person/Account.aspx").Doc.GetElementById("accounts").TextContent);
        string pid = site.Sql("SELECT id FROM Person_Login WHERE username=@p0", c).ToString();
        // An administrator holding only 09 is refused the audit, and the column stays NULL.
        Assert.Equal("对不起，您没有此项操作的权限！", LimitedAdmin("09").Get("Admin/Person/Account.aspx?action=audit&audit=1&id=" + pid).Alert);
        Assert.Equal(DBNull.Value, site.Sql("SELECT audit FROM Person_Login WHERE id=@p0", int.Parse(pid)));
        // The full administrator's audit call answers "0", and audit becomes 1.
        Assert.Equal("0", b.Get("Admin/Person/Account.aspx?action=audit&audit=1&id=" + pid).Html);
        Assert.Equal(1, site.Sql("SELECT audit FROM Person_Login WHERE id=@p0", int.Parse(pid)));
        // Acting as the member alerts the request and leaves a PersonUser cookie in the admin's
        // browser.
        Assert.Contains("申请代理该会员", b.Get("Admin/Person/Profile.aspx?Action=dl&pn=" + c).Alert);
        Assert.NotNull(b.Cookies.GetCookies(new Uri(site.Url))["PersonUser"]);
    }

    [Fact]
    public void AD07_ReviewSchools()
    {
        string[] names = { Unique("sc"), Unique("sc") };
        foreach (string n in names)
            site.Sql("INSERT INTO School_Login (slname, slpwd, regtime) VALUES (@p0, 'x', getdate());" +
                "INSERT INTO School_Basemeans (sllogname, slname, slemail) VALUES (@p0, @p1, 'a@example.com')", n, "学校" + n);
        var b = Admin();
        string text = b.Get("Admin/Admin_SchoolReg.aspx").Doc.GetElementById("schools").TextContent;
        Assert.Contains(names[0], text);
        Assert.Contains(names[1], text);
        string id = site.Sql("SELECT id FROM School_Login WHERE slname=@p0", names[0]).ToString();
        var edit = b.Get("Admin/Admin_SchoolReg.aspx?Action=Edit&id=" + id);
        Assert.Equal(names[0], edit.Doc.GetElementById("Label1").TextContent);
        // Button2 changes the school's password, and 734 only checks that the stored value is no
        // longer the seeded "x".
        Assert.Equal("修改成功", b.Post(edit, new Dictionary<string, string> { ["TextBox1"] = "newpw1", ["TextBox2"] = "newpw1" }, "Button2").Alert);
        Assert.NotEqual("x", site.Sql("SELECT slpwd FROM School_Login WHERE id=@p0", int.Parse(id)));

        int school = Convert.ToInt32(site.Sql("SELECT id FROM School_Basemeans WHERE sllogname=@p0", names[1]));
        // The purview here is "-1,LookSchool", a word and not a number, and it does not permit
        // VipIsPast1.
        Assert.Equal("对不起，您没有此项操作的权限！", LimitedAdmin("LookSchool").Get("Admin/Admin_School_Basemeans.aspx?Action=VipIsPast1&id=" + school).Alert);
        Assert.NotEqual("通过审核", site.Sql("SELECT vipIsPast FROM School_Basemeans WHERE id=@p0", school));
        // Acting as the school leaves a SchoolUser cookie.
        Assert.Contains("代理成功", b.Get("Admin/Admin_School_Basemeans.aspx?Action=dl&slname=" + names[1]).Alert);
        Assert.NotNull(b.Cookies.GetCookies(new Uri(site.Url))["SchoolUser"]);
    }

    [Fact]
    public void AD08_ManageHeadhuntingRequests()
    {
        string pname = Company();
        // Two headhunting requests start in the "申请猎头" state.
        int[] ids = new[] { "甲", "乙" }.Select(t => Convert.ToInt32(site.Sql(
            "INSERT INTO Hunter_Manage (pname, jobclassid, jobclass, jobtitle, isPast) VALUES (@p0, 1, @p1, N'广东某大型企业', N'申请猎头'); SELECT @@IDENTITY", pname, "猎头职位" + t + pname))).ToArray();
        var b = Admin();
        var list = b.Get("Admin/Hunter_Manage.aspx");
        Assert.Contains("猎头职位甲" + pname, list.Doc.GetElementById("hunts").TextContent);
        Assert.Contains("猎头职位乙" + pname, list.Doc.GetElementById("hunts").TextContent);
        // Action=hunter toggles the state. The first call gives "猎头中.." and the call at 758 brings
        // back "申请猎头".
        b.Get("Admin/Hunter_Manage.aspx?Action=hunter&id=" + ids[0]);
        Assert.Equal("猎头中..", site.Sql("SELECT isPast FROM Hunter_Manage WHERE id=@p0", ids[0]));
        // The RB1 filter is posted without a button and lists only requests still in "申请猎头", so
        // the toggled one is missing.
        var applied = b.Post(b.Get("Admin/Hunter_Manage.aspx"), new Dictionary<string, string> { ["RB1"] = "申请猎头" }).Doc.GetElementById("hunts").TextContent;
        Assert.Contains("猎头职位乙" + pname, applied);
        Assert.DoesNotContain("猎头职位甲" + pname, applied);
        b.Get("Admin/Hunter_Manage.aspx?Action=hunter&id=" + ids[0]);
        Assert.Equal("申请猎头", site.Sql("SELECT isPast FROM Hunter_Manage WHERE id=@p0", ids[0]));
        b.Get("Admin/Hunter_Manage.aspx?Action=Del&id=" + ids[1]);
        Assert.Equal(0, site.Sql("SELECT count(*) FROM Hunter_Manage WHERE id=@p0", ids[1]));
    }

    [Fact]
    public void AD08_HeadhunterJobsShowTheirTitleAndTakeAStatus()
    {
        string tag = Unique("hj");
        int hunter = Convert.ToInt32(site.Sql("INSERT INTO Hunter_Person (login, UserName, sure) VALUES (@p0, @p0, 1); SELECT @@IDENTITY", tag));
        // A headhunter's post with an empty zpzw, a jobtitle and ispast -4. The list has to show
        // it by that title.
        int id = Convert.ToInt32(site.Sql("INSERT INTO invite_info (zpzw, qyname, Hunter, jobtitle, ispast, addtime, uptime, overtime) " +
            "VALUES ('', @p0, @p1, @p2, -4, getdate(), getdate(), dateadd(day, 30, getdate())); SELECT @@IDENTITY", tag, hunter, "猎头职位" + tag));
        var b = Admin();
        var list = b.Get("Admin/Hunter/Hunter_ivite.aspx");
        var row = list.Doc.GetElementById("list").QuerySelectorAll("tr").First(r => r.TextContent.Contains("猎头职位" + tag));
        // The row's status link labelled 正在发布的职位 answers JSON, whose msg must be "修改完成", and the
        // post's ispast becomes 0.
        string publish = row.QuerySelectorAll("a.status").First(a => a.TextContent == "正在发布的职位").GetAttribute("href");
        Assert.Equal("修改完成", System.Text.Json.JsonDocument.Parse(b.Get("Admin/Hunter/" + publish).Html).RootElement.GetProperty("msg").GetString());
        Assert.Equal(0, site.Sql("SELECT ispast FROM invite_info WHERE id=@p0", id));
    }

    [Fact]
    public void AD09_PointsLedgerAndPaymentSettings()
    {
        // A company (its account, top-up and unpublished job seeded) publishes the job for 3 days on its own pages.
        string pname = Company(), other = Company();
        // The company's password is stored as a single Md5, unlike the double hash used for
        // administrators. serverTime is set to yesterday.
        site.Sql("UPDATE Company_Login SET qypwd=@p1, serverTime=@p2 WHERE qyname=@p0; UPDATE Company_Basemeans SET qylxr=N'张三', yyzz='a.png' WHERE pname=@p0", pname, Site.Md5("pw1"), DateTime.Today.AddDays(-1));
        // pname is topped up with 100 points and other with 50, so the unfiltered ledger shows
        // both.
        foreach (var (who, amount) in new[] { (pname, 100), (other, 50) })
            site.Sql("INSERT INTO qygoldmanage (qyname, IsAddMoney, Amount, RemainAmount, message, addgoldtime) VALUES (@p0, 1, @p1, @p1, N'充值', getdate())", who, amount);
        // The post is seeded with addtime and overtime both yesterday, so it waits to be
        // published.
        var post = site.Sql("INSERT INTO invite_info (zpzw, qyname, addtime, overtime) VALUES (@p0, @p1, @p2, @p2); SELECT @@IDENTITY", "会计" + pname, pname, DateTime.Today.AddDays(-1));
        var c = new Browser(site);
        c.Post(c.Get("/login.aspx"), new Dictionary<string, string> { ["t_login_p_uid_company"] = pname, ["t_login_p_psw_company"] = "pw1" }, "btn_company_signin");
        var publish = c.Get("/company/post/publish.aspx?id=" + post);
        // Publishing runs from today through today + 2, which is three days.
        Assert.Contains("职位已经发布", c.Post(publish, new Dictionary<string, string> { ["t_addtime"] = DateTime.Today.ToString("yyyy-MM-dd"), ["t_overtime"] = DateTime.Today.AddDays(2).ToString("yyyy-MM-dd") }, "btn_save").Html);
        // The admin ledger shows the charge and the balance it leaves.
        var b = Admin();
        var all = b.Get("Admin/Money/CompanyGoldManage.aspx");
        Assert.Contains(other, all.Doc.GetElementById("ledger").TextContent);
        var mine = b.Get("Admin/Money/CompanyGoldManage.aspx?pname=" + pname).Doc.GetElementById("ledger");
        // The fifth and sixth cells of some row must read 3 and 97: the charge and what is left of
        // the 100 top-up (100 - 3 = 97).
        Assert.Contains(mine.QuerySelectorAll("tr"), r => r.QuerySelectorAll("td").Skip(4).Take(2).Select(td => td.TextContent).SequenceEqual(new[] { "3", "97" }));
        // Filtering by pname leaves out the other company's entries.
        Assert.DoesNotContain(other, mine.TextContent);

        var bank = b.Get("Admin/ChinaBank.aspx");
        Assert.Equal("pay@example.com", bank.Doc.QuerySelector("#zfbID").GetAttribute("value"));
        // The new account is posted with zfb_Check set to null. Afterwards Passed reads 0 and the
        // account is the second comma-separated part of BankSH.
        Assert.Equal("接口设置成功", b.Post(bank, new Dictionary<string, string> { ["zfbID"] = "shop@example.com", ["mchID"] = "m100", ["zfb_Check"] = null }, "ChinaBank_Button").Alert);
        Assert.Equal("2088000000000000,shop@example.com,1", site.Sql("SELECT BankSH FROM interBank WHERE BankName=N'支付宝'"));
        Assert.Equal(0, site.Sql("SELECT Passed FROM interBank WHERE BankName=N'支付宝'"));
        // The mchID value is written into Config/Pay.config.
        Assert.Contains("m100", File.ReadAllText(Path.Combine(site.SiteRoot, "Config", "Pay.config")));
    }

    [Fact]
    public void AD11_ManageAdZones()
    {
        string tag = Unique("z");
        // Each zone's JS name carries a folder prefix. Its file is later written under AD/ at that
        // path.
        int[] ids = new[] { "甲", "乙" }.Select(t => Convert.ToInt32(site.Sql(
            "INSERT INTO AdZone (ChannelID, ZoneName, ZoneJsName, ZoneType, ZoneTypeText, ZoneWidth, ZoneHeight, ZoneAction, ShowType) " +
            "VALUES (1, @p0, @p1, 1, N'矩形横幅', '760', '90', N'√', '1'); SELECT @@IDENTITY", "版位" + t + tag, "202612/" + t + tag + ".js"))).ToArray();
        var b = Admin();
        string text = b.Get("Admin/Advertise_AddZone_Manage.aspx").Doc.GetElementById("zones").TextContent;
        Assert.Contains("版位甲" + tag, text);
        Assert.Contains("版位乙" + tag, text);

        // CreateJSZone writes the zone's script file, which starts with "var Zone = ".
        b.Get("Admin/Advertise_AddZone_Manage.aspx?Action=CreateJSZone&ZoneID=" + ids[0]);
        Assert.Contains("var Zone = ", File.ReadAllText(Path.Combine(site.SiteRoot, "AD", "202612", "甲" + tag + ".js")));

        // SetZoneActive turns the first test's √ into ×, and an inactive zone refuses script
        // creation.
        b.Get("Admin/Advertise_AddZone_Manage.aspx?Action=SetZoneActive&ZoneID=" + ids[1]);
        Assert.Equal("×", site.Sql("SELECT ZoneAction FROM AdZone WHERE id=@p0", ids[1]));
        Assert.Contains("版位处于非活动状态", b.Get("Admin/Advertise_AddZone_Manage.aspx?Action=CreateJSZone&ZoneID=" + ids[1]).Alert);

        var form = b.Get("Admin/Advertise_AddZone.aspx");
        var zone = new Dictionary<string, string> { ["ZoneName"] = "新版位" + tag, ["ZoneWidth"] = "300", ["ZoneHeight"] = "100", ["ChannelID"] = "1" };
        // ChannelID 1 asks for a subdirectory, and 2 is accepted.
        Assert.Contains("请选择子目录", b.Post(form, zone, "Button1").Doc.Body.TextContent);
        zone["ChannelID"] = "2";
        // a JS file name without its month folder is refused before the zone is saved
        Assert.Equal("JS文件名格式不正确", b.Post(form, new Dictionary<string, string>(zone) { ["ZoneJSName"] = tag + ".js" }, "Button1").Alert);
        Assert.Equal(0, site.Sql("SELECT count(*) FROM AdZone WHERE ZoneJsName=@p0", tag + ".js"));
        Assert.Equal("添加成功！", b.Post(form, zone, "Button1").Alert);
        // The type text is filled in even though the form posted none.
        Assert.Equal("矩形横幅", site.Sql("SELECT ZoneTypeText FROM AdZone WHERE ZoneName LIKE @p0", "%新版位" + tag));
    }

    [Fact]
    public void AD14_ModerateGuestbook()
    {
        string tag = Unique("gb"), pname = tag, seeker = Unique("gs");
        // One batch creates a passed company, its profile and one live post, and @@IDENTITY
        // returns the post's id.
        int post = Convert.ToInt32(site.Sql("INSERT INTO Company_Login (qyname, qypwd, regtime, isPast, baotimetype) VALUES (@p0, 'x', getdate(), 1, N'普通服务');" +
            "INSERT INTO Company_Basemeans (pname, qyname, qyfrom, qyjj, qylxr, qylxmobile, qyemail, qydizhi, isPast, famous, piczp, qycltime, up_time, TemplateNum, TradeID) " +
            "VALUES (@p0, @p0, N'广东', N'简介', N'张三', '13800000000', 'a@b.c', N'大道1号', 1, 1, 1, '2010-01-01', getdate(), 1, 1);" +
            "INSERT INTO invite_info (zpzwid, zpzw, gztype, zprs, zpsex, zpminyear, zpmaxyear, zpfromid, zpmoney, zpother, qyname, addtime, uptime, overtime, urgent, famous, lookcount, EducationTypeID, ExperienceID, SalaryTypeID, ispast, Hunter, desp) " +
            "VALUES (1, N'职位', 1, 2, N'不限', 18, 40, 1, '3000', N'要求', @p0, getdate(), getdate(), dateadd(day, 30, getdate()), 1, '1', 0, 1, 1, 1, 1, 0, N'描述'); SELECT @@IDENTITY", pname));
        // The seeker's password is stored as a single Md5 so that the public login accepts it.
        site.Sql("INSERT INTO Person_Login (username, userpwd, regtime, LoginTime, status) VALUES (@p0, @p1, getdate(), getdate(), 1)", seeker, Site.Md5("pw1234"));
        var visitor = new Browser(site);
        visitor.Post(visitor.Get("login.aspx"), new Dictionary<string, string> { ["t_login_p_uid_person"] = seeker, ["t_login_p_psw_person"] = "pw1234" }, "btn_person_signin");
        // Three messages are sent from the company's post page, each submitted with the image
        // button's coordinates.
        foreach (string t in new[] { "一", "二", "三" })
            Assert.Contains("咨询已经发送给企业", visitor.Post(visitor.Get($"CompanyHome/Post.aspx?pn={pname}&id={post}"),
                new Dictionary<string, string> { ["t_GuestBook_Message"] = "留言" + t + tag, ["btn_write_notebook.x"] = "1", ["btn_write_notebook.y"] = "1" }).Html);
        int[] ids = new[] { "一", "二", "三" }.Select(t => Convert.ToInt32(site.Sql("SELECT id FROM GuestBook WHERE neirong=@p0", "留言" + t + tag))).ToArray();
        var b = Admin();
        var list = b.Get("Admin/Admin_GuestBook.aspx");
        Assert.Contains("留言一" + tag, list.Doc.GetElementById("messages").TextContent);
        // Pressing delete with nothing ticked raises no alert and leaves all three messages.
        Assert.Null(b.Post(list, null, "Button1").Alert);
        Assert.Equal(3, site.Sql("SELECT count(*) FROM GuestBook WHERE neirong LIKE @p0", "%" + tag));
        // Two ids comma-joined in one Checkbox value are deleted by the button, and the third is
        // deleted by a GET.
        Assert.Equal("删除成功", b.Post(list, new Dictionary<string, string> { ["Checkbox"] = ids[0] + "," + ids[1] }, "Button1").Alert);
        Assert.Equal("删除成功", b.Get("Admin/Admin_GuestBook.aspx?Action=Del&Checkbox=" + ids[2]).Alert);
        Assert.Equal(0, site.Sql("SELECT count(*) FROM GuestBook WHERE neirong LIKE @p0", "%" + tag));
    }

    [Fact]
    public void AD16_ModerateVideos()
    {
        string person = Person(), tag = Unique("v");
        // Two unapproved videos with the file name in VideoName.
        int[] ids = new[] { "一", "二" }.Select(t => Convert.ToInt32(site.Sql(
            "INSERT INTO Video (UserName, UserClass, VideoClass, VideoName, Videotj, Approved) VALUES (@p0, N'个人', '1', @p1, 0, 0); SELECT @@IDENTITY", person, "视频" + t + tag + ".flv"))).ToArray();
        var b = Admin();
        string text = b.Get("Admin/VideoManage.aspx").Doc.GetElementById("videos").TextContent;
        Assert.Contains("视频一" + tag, text);
        Assert.Contains("视频二" + tag, text);
        // Approving sets Approved to true, and tj marks the second video as recommended.
        Assert.Equal("已经审核", b.Get("Admin/VideoManage.aspx?Action=approve&id=" + ids[0]).Alert);
        Assert.Equal(true, site.Sql("SELECT Approved FROM Video WHERE id=@p0", ids[0]));
        Assert.Equal("该视频已经被设置为推荐模式", b.Get("Admin/VideoManage.aspx?Action=tj&id=" + ids[1]).Alert);
        // A LookVideo-only administrator can neither delete nor approve. The row stays, and
        // Approved stays false.
        Assert.Equal("对不起，您没有此项操作的权限！", LimitedAdmin("LookVideo").Get("Admin/VideoManage.aspx?Action=Del&id=" + ids[1]).Alert);
        Assert.Equal(1, site.Sql("SELECT count(*) FROM Video WHERE id=@p0", ids[1]));
        var viewer = LimitedAdmin("LookVideo");
        Assert.Equal("对不起，您没有此项操作的权限！", viewer.Get("Admin/VideoManage.aspx?Action=approve&id=" + ids[1]).Alert);
        Assert.Equal(false, site.Sql("SELECT Approved FROM Video WHERE id=@p0", ids[1]));

        // A seeker's video (P06) keeps its file in VideoUrl and has no VideoName; "删除选中" removes rows and files.
        string file = Path.Combine(site.SiteRoot, "upload", tag + ".mp4");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, "mp4");
        int own = Convert.ToInt32(site.Sql("INSERT INTO Video (UserName, UserClass, VideoClass, VideoName, Videotj, VideoUrl, Approved) VALUES (@p0, N'个人', '1', '', 0, @p1, 0); SELECT @@IDENTITY", person, "/upload/" + tag + ".mp4"));
        // The viewer's batch delete is refused first, then the full administrator's succeeds. 891
        // shows that the file under upload/ was removed with the row.
        Assert.Equal("对不起，您没有此项操作的权限！", viewer.Post(viewer.Get("Admin/VideoManage.aspx"), new Dictionary<string, string> { ["checkbox"] = own.ToString() }, "del_Button").Alert);
        var list = b.Get("Admin/VideoManage.aspx");
        Assert.Equal("删除完成。", b.Post(list, new Dictionary<string, string> { ["checkbox"] = own.ToString() }, "del_Button").Alert);
        Assert.False(File.Exists(file));
        Assert.Equal(0, site.Sql("SELECT count(*) FROM Video WHERE id=@p0", own));
    }

    [Fact]
    public void AD13_FindStaleCompaniesAndMailThem()
    {
        string[] names = { Company(), Company() };
        // Both companies get an address and an up_time 400 days back, so the 365-day search must
        // find them.
        foreach (string n in names) site.Sql("UPDATE Company_Basemeans SET qyemail=@p1, up_time=dateadd(day, -400, getdate()) WHERE pname=@p0", n, n + "@example.com");
        var b = Admin();
        var page = b.Get("Admin/Admin_Email.aspx");
        // An empty day count is refused with a request for a number.
        Assert.Equal("请输入数字", b.Post(page, new Dictionary<string, string> { ["select_time"] = "" }, "recover_outtime").Alert);
        var found = b.Post(page, new Dictionary<string, string> { ["select_time"] = "365" }, "recover_outtime");
        // The addresses found are put into TextBox1, which Single_Button2 then mails.
        string to = found.Doc.GetElementById("TextBox1").TextContent;
        Assert.Contains(names[0] + "@example.com", to);
        Assert.Contains(names[1] + "@example.com", to);
        Assert.Equal("发送成功", b.Post(found, new Dictionary<string, string> { ["Single_SendText"] = "通知", ["FreeTextBox2"] = "请更新资料" }, "Single_Button2").Alert);
    }

    [Fact]
    public void AD15_JobFairsAndBooths()
    {
        string title = Unique("招聘会");
        var b = Admin();
        var add = b.Get("Admin/JobFair_Add.aspx");
        var fields = new Dictionary<string, string> { ["TextBox1"] = title, ["editor_GG"] = "<p>介绍</p>", ["start_time"] = "2030-05-01",
            ["end_time"] = "2030-05-02", ["time"] = "9:00-16:00", ["TextBox2"] = "会展中心", ["TextBox3"] = "1路" };
        // On this page LookCode_Button is the save button. Its alert is checked, and Then follows
        // the redirect to the fair's page.
        var saved = b.Post(add, fields, "LookCode_Button");
        Assert.Equal("添加成功", saved.Alert);
        int fair = Convert.ToInt32(site.Sql("SELECT id FROM JobFair WHERE title=@p0", title));
        Assert.Equal("会展中心", site.Sql("SELECT address FROM JobFair WHERE id=@p0", fair));

        var fairPage = Then(b, saved);
        foreach (string booth in new[] { "A1", "A2" })
        {
            // Each pass follows the 添加展位 link, posts one booth, and follows the redirect back, so
            // fairPage always holds the latest booth list.
            var form = b.Get(new Uri(fairPage.Url, fairPage.Doc.QuerySelectorAll("a").First(a => a.TextContent == "添加展位").GetAttribute("href")).ToString());
            fairPage = Then(b, b.Post(form, new Dictionary<string, string> { ["TextBox1"] = booth, ["TextBox4"] = "企业" + booth + title,
                ["TextBox6"] = "张三", ["TextBox7"] = "13800000000", ["TextBox2"] = "销售" }, "LookCode_Button"));
        }
        Assert.Equal(System.Net.HttpStatusCode.OK, fairPage.Status);
        var list = fairPage.Doc.GetElementById("booths").TextContent;
        Assert.Contains("企业A1" + title, list);
        Assert.Contains("企业A2" + title, list);

        var edit = b.Get(new Uri(fairPage.Url, fairPage.Doc.QuerySelectorAll("a").First(a => a.TextContent == "修改招聘会").GetAttribute("href")).ToString());
        Assert.Equal(title, edit.Doc.QuerySelector("#TextBox1").GetAttribute("value"));
        // newjson is the URL-encoded JSON array ["A1"]. The answer must contain "success", and
        // readJson then returns A1.
        Assert.Contains("success", b.Get("Admin/showzw.aspx?action=upjson&id=" + fair + "&newjson=%5B%22A1%22%5D&qyname=" + Uri.EscapeDataString("企业A1" + title) + "&zwid=A1").Html);
        Assert.Contains("A1", b.Get("Admin/showzw.aspx?action=readJson&id=" + fair).Html);
        // Sent by a browser that is not signed in, upjson is redirected to sign-in, and its Z9
        // never reaches readJson.
        Assert.EndsWith("/Admin/Admin_Index.aspx", new Browser(site).Get("Admin/showzw.aspx?action=upjson&id=" + fair + "&newjson=%5B%22Z9%22%5D").Url.AbsolutePath);
        Assert.DoesNotContain("Z9", b.Get("Admin/showzw.aspx?action=readJson&id=" + fair).Html);
        // The booth's company record for A1 ends with isPast 1.
        Assert.Equal(1, site.Sql("SELECT isPast FROM JobFair_Company WHERE qyName=@p0", "企业A1" + title));
    }

    [Fact]
    public void AD10_PublishArticles()
    {
        string tag = Unique("文");
        var b = Admin();
        foreach (string t in new[] { "甲", "乙" })
        {
            var add = b.Get("Admin/Admin_Article.aspx?Action=Add");
            // Add_DDL 2 files the article under pid 2, as 958 confirms.
            Assert.Equal("提交新闻成功！", b.Post(add, new Dictionary<string, string> { ["Add_DDL"] = "2", ["Add_Title"] = "标题" + t + tag,
                ["Article_Text"] = "<p>正文" + t + "</p>" }, "Button1").Alert);
        }
        string list = b.Get("Admin/Admin_Article.aspx").Doc.GetElementById("articles").TextContent;
        Assert.Contains("标题甲" + tag, list);
        Assert.Contains("标题乙" + tag, list);
        Assert.Equal(2, site.Sql("SELECT pid FROM Article_Content WHERE title=@p0", "标题甲" + tag));
        var again = b.Get("Admin/Admin_Article.aspx?Action=Add");
        // A repeated title is refused even though no category is posted, and only one row keeps
        // that title.
        Assert.Equal("该文章已经存在，请勿重复添加或修改标题。", b.Post(again, new Dictionary<string, string> { ["Add_Title"] = "标题甲" + tag, ["Article_Text"] = "x" }, "Button1").Alert);
        Assert.Equal(1, site.Sql("SELECT count(*) FROM Article_Content WHERE title=@p0", "标题甲" + tag));

        // The About page's 服务中心 link is relative to Admin/ and leads to the service text editor.
        var about = b.Get("Admin/" + b.Get("Admin/About.aspx").Doc.QuerySelectorAll("a").First(l => l.TextContent == "服务中心").GetAttribute("href"));
        Assert.Equal("操作完成。", b.Post(about, new Dictionary<string, string> { ["FreeTextBox1"] = "<p>服务" + tag + "</p>" }, "Button1").Alert);
        // The saved HTML ends up in PageAbout.Service.
        Assert.Contains("<p>服务" + tag, site.Sql("SELECT Service FROM PageAbout").ToString());
    }

    [Fact]
    public void AD12_CollectArticlesFromAnotherSite()
    {
        string tag = Unique("cj");
        Directory.CreateDirectory(Path.Combine(site.SiteRoot, tag));
        for (int i = 0; i <= 2; i++)
            File.WriteAllText(Path.Combine(site.SiteRoot, tag, i == 0 ? "a" : "a" + i), "<html><h1>采集标题" + i + tag + "</h1><div id=\"b\">采集正文" + i + "</div></html>");
        int id = Convert.ToInt32(site.Sql("INSERT INTO collection (PageName, type, PageUrl, NumStart, NumCount, TitleStart, TitleEnd, BodyStart, BodyEnd, replace, Coding, article_class) " +
            "VALUES (@p0, 'article', @p1, 1, 3, '<h1>', '</h1>', '<div id=\"b\">', '</div>', '', 'utf-8', 2); SELECT @@IDENTITY", "规则" + tag, site.Url + "/" + tag + "/a"));
        var b = Admin();
        Assert.Contains("规则" + tag, b.Get("Admin/Admin_Collection.aspx").Doc.GetElementById("rules").TextContent);
        // The preview fetches the PageUrl itself, so it shows body 0 from page "a".
        Assert.Contains("采集正文0", b.Get("Admin/Admin_Collection.aspx?Action=bate&id=" + id).Doc.GetElementById("BateHTML").TextContent);
        // The run reports 3 pages asked for and 2 done, matching the 2 tagged articles counted at
        // 981.
        Assert.Equal("采集完成，本次采集需完成3条数据，共完成2条数据。", b.Get("Admin/" + CollectLink(b, "规则" + tag)).Alert);
        Assert.Equal(2, site.Sql("SELECT count(*) FROM Article_Content WHERE title LIKE @p0", "采集标题%" + tag));
        // After the run NumStart has moved from 1 to 4, which is 1 plus NumCount.
        Assert.Equal(4, site.Sql("SELECT NumStart FROM collection WHERE id=@p0", id));
    }

    /// <summary>
    /// Finds the rule's row in the list by name and returns the href of its 采集 link, which is
    /// relative to Admin/.
    /// </summary>
    string CollectLink(Browser b, string rule) => b.Get("Admin/Admin_Collection.aspx").Doc.GetElementById("rules").QuerySelectorAll("tr")
        .First(r => r.TextContent.Contains(rule)).QuerySelectorAll("a").First(a => a.TextContent == "采集").GetAttribute("href");

    [Fact]
    public void AD12_CollectCompaniesWithAnHtmlRule()
    {
        string tag = Unique("cc");
        Directory.CreateDirectory(Path.Combine(site.SiteRoot, tag));
        File.WriteAllText(Path.Combine(site.SiteRoot, tag, "c"), "<html><h1 class=\"n\">采集公司" + tag + "</h1></html>");
        var b = Admin();
        var form = b.Get("Admin/Admin_Collection_Job.aspx");
        // The company rule only needs a name, one URL and title markers. The run then creates a
        // company whose qyname is the text between the markers.
        Assert.Equal("添加完成", b.Post(form, new Dictionary<string, string> { ["PageName"] = "规则" + tag, ["PageUrlAll"] = site.Url + "/" + tag + "/c",
            ["TitleStart"] = "<h1 class=\"n\">", ["TitleEnd"] = "</h1>" }, "Button1").Alert);
        b.Get("Admin/" + CollectLink(b, "规则" + tag));
        Assert.Equal(1, site.Sql("SELECT count(*) FROM Company_Basemeans WHERE qyname=@p0", "采集公司" + tag));
        // deleting a rule takes the delete right (08), not view/add/edit
        int rule = Convert.ToInt32(site.Sql("SELECT id FROM collection WHERE PageName LIKE @p0", "规则" + tag + "%"));
        // Holding 05, 06 and 07, the delete is refused, and 1003 shows that the rule is kept.
        Assert.Equal("对不起，您没有此项操作的权限！", LimitedAdmin("05,06,07").Get("Admin/Admin_Collection_Job.aspx?Action=del&id=" + rule).Alert);
        Assert.Equal(1, site.Sql("SELECT count(*) FROM collection WHERE id=@p0", rule));
    }

    [Fact]
    public void AD08_ReviewHeadhuntingFirms()
    {
        string tag = Unique("hf");
        // Two firms start unreviewed (status 0), with logins "甲" + tag and "乙" + tag.
        int[] ids = new[] { "甲", "乙" }.Select(t => Convert.ToInt32(site.Sql(
            "INSERT INTO Hunter_gs_Basemeans (cid, login, pwd, CompanyName, addressID, status, addtime) VALUES (0, @p0, 'x', @p1, '2', 0, getdate()); SELECT @@IDENTITY",
            t + tag, "猎头公司" + t + tag))).ToArray();
        var b = Admin();
        var list = b.Get("Admin/Hunter/Hunter_Company.aspx");
        Assert.Contains("猎头公司甲" + tag, list.Doc.GetElementById("list").TextContent);
        Assert.Contains("猎头公司乙" + tag, list.Doc.GetElementById("list").TextContent);
        // An administrator with only 13 can neither review a firm nor top it up.
        var viewer = LimitedAdmin("13");
        Assert.Equal("对不起，您没有此项操作的权限！", viewer.Post(viewer.Get("Admin/Hunter/Hunter_Company.aspx"), new Dictionary<string, string> { ["action"] = "shenhe", ["status"] = "1", ["id"] = ids[0].ToString() }).Alert);
        Assert.Equal(0, site.Sql("SELECT status FROM Hunter_gs_Basemeans WHERE id=@p0", ids[0]));
        Assert.Equal("对不起，您没有此项操作的权限！", viewer.Post(viewer.Get("Admin/Hunter/Hunter_Person.aspx"), new Dictionary<string, string> { ["action"] = "addmoney", ["type"] = "ltcompany", ["hid"] = ids[0].ToString(), ["moneytxt"] = "5", ["money"] = "jb" }).Alert);
        // No points row is written for the firm: qyname is the firm id and hunterType is 1.
        Assert.Equal(0, site.Sql("SELECT count(*) FROM qygoldmanage WHERE qyname=@p0 AND hunterType=1", ids[0].ToString()));
        // The full administrator's review answers JSON, and the firm's status becomes 1.
        Assert.Equal("以改变审核状态", System.Text.Json.JsonDocument.Parse(b.Post(list, new Dictionary<string, string> { ["action"] = "shenhe", ["status"] = "1", ["id"] = ids[0].ToString() }).Html).RootElement.GetProperty("msg").GetString());
        Assert.Equal(1, site.Sql("SELECT status FROM Hunter_gs_Basemeans WHERE id=@p0", ids[0]));
        // 修改 asks for the firm's new password and sends it
        Assert.Equal("修改完成", SchoolHunterFirmTests.RowForm(b, b.Get("Admin/Hunter/Hunter_Company.aspx"), "pwd", "猎头公司甲" + tag, new() { ["p"] = "np" + tag }));
        var firm = new Browser(site);
        // The firm's login answers JSON containing "code":0 with the new password.
        Assert.Contains("\"code\":0", firm.Post(firm.Get("lietou_Company/login.aspx"), new Dictionary<string, string> { ["user_login"] = "甲" + tag, ["user_pwd"] = "np" + tag }).Html);
        // Acting as the second firm leaves the browser off the login page, with a hunter_gs cookie
        // holding the firm's id.
        Assert.DoesNotContain("login", b.Get("Admin/Hunter/Hunter_Company.aspx?action=dl&cid=" + ids[1]).Url.AbsolutePath);
        Assert.Equal(ids[1].ToString(), b.Cookies.GetCookies(new Uri(site.Url))["hunter_gs"].Value);
        var limited = LimitedAdmin("13,14");
        // Holding 13 and 14 is not enough to delete a firm. The full administrator's delete then
        // removes the row.
        Assert.Equal("对不起，您没有此项操作的权限！", limited.Post(limited.Get("Admin/Hunter/Hunter_Company.aspx"), new Dictionary<string, string> { ["checkbox"] = ids[1].ToString() }, "Button1").Alert);
        Assert.Equal(1, site.Sql("SELECT count(*) FROM Hunter_gs_Basemeans WHERE id=@p0", ids[1]));
        Assert.Equal("删除成功！", b.Post(b.Get("Admin/Hunter/Hunter_Company.aspx"), new Dictionary<string, string> { ["checkbox"] = ids[1].ToString() }, "Button1").Alert);
        Assert.Equal(0, site.Sql("SELECT count(*) FROM Hunter_gs_Basemeans WHERE id=@p0", ids[1]));
    }
}
