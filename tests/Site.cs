using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Microsoft.Data.Sqlite;
using MimeKit;
using System.Text;
using Xunit;

namespace BrivaNor.Tests;

/// <summary>The running site for the tests: start.sh with its run folder in a temporary folder (there the copy of
/// the site root, Dir/site, and a fresh database made from MSSQL.txt) and free ports. SIGTERM stops it.</summary>
public sealed class Site : IDisposable
{
    public string Url { get; }
    public string Dir { get; }
    public string SiteRoot => Path.Combine(Dir, "site");
    /// <summary>The SQL Server stand-in's port on 127.0.0.1.</summary>
    public int DbPort { get; }
    /// <summary>Where the mail server stand-in (stubs/Smtp) keeps each mail the site sends, one .eml file a mail.</summary>
    public string MailDir => Path.Combine(Dir, "mail");
    readonly Process start;
    readonly StringBuilder log = new StringBuilder();

    public Site()
    {
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "start.sh"))) root = Path.GetDirectoryName(root);
        Dir = Directory.CreateTempSubdirectory("brivanor-").FullName;
        var psi = new ProcessStartInfo("bash", Path.Combine(root, "start.sh")) { RedirectStandardOutput = true, RedirectStandardError = true };
        psi.Environment["RUN_DIR"] = Dir;
        var ports = FreePorts(5);
        psi.Environment["SITE_PORT"] = ports[0].ToString();
        psi.Environment["FCGI_PORT"] = ports[1].ToString();
        psi.Environment["DB_PORT"] = ports[2].ToString();
        DbPort = ports[2];
        psi.Environment["SMTP_PORT"] = ports[3].ToString();
        psi.Environment["QQ_PORT"] = ports[4].ToString();
        start = Process.Start(psi);
        start.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
        start.BeginErrorReadLine();
        var url = Task.Run(() =>
        {
            for (string line; (line = start.StandardOutput.ReadLine()) != null;)
            {
                if (line.StartsWith("Site: ")) return line.Split(' ')[1].TrimEnd('/');
                lock (log) log.AppendLine(line);
            }
            return null;
        });
        if (!url.Wait(TimeSpan.FromMinutes(10)) || url.Result == null)
        {
            Dispose();
            lock (log) throw new Exception("start.sh did not start the site:\n" + log);
        }
        Url = url.Result;
    }

    /// <summary>Runs SQL on the site's database (the stand-in's SQLite file, Dir/data/BrivaNor.db) to put rows in
    /// place that a test reads through the pages; @p0, @p1 ... take <paramref name="args"/>. Dates as 'yyyy-MM-dd HH:mm:ss.fff'.</summary>
    public void Db(string sql, params object[] args)
    {
        using var c = new SqliteConnection("Data Source=" + Path.Combine(Dir, "data", "BrivaNor.db") + ";Pooling=False");
        c.Open();
        c.CreateCollation("CI", (a, b) => string.Compare(a, b, StringComparison.OrdinalIgnoreCase));
        using var cmd = c.CreateCommand();
        cmd.CommandText = sql;
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
        cmd.ExecuteNonQuery();
    }

    /// <summary>The mails sent to <paramref name="to"/> so far, oldest first.</summary>
    public List<MimeMessage> Mails(string to) => Directory.GetFiles(MailDir, "*.eml").Order().Select(f => MimeMessage.Load(f))
        .Where(m => m.To.Mailboxes.Any(a => a.Address.Equals(to, StringComparison.OrdinalIgnoreCase))).ToList();

    /// <summary>A date as the database keeps it, <paramref name="days"/> from now.</summary>
    public static string Date(double days = 0) => DateTime.Now.AddDays(days).ToString("yyyy-MM-dd HH:mm:ss.fff");

    static int[] FreePorts(int n)
    {
        var listeners = Enumerable.Range(0, n).Select(_ => new TcpListener(IPAddress.Loopback, 0)).ToList();
        listeners.ForEach(l => l.Start());
        var ports = listeners.Select(l => ((IPEndPoint)l.LocalEndpoint).Port).ToArray();
        listeners.ForEach(l => l.Stop());
        return ports;
    }

    [DllImport("libc", SetLastError = true)]
    static extern int kill(int pid, int sig);

    public void Dispose()
    {
        if (!start.HasExited)
        {
            kill(start.Id, 15);
            if (!start.WaitForExit(30000)) start.Kill(true);
        }
        try { Directory.Delete(Dir, true); } catch (IOException) { }
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }
