/*
 * Builds an admin diagnostics page of server, runtime and browser details, plus a timed counting
 * benchmark. Page_Load runs the two authorization calls and the login check. It then refuses
 * access when the permission lookup for "28" returns true. Otherwise, on first load only, it fills
 * the labels through LoadsystemInfo and shows how long that took. The benchmark button times a
 * fifty-million-step loop. GetIP and IsIP choose the client address shown on the page.
 */
using SelvaRix;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrivaNor.Code;

namespace BrivaNor.Admin
{
    public partial class serverVariables : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 鉴权
            CsbFusion.Class1.Warrant();
            CsbFusion.Class1 warrant = new CsbFusion.Class1();
            #endregion
            AdminLogin();
            BrivaNor.Code.Admin p = new BrivaNor.Code.Admin();
            // Needs the AdminUser cookie: when it is missing, the indexer returns null and reading
            // Values throws.
            string admin = Request.Cookies["AdminUser"].Values["name"];
            // A true result from the permission lookup means access is refused, not granted.
            if (p.Exists_Purview(admin, "28"))
            {
                NoPurview();

            }
            else
            {
                if (!this.IsPostBack)
                {
                    Model_Time.StartTime = System.DateTime.Now;
                    this.LoadsystemInfo();
                    Model_Time.EndTime = System.DateTime.Now;
                    TimeSpan ts = Model_Time.EndTime - Model_Time.StartTime;
                    // Shows elapsed seconds to six decimals; a 0.0125 s span shows as 0.012500.
                    runtime.Text = ts.TotalSeconds.ToString("f6");

                }
            }

        }
        protected void LoadsystemInfo()
        {
            this.servername.Text = Server.MachineName;
            this.serverip.Text = Request.ServerVariables["LOCAL_ADDR"];
            this.server_name.Text = Request.ServerVariables["HTTP_HOST"];
            int i = System.Environment.Version.Build;
            int j = System.Environment.Version.Major;
            int k = System.Environment.Version.Minor;
            int l = System.Environment.Version.Revision;
            // Printed in Major.Minor.Build.Revision order, not in the i, j, k, l order of the
            // variables above. Version 4.0.30319.42000 therefore shows as ".NET CLR
            // 4.0.30319.42000".
            this.servernet.Text = ".NET CLR  " + j + "." + k + "." + i + "." + l;
            this.serverms.Text = System.Environment.OSVersion.ToString();
            this.serversoft.Text = Request.ServerVariables["SERVER_SOFTWARE"];
            this.serverport.Text = Request.ServerVariables["SERVER_PORT"];
            this.serverout.Text = Server.ScriptTimeout.ToString();
            this.cl.Text = Request.ServerVariables["HTTP_ACCEPT_LANGUAGE"];
            this.servertime.Text = DateTime.Now.ToString();
            this.serverppath.Text = Request.ServerVariables["APPL_PHYSICAL_PATH"];
            this.servernpath.Text = Request.ServerVariables["PATH_TRANSLATED"];
            this.serverhttps.Text = Request.ServerVariables["HTTPS"];

            System.Web.HttpBrowserCapabilities myBC = Request.Browser;
            this.ie.Text = myBC.Browser.ToString();
            this.cookies.Text = myBC.Cookies.ToString();
            this.frames.Text = myBC.Frames.ToString();
            this.javaa.Text = myBC.JavaApplets.ToString();
            this.javas.Text = myBC.EcmaScriptVersion.ToString();
            this.ms.Text = myBC.Platform.ToString();
            this.vbs.Text = myBC.VBScript.ToString();
            this.vi.Text = myBC.Version.ToString();
            cip.Text = GetIP();
        }
        protected void Bate_5kw_Click(object sender, EventArgs e)
        {
            Model_Time.StartTime = System.DateTime.Now;
            int n = 0;
            // The loop only counts. Its wall-clock duration is what gets displayed, in
            // milliseconds to six decimals.
            for (int i = 1; i <= 50000000; i++)
                n++;
            Model_Time.EndTime = System.DateTime.Now;
            TimeSpan span = Model_Time.EndTime - Model_Time.StartTime;
            l5000.Text = span.TotalMilliseconds.ToString("f6") + "毫秒";

        }
        public static string GetIP()
        {
            string result = String.Empty;

            result = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (string.IsNullOrEmpty(result))
            {
                //可能有代理 
                result = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            }
            if (string.IsNullOrEmpty(result))
            {
                result = HttpContext.Current.Request.UserHostAddress;
            }
            if (string.IsNullOrEmpty(result) || !IsIP(result))
            {
                return "127.0.0.1";
            }
            return result;
        }
        public static bool IsIP(string ip)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(ip, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$");
        }
    }
}
