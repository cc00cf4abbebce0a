<%@ Application Language="C#" %>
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

    // The code links in lower case (/m/person/...) to folders named M/Person/...; Mono finds such a file only after
    // it was once asked for in its own case, so the path is matched to the files here, one part at a time.
    void Application_BeginRequest(object sender, EventArgs e)
    {
        string path = Request.Path;
        if (System.IO.File.Exists(Request.PhysicalPath) || System.IO.Directory.Exists(Request.PhysicalPath)) return;
        string dir = Request.PhysicalApplicationPath, real = "";
        foreach (string part in path.Substring(Request.ApplicationPath.TrimEnd('/').Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
        {
            if (!System.IO.Directory.Exists(dir)) return;
            string found = System.Linq.Enumerable.FirstOrDefault(System.IO.Directory.GetFileSystemEntries(dir),
                x => string.Equals(System.IO.Path.GetFileName(x), part, StringComparison.OrdinalIgnoreCase));
            if (found == null) return;
            dir = found;
            real += "/" + System.IO.Path.GetFileName(found);
        }
        if (real != "" && real != path) Context.RewritePath(real + (path.EndsWith("/") ? "/" : ""), "", Request.QueryString.ToString(), false);
    }
</script>
