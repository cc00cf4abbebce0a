// Stand-in for SQL Server, used in place of the real server, which can't be had here.
// It speaks SQL Server's TDS protocol on 127.0.0.1 and keeps each database as one SQLite file.
//   dotnet SqlServer.dll --port <port> --data <folder> [--init <database>=<file.sql>]
// --init runs the T-SQL file as one batch when <folder>/<database>.db does not exist yet.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 0;
            string data = null;
            var inits = new List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = args[i + 1];
                else if (args[i] == "--init") inits.Add(args[i + 1]);
                else { data = null; break; }
            }
            if (data == null || args.Length % 2 != 0)
            {
                Console.Error.WriteLine("usage: SqlServer --port <port> --data <folder> [--init <database>=<file.sql>]");
                return 2;
            }
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            var server = new Server(data);
            foreach (string init in inits)
            {
                int eq = init.IndexOf('=');
                if (eq <= 0 || !server.Init(init.Substring(0, eq), init.Substring(eq + 1))) return 1;
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var thread = new Thread(() => new TdsConnection(server, client).Run());
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }

    /// <summary>The data folder: one SQLite file per database.</summary>
    sealed class Server
    {
        public readonly string Folder;

        public Server(string folder)
        {
            Folder = Path.GetFullPath(folder);
            Directory.CreateDirectory(Folder);
        }

        public string PathOf(string database)
        {
            if (database.Length == 0 || database.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || database.StartsWith("."))
                throw new TsqlError(102, "Incorrect syntax near '" + database + "'.");
            // Database names ignore case, as on SQL Server.
            foreach (string file in Directory.GetFiles(Folder, "*.db"))
                if (Path.GetFileNameWithoutExtension(file).Equals(database, StringComparison.OrdinalIgnoreCase)) return file;
            return Path.Combine(Folder, database + ".db");
        }

        public bool IsMaster(string database)
        {
            return string.IsNullOrEmpty(database) || database.Equals("master", StringComparison.OrdinalIgnoreCase);
        }

        public bool Exists(string database)
        {
            return IsMaster(database) || File.Exists(PathOf(database));
        }

        public IEnumerable<string> Databases()
        {
            // Only master is listed besides the SQLite files; SQL Server also has tempdb, model
            // and msdb, and here those names would be looked for as files in the folder.
            yield return "master";
            foreach (string file in Directory.GetFiles(Folder, "*.db")) yield return Path.GetFileNameWithoutExtension(file);
        }

        public void CreateDatabase(string database)
        {
            if (Exists(database))
                throw new TsqlError(1801, "Database '" + database + "' already exists. Choose a different database name.");
            Session.CreateFile(PathOf(database));
        }

        /// <summary>Creates the database from a T-SQL file unless its SQLite file exists.</summary>
        public bool Init(string database, string script)
        {
            string path = PathOf(database);
            if (File.Exists(path)) return true;
            string work = path + ".init";
            File.Delete(work);
            Session.CreateFile(work);
            var errors = new InitReply();
            using (var session = new Session(this, database, work))
                session.Execute(File.ReadAllText(script), null, errors);
            if (errors.Message != null)
            {
                Console.Error.WriteLine("init " + database + " from " + script + ": " + errors.Message);
                File.Delete(work);
                return false;
            }
            File.Move(work, path);
            return true;
        }

        sealed class InitReply : IReply
        {
            public string Message;
            public void Rows(Column[] columns, List<object[]> rows) { }
            public void Done(byte command, long count) { }
            public void Error(int number, string message) { Message = "error " + number + ": " + message; }
        }
    }
}
