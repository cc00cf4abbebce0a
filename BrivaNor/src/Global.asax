<%@ Application Language="C#" %>
<%@ Import Namespace="System.IO" %>
<script runat="server">
    // The pages read the site settings as Application[...] values (PageTitle, PageUrl, sitekey ...);
    // they are kept in web.config's appSettings.
    void Application_Start(object sender, EventArgs e)
    {
        foreach (string key in System.Configuration.ConfigurationManager.AppSettings)
        {
            Application[key] = System.Configuration.ConfigurationManager.AppSettings[key];
        }
    }

    // The code links its pages in any case (/login.aspx, /Login.aspx, /html/ashx/...); Mono finds a file only in
    // the case it has on disk, so a request for a path that does not exist is pointed at the file whose path
    // matches it ignoring case.
    static readonly System.Collections.Concurrent.ConcurrentDictionary<string, string> realPaths =
        new System.Collections.Concurrent.ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    // The addresses the code writes as static pages (sitemap.xml, company and resume links, the template
    // redirects) and the pages that read their parameters.
    static readonly string[][] rewrites = {
        new[] { @"^/Company_Lookzl/pn-(?<pn>.+)\.html$", "~/Company_Lookzl.aspx" },
        new[] { @"^/Company_Lookzl1/pn-(?<pn>.+)\.html$", "~/aspxTemplate/Company_Lookzl1.aspx" },
        new[] { @"^/Company_Lookzl2/pn-(?<pn>.+)-id-(?<id>\d+)\.html$", "~/Company_Lookzl.aspx" },
        new[] { @"^/Person_LookAll1?/id-(?<id>\d+)\.html$", "~/aspxTemplate/Person_LookAll1.aspx" },
        new[] { @"^/LookNews/Article-(?<id>\d+)\.html$", "~/LookNews.aspx" },
    };

    void Application_BeginRequest(object sender, EventArgs e)
    {
        foreach (string[] rule in rewrites)
        {
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(Request.Path, rule[0], System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!m.Success) continue;
            string query = m.Groups["pn"].Success ? "pn=" + HttpUtility.UrlEncode(m.Groups["pn"].Value) : "";
            if (m.Groups["id"].Success) query += (query == "" ? "" : "&") + "id=" + m.Groups["id"].Value;
            Context.RewritePath(rule[1], "", query);
            return;
        }
        // ~/school/ (where school sign-out and the school pages' login check send) is the school home page.
        if (System.Text.RegularExpressions.Regex.IsMatch(Request.AppRelativeCurrentExecutionFilePath, "^~/school/(default\\.aspx)?$", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) { Context.RewritePath("~/School/Schools.aspx"); return; }
        string physical = Request.PhysicalPath;
        if (File.Exists(physical) || Directory.Exists(physical)) return;
        string relative = Request.AppRelativeCurrentExecutionFilePath.Substring(2);
        string real = realPaths.GetOrAdd(relative, r => Match(Request.PhysicalApplicationPath, r.TrimEnd('/').Split('/'), 0));
        if (!string.IsNullOrEmpty(real) && !relative.EndsWith("/") && Directory.Exists(Path.Combine(Request.PhysicalApplicationPath, real)))
            Response.Redirect(Request.Path + "/" + Request.Url.Query);  // a folder, as a server answers it: with its slash
        else if (!string.IsNullOrEmpty(real))
            Context.RewritePath("~/" + real + (relative.EndsWith("/") ? "/" : ""), Request.PathInfo, Request.QueryString.ToString());
    }

    static string Match(string dir, string[] parts, int i)
    {
        if (i == parts.Length) return "";
        if (!Directory.Exists(dir)) return null;
        foreach (string entry in Directory.GetFileSystemEntries(dir))
        {
            string name = Path.GetFileName(entry);
            if (!string.Equals(name, parts[i], StringComparison.OrdinalIgnoreCase)) continue;
            if (i == parts.Length - 1) return name;
            string rest = Match(entry, parts, i + 1);
            if (rest != null) return rest == "" ? name : name + "/" + rest;
        }
        return null;
    }
</script>
