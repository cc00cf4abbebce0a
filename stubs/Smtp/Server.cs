// Stand-in for the site's mail server (the SMTP host in Config/Email.Config), which can't be had here.
// It takes mail over SMTP on 127.0.0.1 and delivers nothing: each message is saved as one .eml file in a folder,
// where a test or a person can read it.
//   dotnet Smtp.dll <port> <folder>
// Commands: EHLO/HELO, AUTH LOGIN/PLAIN (any name and password is taken), MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT.
// No TLS (Email.Config's SSL is 0).
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Smtp;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: Smtp <port> <folder>");
            return 2;
        }
        var listener = Server.Start(int.Parse(args[0]), args[1]);
        Console.WriteLine("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}

public static class Server
{
    static int counter;

    /// <summary>Serves on 127.0.0.1:<paramref name="port"/> until the listener is stopped; messages go to <paramref name="folder"/>.</summary>
    public static TcpListener Start(int port, string folder)
    {
        Directory.CreateDirectory(folder);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        var thread = new Thread(() =>
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); } catch (SocketException) { return; } catch (ObjectDisposedException) { return; }
                var session = new Thread(() => Serve(client, folder));
                session.IsBackground = true;
                session.Start();
            }
        });
        thread.IsBackground = true;
        thread.Start();
        return listener;
    }

    /// <summary>One SMTP session. Lines are read as Latin-1, so the message's bytes are kept as sent.</summary>
    static void Serve(TcpClient client, string folder)
    {
        using (client)
        using (var stream = client.GetStream())
        {
            var reader = new StreamReader(stream, Encoding.Latin1);
            var writer = new StreamWriter(stream, Encoding.Latin1) { NewLine = "\r\n", AutoFlush = true };
            string from = null;
            var to = new List<string>();
            writer.WriteLine("220 localhost SMTP ready");
            try
            {
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    string arg = line.Length > verb.Length ? line.Substring(verb.Length + 1) : "";
                    switch (verb)
                    {
                        case "EHLO":
                            writer.WriteLine("250-localhost");
                            writer.WriteLine("250 AUTH LOGIN PLAIN");
                            break;
                        case "HELO":
                            writer.WriteLine("250 localhost");
                            break;
                        case "AUTH":
                            string[] parts = arg.Split(' ');
                            if (parts[0].ToUpperInvariant() == "LOGIN")
                            {
                                if (parts.Length < 2)
                                {
                                    writer.WriteLine("334 VXNlcm5hbWU6");
                                    if (reader.ReadLine() == null) return;
                                }
                                writer.WriteLine("334 UGFzc3dvcmQ6");
                                if (reader.ReadLine() == null) return;
                            }
                            else if (parts[0].ToUpperInvariant() == "PLAIN")
                            {
                                if (parts.Length < 2)
                                {
                                    writer.WriteLine("334 ");
                                    if (reader.ReadLine() == null) return;
                                }
                            }
                            else
                            {
                                writer.WriteLine("504 Unrecognized authentication type");
                                break;
                            }
                            // Whatever lines the client sent as credentials were read and dropped,
                            // so every LOGIN or PLAIN exchange that gets this far is answered with
                            // success, where a real server checks them and answers 535 when they
                            // are wrong.
                            writer.WriteLine("235 Authentication successful");
                            break;
                        case "MAIL":
                            from = Address(arg);
                            to.Clear();
                            writer.WriteLine("250 OK");
                            break;
                        case "RCPT":
                            if (from == null) { writer.WriteLine("503 MAIL first"); break; }
                            // Any address is taken as a recipient, with no check that the mailbox
                            // exists or may be relayed to, where a real server would refuse such a
                            // recipient with a 550 answer.
                            to.Add(Address(arg));
                            writer.WriteLine("250 OK");
                            break;
                        case "DATA":
                            if (to.Count == 0) { writer.WriteLine("503 RCPT first"); break; }
                            writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                            var message = new StringBuilder();
                            // The envelope is kept as X-Sender and X-Receiver lines at the head of
                            // the saved file, where a real server adds a Received trace line and
                            // hands the envelope on for delivery.
                            message.Append("X-Sender: ").Append(from).Append("\r\n");
                            foreach (string r in to) message.Append("X-Receiver: ").Append(r).Append("\r\n");
                            for (string data; ;)
                            {
                                if ((data = reader.ReadLine()) == null) return;
                                if (data == ".") break;
                                message.Append(data.StartsWith(".") ? data.Substring(1) : data).Append("\r\n");
                            }
                            Save(folder, message.ToString());
                            from = null;
                            to.Clear();
                            writer.WriteLine("250 OK: saved");
                            break;
                        case "RSET":
                            from = null;
                            to.Clear();
                            writer.WriteLine("250 OK");
                            break;
                        case "NOOP":
                            writer.WriteLine("250 OK");
                            break;
                        case "QUIT":
                            writer.WriteLine("221 Bye");
                            return;
                        default:
                            writer.WriteLine("500 Command not recognized");
                            break;
                    }
                }
            }
            catch (IOException) { }
        }
    }

    /// <summary>The address in "FROM:&lt;a@b&gt; ..." or "TO:&lt;a@b&gt;".</summary>
    static string Address(string arg)
    {
        int colon = arg.IndexOf(':');
        string a = (colon < 0 ? arg : arg.Substring(colon + 1)).Trim();
        int lt = a.IndexOf('<'), gt = a.IndexOf('>');
        return lt >= 0 && gt > lt ? a.Substring(lt + 1, gt - lt - 1) : a.Split(' ')[0];
    }

    /// <summary>Writes the message as &lt;time&gt;-&lt;n&gt;.eml; the name appears only once the file is whole.</summary>
    static void Save(string folder, string message)
    {
        string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref counter);
        string temp = Path.Combine(folder, name + ".tmp");
        File.WriteAllText(temp, message, Encoding.Latin1);
        File.Move(temp, Path.Combine(folder, name + ".eml"));
    }
}
