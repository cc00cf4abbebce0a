// Stand-in for the site's mail server (SMTP as System.Net.Mail.SmtpClient speaks it, no TLS) on 127.0.0.1.
// It asks for no sign-in, accepts every message and keeps each one as <folder>/<time>-<n>.eml (the DATA as sent), where a test reads it.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Smtp;

public static class Server
{
    static int count;

    /// <summary>Serves on 127.0.0.1:<paramref name="port"/> until the listener is stopped; messages go to <paramref name="folder"/>.</summary>
    public static TcpListener Start(int port, string folder)
    {
        Directory.CreateDirectory(folder);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); } catch { break; }
                _ = Task.Run(() => { using (client) { try { Session(client.GetStream(), folder); } catch { } } });
            }
        });
        return listener;
    }

    static void Session(Stream stream, string folder)
    {
        var reader = new StreamReader(stream, Encoding.UTF8);
        var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
        writer.WriteLine("220 localhost ESMTP stand-in");
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            string verb = line.Split(' ')[0].ToUpperInvariant();
            if (verb == "DATA")
            {
                writer.WriteLine("354 end with <CRLF>.<CRLF>");
                var data = new StringBuilder();
                while ((line = reader.ReadLine()) != null && line != ".") data.AppendLine(line.StartsWith("..") ? line.Substring(1) : line);
                File.WriteAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + Interlocked.Increment(ref count) + ".eml"), data.ToString());
                writer.WriteLine("250 queued");
            }
            else if (verb == "QUIT") { writer.WriteLine("221 bye"); return; }
            else writer.WriteLine("250 ok");
        }
    }
}

static class Program
{
    /// <summary>dotnet Smtp.dll [port] [folder]: serves until Ctrl-C (port 2525, folder ./mail when none are given).</summary>
    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 2525;
        string folder = args.Length > 1 ? args[1] : "mail";
        Server.Start(port, folder);
        Console.WriteLine("SMTP stand-in on 127.0.0.1:" + port + ", messages in " + Path.GetFullPath(folder));
        Thread.Sleep(Timeout.Infinite);
    }
}
