// Stand-in for SQL Server, used in place of the real server, which can't be had here.
// The database side: one SQLite connection per client connection, running translated T-SQL
// and typing each result column the way SQL Server would (from the declared column types).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
    /// <summary>
    /// Runs T-SQL batches for one client by translating them to SQLite, then types each result
    /// column from its declared type, a translator hint or the row values. Unlike SQL Server,
    /// column types are inferred after the rows are read, and string and decimal sizes grow to fit
    /// the data.
    /// </summary>
    interface IReply
    {
        void Rows(Column[] columns, List<object[]> rows);
        void Done(byte command, long count);
        void Error(int number, string message);
    }

    enum Kind { String, Int, Bit, Float, DateTime, Money, Decimal, Guid, Binary }

    /// <summary>A result column as sent in COLMETADATA. Size: bytes for Int/Float, characters for String (-1 = max).
    /// Decl: the declared type SQLite reports for a column read as it is.</summary>
    sealed class Column
    {
        public string Name, Decl;
        public Kind Kind;
        public int Size;
        public byte Precision, Scale;
        public bool Numeric;
    }

    /// <summary>An RPC parameter: its T-SQL type and its value as SQLite takes it (long, double, string, byte[] or null).</summary>
    sealed class Param
    {
        public string Name, Type;
        public object Value;
    }

    sealed class TsqlError : Exception
    {
        public readonly int Number;
        public TsqlError(int number, string message) : base(message) { Number = number; }
    }

    sealed class Session : IDisposable
    {
        readonly Server server;
        readonly SqliteConnection connection;
        readonly sqlite3 db;
        Catalog catalog;
        long catalogVersion = -1;
        string statement;

        public Session(Server server, string database, string path)
        {
            this.server = server;
            // The master database opens as an in-memory SQLite database, so objects created there
            // last only as long as this connection, unlike in SQL Server, where master persists
            // and is shared by all connections.
            if (path == null) path = server.IsMaster(database) ? ":memory:" : server.PathOf(database);
            connection = new SqliteConnection("Data Source=" + path + ";Pooling=False");
            connection.Open();
            Functions.Register(connection);
            db = connection.Handle;
            // Concurrent writers wait up to 30 seconds on SQLite's lock for the whole database
            // file, where SQL Server locks rows or pages.
            raw.sqlite3_busy_timeout(db, 30000);
        }

        public static void CreateFile(string path)
        {
            using (var c = new SqliteConnection("Data Source=" + path + ";Pooling=False"))
            {
                c.Open();
                using (var cmd = c.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA journal_mode=WAL";
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        /// <summary>Runs a T-SQL batch; stops at the first error, which goes to the client as an ERROR token.</summary>
        public void Execute(string sql, IDictionary<string, Param> parameters, IReply reply)
        {
            try
            {
                statement = sql;
                // Any error ends the rest of the batch here. SQL Server goes on past
                // statement-level errors such as a constraint violation unless XACT_ABORT is on.
                foreach (Node node in Parser.Parse(Lexer.Lex(sql))) Run(node, parameters, reply);
            }
            catch (TsqlError e)
            {
                Console.Error.WriteLine("error " + e.Number + ": " + e.Message + "\n  in: " + statement);
                reply.Error(e.Number, e.Message);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("error: " + e + "\n  in: " + statement);
                TsqlError error = Errors.FromSqlite(e.Message);
                reply.Error(error.Number, error.Message);
            }
        }

        void Run(Node node, IDictionary<string, Param> parameters, IReply reply)
        {
            var block = node as Block;
            if (block != null)
            {
                foreach (Node n in block.Body) Run(n, parameters, reply);
                return;
            }
            var test = node as IfNode;
            if (test != null)
            {
                var answer = new List<object[]>();
                Translated condition = new Translator(Catalog(), parameters).Condition(test.Condition);
                Step(condition, parameters, answer);
                if (Convert.ToInt64(answer[0][0]) == 1) Run(test.Then, parameters, reply);
                else if (test.Else != null) Run(test.Else, parameters, reply);
                return;
            }
            List<Tok> toks = ((Statement)node).Toks;
            statement = string.Join(" ", toks.Select(x => x.Sql));
            Translated t = new Translator(Catalog(), parameters).Translate(toks);
            if (t.CreateDatabase != null)
            {
                server.CreateDatabase(t.CreateDatabase);
                reply.Done(0, 0);
                return;
            }
            if (t.Sql == null) return;
            var rows = new List<object[]>();
            Column[] columns = Step(t, parameters, rows);
            if (t.Ddl) catalog = null;
            if (columns != null) reply.Rows(Results.Resolve(columns, t, rows), rows);
            else reply.Done(t.Command, t.Command == 0xc1 || t.Command == 0 ? 0 : raw.sqlite3_changes(db));
        }

        /// <summary>Runs the statement; returns its columns as SQLite names them (with their declared types), or null when it gives no rows.</summary>
        Column[] Step(Translated t, IDictionary<string, Param> parameters, List<object[]> rows)
        {
            if (t.UsesSysDatabases) SysDatabases();
            statement = t.Sql;
            Column[] columns = null;
            string sql = t.Sql;
            while (sql.Trim().Length > 0)
            {
                sqlite3_stmt stmt;
                string tail;
                if (raw.sqlite3_prepare_v2(db, sql, out stmt, out tail) != raw.SQLITE_OK) throw Failure();
                using (stmt)
                {
                    Bind(stmt, parameters);
                    int n = raw.sqlite3_column_count(stmt);
                    if (n > 0)
                    {
                        columns = new Column[n];
                        for (int i = 0; i < n; i++)
                            columns[i] = new Column
                            {
                                Name = raw.sqlite3_column_name(stmt, i).utf8_to_string() ?? "",
                                Decl = raw.sqlite3_column_decltype(stmt, i).utf8_to_string()
                            };
                    }
                    int rc;
                    while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
                    {
                        var row = new object[n];
                        for (int i = 0; i < n; i++) row[i] = Read(stmt, i);
                        rows.Add(row);
                    }
                    if (rc != raw.SQLITE_DONE) throw Failure();
                }
                sql = tail ?? "";
            }
            return columns;
        }

        static object Read(sqlite3_stmt stmt, int i)
        {
            switch (raw.sqlite3_column_type(stmt, i))
            {
                case raw.SQLITE_INTEGER: return raw.sqlite3_column_int64(stmt, i);
                case raw.SQLITE_FLOAT: return raw.sqlite3_column_double(stmt, i);
                case raw.SQLITE_TEXT: return raw.sqlite3_column_text(stmt, i).utf8_to_string();
                case raw.SQLITE_BLOB: return raw.sqlite3_column_blob(stmt, i).ToArray();
                default: return null;
            }
        }

        static void Bind(sqlite3_stmt stmt, IDictionary<string, Param> parameters)
        {
            int count = raw.sqlite3_bind_parameter_count(stmt);
            for (int i = 1; i <= count; i++)
            {
                string name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
                Param p;
                if (parameters == null || !parameters.TryGetValue(name, out p))
                    throw new TsqlError(137, "Must declare the scalar variable \"" + name + "\".");
                object v = p.Value;
                if (v == null) raw.sqlite3_bind_null(stmt, i);
                else if (v is long) raw.sqlite3_bind_int64(stmt, i, (long)v);
                else if (v is double) raw.sqlite3_bind_double(stmt, i, (double)v);
                else if (v is byte[]) raw.sqlite3_bind_blob(stmt, i, (byte[])v);
                else raw.sqlite3_bind_text(stmt, i, v.ToString());
            }
        }

        TsqlError Failure()
        {
            return Errors.FromSqlite(raw.sqlite3_errmsg(db).utf8_to_string());
        }

        Catalog Catalog()
        {
            long version = (long)Query("PRAGMA schema_version")[0][0];
            if (catalog != null && version == catalogVersion) return catalog;
            var c = new Catalog();
            foreach (object[] table in Query("SELECT name FROM sqlite_schema WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%'"))
            {
                var info = new TableInfo { Name = (string)table[0] };
                foreach (object[] col in Query("PRAGMA table_info(" + new Tok(TokKind.Ident, info.Name).Sql + ")"))
                {
                    string type = col[2] as string ?? "";
                    info.Columns.Add(new ColumnInfo { Name = (string)col[1], Type = type, Identity = type == "INTEGER" && Convert.ToInt64(col[5]) == 1 });
                }
                c.Add(info);
            }
            catalog = c;
            catalogVersion = version;
            return c;
        }

        List<object[]> Query(string sql)
        {
            var rows = new List<object[]>();
            Step(new Translated { Sql = sql }, null, rows);
            return rows;
        }

        void SysDatabases()
        {
            Query("CREATE TEMP TABLE IF NOT EXISTS sysdatabases (name nvarchar(128) COLLATE CI, dbid int)");
            Query("DELETE FROM temp.sysdatabases");
            int id = 1;
            foreach (string name in server.Databases())
                Query("INSERT INTO temp.sysdatabases VALUES ('" + name.Replace("'", "''") + "', " + id++ + ")");
        }
    }

    static class Errors
    {
        static readonly Regex Prefixed = new Regex(@"^(\d+)\|(.*)$", RegexOptions.Singleline);

        public static TsqlError FromSqlite(string message)
        {
            Match m = Prefixed.Match(message);
            if (m.Success) return new TsqlError(int.Parse(m.Groups[1].Value), m.Groups[2].Value);
            m = Regex.Match(message, @"^no such table: (?:main\.)?(.*)$");
            if (m.Success) return new TsqlError(208, "Invalid object name '" + m.Groups[1].Value + "'.");
            m = Regex.Match(message, @"^no such column: (.*)$");
            if (m.Success) return new TsqlError(207, "Invalid column name '" + m.Groups[1].Value + "'.");
            m = Regex.Match(message, @"^ambiguous column name: (.*)$");
            if (m.Success) return new TsqlError(209, "Ambiguous column name '" + m.Groups[1].Value + "'.");
            m = Regex.Match(message, "^near \"(.*)\": syntax error");
            if (m.Success) return new TsqlError(102, "Incorrect syntax near '" + m.Groups[1].Value + "'.");
            m = Regex.Match(message, @"^CHECK constraint failed: (int|number):(.*)$");
            if (m.Success) return new TsqlError(245, "Conversion failed when converting a value to data type " + (m.Groups[1].Value == "int" ? "int" : "numeric") + " (column '" + m.Groups[2].Value + "').");
            m = Regex.Match(message, @"^NOT NULL constraint failed: (.*)\.(.*)$");
            if (m.Success) return new TsqlError(515, "Cannot insert the value NULL into column '" + m.Groups[2].Value + "', table '" + m.Groups[1].Value + "'; column does not allow nulls.");
            // SQL Server's 2627 message names the constraint, the table and the duplicate key
            // value; this one carries SQLite's own text after a fixed prefix.
            if (message.StartsWith("UNIQUE constraint failed")) return new TsqlError(2627, "Violation of PRIMARY KEY or UNIQUE constraint: " + message);
            m = Regex.Match(message, @"^(?:table|view) \[?(.*?)\]? already exists");
            if (m.Success) return new TsqlError(2714, "There is already an object named '" + m.Groups[1].Value + "' in the database.");
            if (Regex.IsMatch(message, "values were supplied|values for \\d+ columns"))
                return new TsqlError(213, "Column name or number of supplied values does not match table definition.");
            // SQLite messages that match none of the patterns above go out as error 50000 with
            // SQLite's wording, which is the number SQL Server gives to RAISERROR messages rather
            // than to engine errors.
            return new TsqlError(50000, message);
        }
    }

    /// <summary>Types of result columns: declared type first, then the type the T-SQL expression has, then the values.</summary>
    static class Results
    {
        public static Column[] Resolve(Column[] raw, Translated t, List<object[]> rows)
        {
            var columns = new Column[raw.Length];
            for (int i = 0; i < raw.Length; i++)
            {
                Column c = raw[i].Decl == null ? null : Declared(raw[i].Decl);
                if (c != null && !ConvertAll(rows, i, c))
                    throw c.Kind == Kind.DateTime
                        ? new TsqlError(241, "Conversion failed when converting date and/or time from character string.")
                        : new TsqlError(245, "Conversion failed when converting a value of column '" + raw[i].Name + "'.");
                if (c == null)
                {
                    string hint = null;
                    if (t.Hints != null && t.Hints.Length == raw.Length) hint = t.Hints[i];
                    else if (t.AliasHints != null) t.AliasHints.TryGetValue(raw[i].Name, out hint);
                    c = hint == null ? null : Declared(hint);
                    if (c == null || !ConvertAll(rows, i, c))
                    {
                        c = FromValues(rows, i);
                        ConvertAll(rows, i, c);
                    }
                }
                c.Name = t.Names != null && t.Names.Length == raw.Length ? t.Names[i] : raw[i].Name;
                Fit(c, rows, i);
                columns[i] = c;
            }
            return columns;
        }

        /// <summary>The column for a declared T-SQL type, or null for a type not known here.</summary>
        public static Column Declared(string type)
        {
            string b = TsqlTypes.BaseName(type);
            int open = type.IndexOf('(');
            string[] args = open < 0 ? new string[0] : type.Substring(open + 1).TrimEnd(')', ' ').Split(',');
            switch (b)
            {
                case "int": case "integer": return new Column { Kind = Kind.Int, Size = 4 };
                case "bigint": return new Column { Kind = Kind.Int, Size = 8 };
                case "smallint": return new Column { Kind = Kind.Int, Size = 2 };
                case "tinyint": return new Column { Kind = Kind.Int, Size = 1 };
                case "bit": return new Column { Kind = Kind.Bit };
                case "float": return new Column { Kind = Kind.Float, Size = 8 };
                case "real": return new Column { Kind = Kind.Float, Size = 4 };
                case "datetime": case "smalldatetime": case "date": case "datetime2": return new Column { Kind = Kind.DateTime };
                case "money": case "smallmoney": return new Column { Kind = Kind.Money };
                case "decimal": case "numeric":
                    byte p = 18, s = 0;
                    if (args.Length > 0) byte.TryParse(args[0].Trim(), out p);
                    if (args.Length > 1) byte.TryParse(args[1].Trim(), out s);
                    return new Column { Kind = Kind.Decimal, Precision = p, Scale = s, Numeric = b == "numeric" };
                case "uniqueidentifier": return new Column { Kind = Kind.Guid };
                case "varbinary": case "binary": case "image": case "blob": return new Column { Kind = Kind.Binary };
                case "nvarchar": case "varchar": case "nchar": case "char": case "sysname":
                    int size;
                    // A string type with no length is taken as 4000 characters here. SQL Server
                    // reads it as length 1 in a declaration and 30 in CAST or CONVERT.
                    if (args.Length == 0) size = 4000;
                    else if (!int.TryParse(args[0], out size)) size = -1;
                    return new Column { Kind = Kind.String, Size = size };
                case "text": case "ntext": case "xml": return new Column { Kind = Kind.String, Size = -1 };
                default: return null;
            }
        }

        static Column FromValues(List<object[]> rows, int i)
        {
            bool ints = false, reals = false, texts = false, blobs = false, numericTexts = true, dates = true, wide = false;
            foreach (object[] row in rows)
            {
                object v = row[i];
                if (v is long) { ints = true; wide |= (long)v > int.MaxValue || (long)v < int.MinValue; }
                else if (v is double) reals = true;
                else if (v is byte[]) blobs = true;
                else if (v is string)
                {
                    texts = true;
                    string s = ((string)v).Trim();
                    double d;
                    if (s.Length > 0 && !double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) numericTexts = false;
                    else if (s.Contains(".")) reals = true;
                    if (!Dates.IsCanonical(s)) dates = false;
                }
            }
            if (blobs) return new Column { Kind = Kind.Binary };
            if (texts && !(numericTexts && (ints || reals)))
                return dates && !ints && !reals ? new Column { Kind = Kind.DateTime } : new Column { Kind = Kind.String, Size = 4000 };
            if (reals) return new Column { Kind = Kind.Float, Size = 8 };
            return new Column { Kind = Kind.Int, Size = wide ? 8 : 4 };
        }

        static bool ConvertAll(List<object[]> rows, int i, Column c)
        {
            var values = new object[rows.Count];
            for (int r = 0; r < rows.Count; r++)
                if (!Convert(rows[r][i], c, out values[r])) return false;
            for (int r = 0; r < rows.Count; r++) rows[r][i] = values[r];
            return true;
        }

        static bool Convert(object v, Column c, out object result)
        {
            result = null;
            if (v == null) return true;
            string s = v as string;
            try
            {
                switch (c.Kind)
                {
                    case Kind.Int:
                        long n;
                        if (v is long) n = (long)v;
                        else if (v is double) n = (long)Math.Truncate((double)v);
                        else if (s != null && s.Trim().Length == 0) n = 0;
                        else if (s == null || !long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return false;
                        long limit = c.Size == 8 ? long.MaxValue : c.Size == 4 ? int.MaxValue : c.Size == 2 ? short.MaxValue : byte.MaxValue;
                        if (n > limit || n < (c.Size == 1 ? 0 : -limit - 1)) return false;
                        result = n;
                        return true;
                    case Kind.Bit:
                        if (v is long || v is double) { result = System.Convert.ToDouble(v) != 0; return true; }
                        if (s == null) return false;
                        s = s.Trim();
                        if (s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase)) result = true;
                        else if (s == "0" || s == "" || s.Equals("false", StringComparison.OrdinalIgnoreCase)) result = false;
                        else return false;
                        return true;
                    case Kind.Float:
                        double d;
                        if (v is long || v is double) d = System.Convert.ToDouble(v);
                        else if (s != null && s.Trim().Length == 0) d = 0;
                        else if (s == null || !double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return false;
                        result = c.Size == 4 ? (object)(float)d : d;
                        return true;
                    case Kind.DateTime:
                        DateTime date;
                        if (!Dates.TryParse(v, out date)) return false;
                        result = date;
                        return true;
                    case Kind.Money:
                    case Kind.Decimal:
                        decimal m;
                        if (v is long) m = (long)v;
                        else if (v is double) m = (decimal)(double)v;
                        else if (s != null && s.Trim().Length == 0) m = 0;
                        else if (s == null || !decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out m)) return false;
                        result = m;
                        return true;
                    case Kind.Guid:
                        Guid g;
                        if (v is byte[] && ((byte[])v).Length == 16) { result = new Guid((byte[])v); return true; }
                        if (s == null || !Guid.TryParse(s, out g)) return false;
                        result = g;
                        return true;
                    case Kind.Binary:
                        result = v as byte[];
                        return result != null;
                    default:
                        if (v is double) result = ((double)v).ToString("R", CultureInfo.InvariantCulture);
                        else if (v is byte[]) result = "0x" + BitConverter.ToString((byte[])v).Replace("-", "");
                        else result = System.Convert.ToString(v, CultureInfo.InvariantCulture);
                        return true;
                }
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        static void Fit(Column c, List<object[]> rows, int i)
        {
            if (c.Kind == Kind.String && c.Size >= 0)
            {
                int longest = rows.Select(r => r[i] == null ? 0 : ((string)r[i]).Length).DefaultIfEmpty(0).Max();
                // The reported length grows to fit the longest value, because SQLite keeps text of
                // any length in a column declared with a size. SQL Server refuses data that would
                // be truncated.
                c.Size = Math.Max(1, Math.Max(c.Size, longest));
                if (c.Size > 4000) c.Size = -1;
            }
            if (c.Kind == Kind.Decimal)
            {
                int digits = rows.Select(r => r[i] == null ? 0 : Math.Truncate(Math.Abs((decimal)r[i])).ToString(CultureInfo.InvariantCulture).Length)
                    .DefaultIfEmpty(0).Max() + c.Scale;
                // Precision likewise grows, up to 38, to hold the largest stored value, because
                // SQLite does not enforce the declared precision.
                if (digits > c.Precision) c.Precision = (byte)Math.Min(38, digits);
            }
        }
    }
}
