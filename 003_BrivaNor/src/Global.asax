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
</script>
