// Stand-in for SQL Server, used in place of the real server, which can't be had here.
// The TDS side: packets, PRELOGIN, LOGIN7, SQL batches, RPC sp_executesql and the reply tokens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>One client connection: reads requests, runs them on its session, writes the replies.</summary>
    sealed class TdsConnection : IReply
    {
        // Chinese_PRC_CI_AS: LCID 0x0804 (code page 936), ignore case/kana/width.
        static readonly byte[] Collation = { 0x04, 0x08, 0xd0, 0x00, 0x00 };
        /// <summary>
        /// Speaks enough TDS for one client to log in and run SQL batches and sp_executesql calls
        /// against a Session. It has no encryption, accepts any credentials and sends every string
        /// column as nvarchar. Each request is answered in full before the next one is read.
        /// </summary>
        static readonly Encoding Unicode = Encoding.Unicode;

        readonly Server server;
        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly MemoryStream output = new MemoryStream();
        int packetSize = 4096;
        Session session;
        bool inProc, failed;

        public TdsConnection(Server server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while ((message = ReadMessage(out type)) != null)
                {
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: if (!Login(message)) return; break;
                        case 0x01: Batch(message); break;
                        case 0x03: Rpc(message); break;
                        // Requests run to completion before the next message is read, so an
                        // attention has nothing left to cancel and only gets its acknowledging
                        // DONE.
                        case 0x06: DoneToken(0xfd, 0x20, 0, 0); break;
                        default:
                            Error(40000, "Request type " + type + " is not supported here.");
                            DoneToken(0xfd, 0x02, 0, 0);
                            break;
                    }
                    Flush();
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            finally
            {
                if (session != null) session.Dispose();
                client.Close();
            }
        }

        // ---- packets ----

        byte[] ReadMessage(out byte type)
        {
            type = 0;
            var body = new MemoryStream();
            var header = new byte[8];
            while (true)
            {
                if (!ReadExactly(header)) return null;
                type = header[0];
                int length = (header[2] << 8) | header[3];
                var data = new byte[length - 8];
                if (!ReadExactly(data)) return null;
                body.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0) return body.ToArray();
            }
        }

        bool ReadExactly(byte[] buffer)
        {
            int done = 0;
            while (done < buffer.Length)
            {
                int n = stream.Read(buffer, done, buffer.Length - done);
                if (n <= 0) return false;
                done += n;
            }
            return true;
        }

        void Flush()
        {
            byte[] data = output.ToArray();
            output.SetLength(0);
            int chunk = packetSize - 8, offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(chunk, data.Length - offset);
                bool last = offset + n >= data.Length;
                var packet = new byte[n + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[5] = 0x34;
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < data.Length);
        }

        // ---- login ----

        void PreLogin()
        {
            // VERSION 11.0.3128, ENCRYPTION=NOT_SUP, INSTOPT, THREADID (empty), MARS off.
            Bytes(new byte[] { 0x00, 0x00, 0x1a, 0x00, 0x06, 0x01, 0x00, 0x20, 0x00, 0x01, 0x02, 0x00, 0x21, 0x00, 0x01,
                0x03, 0x00, 0x22, 0x00, 0x00, 0x04, 0x00, 0x22, 0x00, 0x01, 0xff, 0x0b, 0x00, 0x0c, 0x38, 0x00, 0x00,
                0x02, 0x00, 0x00 });
        }

        bool Login(byte[] m)
        {
            int size = BitConverter.ToInt32(m, 8);
            packetSize = Math.Max(512, Math.Min(32767, size));
            // Only the packet size and the database are read from LOGIN7. The user name and
            // password are never checked, unlike in SQL Server.
            string database = LoginField(m, 68);
            if (database.Length == 0) database = "master";
            try
            {
                if (!server.Exists(database))
                    throw new TsqlError(4060, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
                session = new Session(server, database, null);
            }
            catch (TsqlError e)
            {
                Error(e.Number, e.Message);
                DoneToken(0xfd, 0x02, 0, 0);
                Flush();
                return false;
            }
            EnvChange(1, database, "master");
            Byte(0xe3); UShort(8); Byte(7); Byte(5); Bytes(Collation); Byte(0);
            EnvChange(2, "us_english", "");
            EnvChange(4, packetSize.ToString(), size.ToString());
            string program = "Microsoft SQL Server";
            Byte(0xad); UShort(1 + 4 + 1 + program.Length * 2 + 4);
            Byte(1); Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); BVarChar(program); Bytes(new byte[] { 0x0b, 0x00, 0x0c, 0x38 });
            DoneToken(0xfd, 0, 0, 0);
            return true;
        }

        static string LoginField(byte[] m, int at)
        {
            int offset = BitConverter.ToUInt16(m, at), chars = BitConverter.ToUInt16(m, at + 2);
            return Unicode.GetString(m, offset, chars * 2);
        }

        void EnvChange(byte kind, string value, string old)
        {
            Byte(0xe3); UShort(3 + (value.Length + old.Length) * 2);
            Byte(kind); BVarChar(value); BVarChar(old);
        }

        // ---- requests ----

        static int SkipHeaders(byte[] m)
        {
            return BitConverter.ToInt32(m, 0);
        }

        void Batch(byte[] m)
        {
            int at = SkipHeaders(m);
            inProc = failed = false;
            session.Execute(Unicode.GetString(m, at, m.Length - at), null, this);
            DoneToken(0xfd, failed ? (ushort)0x02 : (ushort)0, 0, 0);
        }

        void Rpc(byte[] m)
        {
            inProc = true;
            failed = false;
            var r = new Reader(m, SkipHeaders(m));
            int nameLength = r.UShort();
            // Only sp_executesql is run, named either by text or by procedure id 10. Any other
            // procedure gets error 2812.
            bool executeSql = nameLength == 0xffff ? r.UShort() == 10
                : r.Chars(nameLength).Equals("sp_executesql", StringComparison.OrdinalIgnoreCase);
            r.UShort();
            var values = new List<Param>();
            try
            {
                while (!r.End) values.Add(r.Parameter());
            }
            catch (TsqlError e)
            {
                Error(e.Number, e.Message);
            }
            if (!failed && !(executeSql && values.Count > 0 && values[0].Value is string))
                Error(2812, "Could not find stored procedure.");
            else if (!failed)
            {
                var parameters = new Dictionary<string, Param>(StringComparer.OrdinalIgnoreCase);
                for (int i = 2; i < values.Count; i++) parameters[values[i].Name] = values[i];
                session.Execute((string)values[0].Value, parameters, this);
            }
            Byte(0x79); Int(0);
            DoneToken(0xfe, failed ? (ushort)0x02 : (ushort)0, 0xe0, 0);
        }

        // ---- replies (IReply) ----

        public void Rows(Column[] columns, List<object[]> rows)
        {
            Byte(0x81); UShort(columns.Length);
            foreach (Column c in columns)
            {
                Int(0); UShort(0x09);
                TypeInfo(c);
                BVarChar(c.Name);
            }
            foreach (object[] row in rows)
            {
                Byte(0xd1);
                for (int i = 0; i < columns.Length; i++) Value(columns[i], row[i]);
            }
            DoneToken(inProc ? (byte)0xff : (byte)0xfd, 0x11, 0xc1, rows.Count);
        }

        public void Done(byte command, long count)
        {
            DoneToken(inProc ? (byte)0xff : (byte)0xfd, command == 0 ? (ushort)0x01 : (ushort)0x11, command, count);
        }

        public void Error(int number, string message)
        {
            string name = "SQLSTANDIN";
            Byte(0xaa);
            UShort(4 + 1 + 1 + 2 + message.Length * 2 + 1 + name.Length * 2 + 1 + 4);
            // Every error goes out with state 1 and severity 16, whereas SQL Server gives each
            // error its own state and severity, for example 14 for 2627 and 15 for 102.
            Int(number); Byte(1); Byte((byte)(number == 0 ? 0 : 16));
            UShort(message.Length); Bytes(Unicode.GetBytes(message));
            BVarChar(name); BVarChar(""); Int(1);
            failed = true;
        }

        void DoneToken(byte token, ushort status, ushort command, long count)
        {
            Byte(token); UShort(status); UShort(command); Long(count);
        }

        void TypeInfo(Column c)
        {
            switch (c.Kind)
            {
                case Kind.Int: Byte(0x26); Byte((byte)c.Size); break;
                case Kind.Bit: Byte(0x68); Byte(1); break;
                case Kind.Float: Byte(0x6d); Byte((byte)c.Size); break;
                case Kind.DateTime: Byte(0x6f); Byte(8); break;
                case Kind.Money: Byte(0x6e); Byte(8); break;
                case Kind.Decimal: Byte(c.Numeric ? (byte)0x6c : (byte)0x6a); Byte(17); Byte(c.Precision); Byte(c.Scale); break;
                case Kind.Guid: Byte(0x24); Byte(16); break;
                // Binary columns always go out as varbinary(max), whatever length was declared.
                case Kind.Binary: Byte(0xa5); UShort(0xffff); break;
                // Every string column goes out as nvarchar with the fixed collation, even when it
                // was declared varchar, char or text.
                default: Byte(0xe7); UShort(c.Size < 0 ? 0xffff : c.Size * 2); Bytes(Collation); break;
            }
        }

        void Value(Column c, object v)
        {
            switch (c.Kind)
            {
                case Kind.Int:
                    if (v == null) { Byte(0); break; }
                    Byte((byte)c.Size);
                    long n = Convert.ToInt64(v);
                    for (int i = 0; i < c.Size; i++) Byte((byte)(n >> (8 * i)));
                    break;
                case Kind.Bit:
                    if (v == null) Byte(0); else { Byte(1); Byte((bool)v ? (byte)1 : (byte)0); }
                    break;
                case Kind.Float:
                    if (v == null) Byte(0);
                    else if (c.Size == 4) { Byte(4); Bytes(BitConverter.GetBytes((float)v)); }
                    else { Byte(8); Bytes(BitConverter.GetBytes((double)v)); }
                    break;
                case Kind.DateTime:
                    if (v == null) { Byte(0); break; }
                    Byte(8);
                    DateTime d = (DateTime)v;
                    int days = (d.Date - Dates.Base).Days;
                    long ticks = (long)Math.Round(d.TimeOfDay.Ticks / 10000.0 * 0.3);
                    if (ticks >= 300L * 86400) { days++; ticks = 0; }
                    Int(days); Int((int)ticks);
                    break;
                case Kind.Money:
                    if (v == null) { Byte(0); break; }
                    Byte(8);
                    long money = (long)Math.Round((decimal)v * 10000m);
                    Int((int)(money >> 32)); Int((int)money);
                    break;
                case Kind.Decimal:
                    if (v == null) { Byte(0); break; }
                    decimal dec = Math.Round((decimal)v, c.Scale);
                    byte[] magnitude = new BigInteger(Math.Abs(dec) * Pow10(c.Scale)).ToByteArray();
                    int length = c.Precision <= 9 ? 4 : c.Precision <= 19 ? 8 : c.Precision <= 28 ? 12 : 16;
                    Byte((byte)(length + 1)); Byte(dec < 0 ? (byte)0 : (byte)1);
                    for (int i = 0; i < length; i++) Byte(i < magnitude.Length ? magnitude[i] : (byte)0);
                    break;
                case Kind.Guid:
                    if (v == null) Byte(0); else { Byte(16); Bytes(((Guid)v).ToByteArray()); }
                    break;
                case Kind.Binary:
                    Plp(v == null ? null : (byte[])v);
                    break;
                default:
                    byte[] text = v == null ? null : Unicode.GetBytes((string)v);
                    if (c.Size < 0) Plp(text);
                    else if (text == null) UShort(0xffff);
                    else { UShort(text.Length); Bytes(text); }
                    break;
            }
        }

        static decimal Pow10(int n)
        {
            decimal p = 1;
            for (int i = 0; i < n; i++) p *= 10;
            return p;
        }

        void Plp(byte[] data)
        {
            if (data == null) { Long(-1); return; }
            Long(data.Length);
            if (data.Length > 0) { Int(data.Length); Bytes(data); }
            Int(0);
        }

        // ---- token writing ----

        void Byte(byte b) { output.WriteByte(b); }
        void Bytes(byte[] b) { output.Write(b, 0, b.Length); }
        void UShort(int v) { Byte((byte)v); Byte((byte)(v >> 8)); }
        void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
        void Long(long v) { Bytes(BitConverter.GetBytes(v)); }
        void BVarChar(string s) { Byte((byte)s.Length); Bytes(Unicode.GetBytes(s)); }

        /// <summary>Reads the parameters of an RPC request.</summary>
        sealed class Reader
        {
            static readonly Encoding Ansi = Encoding.GetEncoding(936);
            readonly byte[] m;
            int at;

            public Reader(byte[] m, int at) { this.m = m; this.at = at; }

            public bool End { get { return at >= m.Length; } }
            public byte Byte() { return m[at++]; }
            public int UShort() { int v = BitConverter.ToUInt16(m, at); at += 2; return v; }
            public int Int() { int v = BitConverter.ToInt32(m, at); at += 4; return v; }
            public long Long() { long v = BitConverter.ToInt64(m, at); at += 8; return v; }
            public string Chars(int n) { string s = Unicode.GetString(m, at, n * 2); at += n * 2; return s; }
            public byte[] Take(int n) { var b = new byte[n]; Buffer.BlockCopy(m, at, b, 0, n); at += n; return b; }

            public Param Parameter()
            {
                var p = new Param();
                p.Name = Chars(Byte());
                if (!p.Name.StartsWith("@")) p.Name = "@" + p.Name;
                Byte();
                byte type = Byte();
                switch (type)
                {
                    case 0x26: case 0x30: case 0x34: case 0x38: case 0x7f:
                        int declared = type == 0x26 ? Byte() : type == 0x30 ? 1 : type == 0x34 ? 2 : type == 0x38 ? 4 : 8;
                        p.Type = declared == 8 ? "bigint" : declared == 2 ? "smallint" : declared == 1 ? "tinyint" : "int";
                        int size = type == 0x26 ? Byte() : declared;
                        if (size == 1) p.Value = (long)Byte();
                        else if (size == 2) p.Value = (long)(short)UShort();
                        else if (size == 4) p.Value = (long)Int();
                        else if (size == 8) p.Value = Long();
                        break;
                    case 0x68: case 0x32:
                        p.Type = "bit";
                        if (type == 0x68) Byte();
                        p.Value = type == 0x68 && Byte() == 0 ? null : (object)(long)Byte();
                        break;
                    case 0x6d: case 0x3e:
                        p.Type = "float";
                        if (type == 0x6d) Byte();
                        int fsize = type == 0x6d ? Byte() : 8;
                        p.Value = fsize == 0 ? null : fsize == 4 ? BitConverter.ToSingle(Take(4), 0) : (object)BitConverter.ToDouble(Take(8), 0);
                        if (p.Value != null) p.Value = Convert.ToDouble(p.Value);
                        break;
                    case 0x6f: case 0x3d:
                        p.Type = "datetime";
                        if (type == 0x6f) Byte();
                        int dsize = type == 0x6f ? Byte() : 8;
                        if (dsize == 8)
                        {
                            int days = Int();
                            long ticks = (uint)Int();
                            p.Value = Dates.Format(Dates.Base.AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0)));
                        }
                        else if (dsize == 4)
                        {
                            int days = UShort(), minutes = UShort();
                            p.Value = Dates.Format(Dates.Base.AddDays(days).AddMinutes(minutes));
                        }
                        break;
                    case 0x6a: case 0x6c:
                        Byte();
                        byte precision = Byte(), scale = Byte();
                        p.Type = "decimal(" + precision + "," + scale + ")";
                        int nsize = Byte();
                        if (nsize > 0)
                        {
                            bool positive = Byte() == 1;
                            var magnitude = new byte[nsize];
                            Buffer.BlockCopy(m, at, magnitude, 0, nsize - 1);
                            at += nsize - 1;
                            decimal value = (decimal)new BigInteger(magnitude);
                            for (int i = 0; i < scale; i++) value /= 10;
                            p.Value = Number(positive ? value : -value);
                        }
                        break;
                    case 0x6e: case 0x3c: case 0x7a:
                        p.Type = "money";
                        if (type == 0x6e) Byte();
                        int msize = type == 0x6e ? Byte() : type == 0x3c ? 8 : 4;
                        if (msize == 8) { long high = Int(); long low = (uint)Int(); p.Value = Number(((high << 32) | low) / 10000m); }
                        else if (msize == 4) p.Value = Number(Int() / 10000m);
                        break;
                    case 0x24:
                        p.Type = "uniqueidentifier";
                        Byte();
                        int gsize = Byte();
                        if (gsize == 16) p.Value = new Guid(Take(16)).ToString().ToUpperInvariant();
                        break;
                    case 0xe7: case 0xef: case 0xa7: case 0xaf:
                        bool unicode = type == 0xe7 || type == 0xef;
                        p.Type = unicode ? "nvarchar" : "varchar";
                        int max = UShort();
                        // The five collation bytes sent with the parameter are skipped, so varchar
                        // and text bytes are always decoded as code page 936, whatever collation
                        // the client names.
                        Take(5);
                        byte[] text = max == 0xffff ? PlpValue() : VarValue();
                        if (text != null) p.Value = unicode ? Unicode.GetString(text) : Ansi.GetString(text);
                        break;
                    case 0x63: case 0x23:
                        p.Type = type == 0x63 ? "ntext" : "text";
                        Int();
                        Take(5);
                        int tsize = Int();
                        if (tsize >= 0) p.Value = type == 0x63 ? Unicode.GetString(Take(tsize)) : Ansi.GetString(Take(tsize));
                        break;
                    case 0xa5: case 0xad:
                        p.Type = "varbinary";
                        p.Value = UShort() == 0xffff ? PlpValue() : VarValue();
                        break;
                    case 0x22:
                        p.Type = "image";
                        Int();
                        int isize = Int();
                        if (isize >= 0) p.Value = Take(isize);
                        break;
                    default:
                        // Types without a case above, such as date, time, datetime2,
                        // datetimeoffset or table-valued parameters, are refused here, although
                        // SQL Server accepts them.
                        throw new TsqlError(8016, "The parameter " + p.Name + " has a data type (0x" + type.ToString("x2") + ") this server does not take.");
                }
                return p;
            }

            static object Number(decimal d)
            {
                if (d == Math.Truncate(d) && Math.Abs(d) < long.MaxValue) return (long)d;
                return (double)d;
            }

            byte[] VarValue()
            {
                int n = UShort();
                return n == 0xffff ? null : Take(n);
            }

            byte[] PlpValue()
            {
                long total = Long();
                if (total == -1) return null;
                var data = new MemoryStream();
                int chunk;
                while ((chunk = Int()) != 0) data.Write(Take(chunk), 0, chunk);
                return data.ToArray();
            }
        }
    }
}
