// Stand-in for SQL Server, used in place of the real server, which can't be had here.
// T-SQL side: splits a batch into statements (IF/BEGIN/END/ELSE kept as a tree) and
// rewrites each statement for SQLite (TOP, + on strings and dates, isnull, cast, dates compared with strings,
// INSERT without a column list, CREATE TABLE/VIEW ...).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    enum TokKind { Word, Ident, Str, Num, Param, Op }

    sealed class Tok
    {
        public readonly TokKind Kind;
        public readonly string Text;

        public Tok(TokKind kind, string text) { Kind = kind; Text = text; }

        public bool Is(string word) { return Kind == TokKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
        public bool IsOp(string op) { return Kind == TokKind.Op && Text == op; }
        public bool IsName { get { return Kind == TokKind.Word || Kind == TokKind.Ident; } }

        public string Sql
        {
            get
            {
                if (Kind == TokKind.Ident) return "[" + Text.Replace("]", "]]") + "]";
                if (Kind == TokKind.Str) return "'" + Text.Replace("'", "''") + "'";
                return Text;
            }
        }

        public static Tok W(string word) { return new Tok(TokKind.Word, word); }
        public static Tok O(string op) { return new Tok(TokKind.Op, op); }
    }

    abstract class Node { }
    sealed class Statement : Node { public List<Tok> Toks; }
    sealed class IfNode : Node { public List<Tok> Condition; public Node Then, Else; }
    sealed class Block : Node { public readonly List<Node> Body = new List<Node>(); }

    /// <summary>One statement ready for SQLite, with what the reply needs to know about it.</summary>
    sealed class Translated
    {
        public string Sql;
        public string CreateDatabase;
        public byte Command;
        public bool Ddl, UsesSysDatabases;
        public string[] Hints, Names;
        public Dictionary<string, string> AliasHints;
    }

    sealed class ColumnInfo { public string Name, Type; public bool Identity; }

    sealed class TableInfo
    {
        public string Name;
        public readonly List<ColumnInfo> Columns = new List<ColumnInfo>();
        public ColumnInfo Find(string name)
        {
            return Columns.FirstOrDefault(c => c.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>Tables, views and their declared T-SQL column types.</summary>
    sealed class Catalog
    {
        public readonly Dictionary<string, TableInfo> Tables = new Dictionary<string, TableInfo>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, List<string>> TypesByColumn = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        public void Add(TableInfo table)
        {
            Tables[table.Name] = table;
            foreach (ColumnInfo c in table.Columns)
            {
                List<string> types;
                if (!TypesByColumn.TryGetValue(c.Name, out types)) TypesByColumn[c.Name] = types = new List<string>();
                types.Add(c.Type);
            }
        }
    }

    enum Cls { Unknown, Str, Num, Date }

    static class TsqlTypes
    {
        public static string BaseName(string type)
        {
            int p = type.IndexOf('(');
            return (p < 0 ? type : type.Substring(0, p)).Trim().ToLowerInvariant();
        }

        public static Cls ClassOf(string type)
        {
            if (type == null) return Cls.Unknown;
            switch (BaseName(type))
            {
                case "datetime": case "smalldatetime": case "date": case "datetime2": return Cls.Date;
                case "char": case "nchar": case "varchar": case "nvarchar": case "text": case "ntext": case "sysname":
                case "uniqueidentifier": case "xml": return Cls.Str;
                case "int": case "integer": case "bigint": case "smallint": case "tinyint": case "bit": case "float": case "real":
                case "decimal": case "numeric": case "money": case "smallmoney": return Cls.Num;
                default: return Cls.Unknown;
            }
        }

        public static bool IsIntegral(string type)
        {
            string b = BaseName(type);
            return b == "int" || b == "integer" || b == "bigint" || b == "smallint" || b == "tinyint";
        }

        // Data type precedence: the higher one wins in CASE and arithmetic.
        public static int Rank(string type)
        {
            switch (BaseName(type))
            {
                // All date types here share rank 9, except datetime2, which falls to the default
                // rank 1 like strings and xml. float and real share a rank, and so do smallint and
                // tinyint. In SQL Server's precedence datetime2 ranks above datetime, float above
                // real, smallint above tinyint, and xml above every type listed here.
                case "datetime": case "smalldatetime": case "date": return 9;
                case "float": case "real": return 8;
                case "decimal": case "numeric": return 7;
                case "money": case "smallmoney": return 6;
                case "bigint": return 5;
                case "int": case "integer": return 4;
                case "smallint": case "tinyint": return 3;
                case "bit": return 2;
                default: return 1;
            }
        }
    }

    static class Lexer
    {
        public static List<Tok> Lex(string s)
        {
            var list = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-')
                {
                    while (i < n && s[i] != '\n') i++;
                    continue;
                }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = e < 0 ? n : e + 2;
                    continue;
                }
                // The N prefix is dropped, so N'abc' and 'abc' give the same token, and TypeOf
                // later calls both varchar; SQL Server types N'abc' as nvarchar and 'abc' as
                // varchar.
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    var sb = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= n) throw new TsqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
                        if (s[i] == close)
                        {
                            if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    list.Add(new Tok(c == '\'' ? TokKind.Str : TokKind.Ident, sb.ToString()));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                    {
                        i += 2;
                        while (i < n && Uri.IsHexDigit(s[i])) i++;
                    }
                    else
                    {
                        while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                        if (i + 1 < n && (s[i] == 'e' || s[i] == 'E') && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                        {
                            i += 2;
                            while (i < n && char.IsDigit(s[i])) i++;
                        }
                    }
                    list.Add(new Tok(TokKind.Num, s.Substring(st, i - st)));
                    continue;
                }
                if (c == '@' || IsWordStart(c))
                {
                    int st = i;
                    i++;
                    if (c == '@' && i < n && s[i] == '@') i++;
                    while (i < n && IsWordChar(s[i])) i++;
                    list.Add(new Tok(c == '@' ? TokKind.Param : TokKind.Word, s.Substring(st, i - st)));
                    continue;
                }
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                // Of the compound assignment operators only += becomes one token; SQL Server also
                // accepts -=, *=, /= and others, which here lex as two separate operators.
                if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "+=" || two == "||")
                {
                    list.Add(Tok.O(two));
                    i += 2;
                    continue;
                }
                list.Add(Tok.O(c.ToString()));
                i++;
            }
            return list;
        }

        static bool IsWordStart(char c) { return char.IsLetter(c) || c == '_' || c == '#'; }
        static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$'; }
    }

    static class Parser
    {
        static readonly HashSet<string> Starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select", "insert", "update", "delete", "create", "alter", "drop", "set", "if", "else", "begin", "end",
            "dump", "use", "truncate", "go"
        };

        /// <summary>Splits a batch into statements and builds IF/ELSE and BEGIN...END around them.</summary>
        public static List<Node> Parse(List<Tok> toks)
        {
            var flat = Split(toks);
            var nodes = new List<Node>();
            int i = 0;
            while (i < flat.Count) nodes.Add(Next(flat, ref i));
            return nodes;
        }

        static List<List<Tok>> Split(List<Tok> toks)
        {
            var all = new List<List<Tok>>();
            List<Tok> cur = null;
            int depth = 0, cases = 0;
            bool setTaken = false, valuesSeen = false;
            foreach (Tok t in toks)
            {
                if (t.IsOp("(")) depth++;
                else if (t.IsOp(")")) depth--;
                else if (t.Is("case")) cases++;
                else if (t.Is("end") && cases > 0)
                {
                    cases--;
                    cur.Add(t);
                    continue;
                }
                if (depth == 0 && t.IsOp(";")) { cur = null; continue; }
                if (depth == 0 && cases == 0 && t.Kind == TokKind.Word && Starters.Contains(t.Text) && Starts(t, cur, setTaken, valuesSeen))
                {
                    cur = new List<Tok>();
                    all.Add(cur);
                    setTaken = valuesSeen = false;
                    // GO ends the current statement and is dropped as a statement separator here;
                    // SQL Server itself does not accept GO, which only client tools such as sqlcmd
                    // treat as a batch separator.
                    if (t.Is("go")) { cur = null; continue; }
                }
                else if (depth == 0 && t.Is("set")) setTaken = true;
                else if (depth == 0 && t.Is("values")) valuesSeen = true;
                if (cur == null)
                {
                    cur = new List<Tok>();
                    all.Add(cur);
                }
                cur.Add(t);
            }
            all.RemoveAll(s => s.Count == 0);
            return all;
        }

        static bool Starts(Tok t, List<Tok> cur, bool setTaken, bool valuesSeen)
        {
            if (cur == null || cur.Count == 0) return true;
            Tok prev = cur[cur.Count - 1], first = cur[0];
            if (t.Is("select"))
                return !(prev.Is("union") || prev.Is("all") || prev.Is("except") || prev.Is("intersect") || prev.Is("as")
                    || (first.Is("insert") && !valuesSeen));
            if (t.Is("set")) return !(first.Is("update") && !setTaken);
            if (t.Is("update") || t.Is("delete")) return !prev.Is("on");
            if (t.Is("if")) return !(prev.Is("table") || prev.Is("view"));
            if (t.Is("drop")) return !first.Is("alter");
            return true;
        }

        static Node Next(List<List<Tok>> flat, ref int i)
        {
            List<Tok> s = flat[i++];
            if (s[0].Is("if"))
            {
                if (s.Count < 2 || i >= flat.Count) throw Syntax(s[s.Count - 1]);
                var node = new IfNode { Condition = s.GetRange(1, s.Count - 1) };
                node.Then = Next(flat, ref i);
                if (i < flat.Count && flat[i].Count == 1 && flat[i][0].Is("else"))
                {
                    i++;
                    if (i >= flat.Count) throw Syntax(flat[i - 1][0]);
                    node.Else = Next(flat, ref i);
                }
                return node;
            }
            if (s[0].Is("begin") && s.Count == 1)
            {
                var block = new Block();
                while (i < flat.Count && !(flat[i].Count == 1 && flat[i][0].Is("end"))) block.Body.Add(Next(flat, ref i));
                if (i >= flat.Count) throw new TsqlError(102, "Incorrect syntax: BEGIN without END.");
                i++;
                return block;
            }
            if (s[0].Is("else") || s[0].Is("end") || s[0].Is("begin")) throw Syntax(s[0]);
            return new Statement { Toks = s };
        }

        public static TsqlError Syntax(Tok t)
        {
            return new TsqlError(102, "Incorrect syntax near '" + t.Text + "'.");
        }
    }

    /// <summary>Rewrites one T-SQL statement into SQLite's dialect.</summary>
    sealed class Translator
    {
        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select", "from", "where", "and", "or", "not", "in", "exists", "is", "like", "between", "as", "on", "join",
            "left", "right", "inner", "outer", "cross", "full", "group", "order", "by", "having", "union", "all", "distinct",
            "top", "values", "set", "into", "update", "delete", "insert", "when", "then", "else", "end", "case", "asc", "desc",
            "with", "limit", "over", "partition", "if", "begin", "create", "table", "view", "primary", "key", "default",
            "identity", "constraint", "references", "check", "unique", "collate", "escape", "percent", "drop", "null"
        };
        static readonly HashSet<string> ClauseEnds = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "from", "into", "where", "group", "order", "having", "union", "limit"
        };
        const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";

        readonly Catalog catalog;
        readonly IDictionary<string, Param> parameters;
        readonly Dictionary<string, string> aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Translator(Catalog catalog, IDictionary<string, Param> parameters)
        {
            this.catalog = catalog;
            this.parameters = parameters;
        }

        public Translated Translate(List<Tok> source)
        {
            var t = new List<Tok>(source);
            StripSchema(t);
            var r = new Translated();
            r.UsesSysDatabases = t.Exists(x => x.IsName && x.Text.Equals("sysdatabases", StringComparison.OrdinalIgnoreCase));
            Tok first = t[0];
            // Every SET statement, session options and variable assignments alike, is accepted and
            // gives no SQL, so nothing runs; SQL Server applies the option or assigns the
            // variable.
            if (first.Is("set") || first.Is("dump")) return r;
            if (first.Is("create") && t.Count > 2)
            {
                if (t[1].Is("database")) { r.CreateDatabase = t[2].Text; return r; }
                r.Ddl = true;
                if (t[1].Is("table")) { r.Sql = CreateTable(t); return r; }
                if (t[1].Is("view"))
                {
                    int at = t.FindIndex(x => x.Is("as"));
                    if (at < 0) throw Parser.Syntax(t[t.Count - 1]);
                    List<Tok> query = t.GetRange(at + 1, t.Count - at - 1);
                    FindAliases(query);
                    Operators(query, false);
                    Rewrites(query);
                    r.Sql = "CREATE VIEW " + t[2].Sql + " AS " + Emit(query);
                    return r;
                }
            }
            if (first.Is("drop") || first.Is("alter") || first.Is("create")) r.Ddl = true;
            else if (first.Is("select")) r.Command = 0xc1;
            else if (first.Is("insert")) r.Command = 0xc3;
            else if (first.Is("delete")) r.Command = 0xc4;
            else if (first.Is("update")) r.Command = 0xc5;
            FindAliases(t);
            if (first.Is("update")) ExpandPlusAssign(t);
            Operators(t, first.Is("update"));
            if (first.Is("insert")) Insert(t);
            if (first.Is("select")) SelectList(t, r);
            Rewrites(t);
            r.Sql = Emit(t);
            return r;
        }

        /// <summary>IF's condition as a query that answers 1 or 0.</summary>
        public Translated Condition(List<Tok> condition)
        {
            var t = new List<Tok> { Tok.W("select"), Tok.W("case"), Tok.W("when") };
            t.AddRange(condition);
            t.AddRange(new[] { Tok.W("then"), new Tok(TokKind.Num, "1"), Tok.W("else"), new Tok(TokKind.Num, "0"), Tok.W("end") });
            return Translate(t);
        }

        void Operators(List<Tok> t, bool update)
        {
            RewritePlus(t);
            Coerce(t, update);
        }

        static void Rewrites(List<Tok> t)
        {
            RewriteTop(t);
            RewriteFunctions(t);
        }

        static string Emit(List<Tok> t)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < t.Count; i++)
            {
                if (i > 0 && !t[i].IsOp(".") && !t[i - 1].IsOp(".")) sb.Append(' ');
                sb.Append(t[i].Sql);
            }
            return sb.ToString();
        }

        // ---- names ----

        static void StripSchema(List<Tok> t)
        {
            for (int i = t.Count - 2; i >= 0; i--)
            {
                if (!(t[i].IsName && t[i].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[i + 1].IsOp("."))) continue;
                int from = i;
                if (i >= 2 && t[i - 1].IsOp(".") && t[i - 2].IsName && t[i - 2].Text.Equals("master", StringComparison.OrdinalIgnoreCase)) from = i - 2;
                t.RemoveRange(from, i + 2 - from);
                i = from;
            }
        }

        void FindAliases(List<Tok> t)
        {
            for (int i = 1; i < t.Count; i++)
            {
                if (!t[i].IsName || !catalog.Tables.ContainsKey(t[i].Text)) continue;
                Tok prev = t[i - 1];
                if (!(prev.Is("from") || prev.Is("join") || prev.Is("into") || prev.Is("update") || prev.IsOp(","))) continue;
                aliases[t[i].Text] = t[i].Text;
                int j = i + 1;
                if (j < t.Count && t[j].Is("as")) j++;
                if (j < t.Count && t[j].IsName && !(t[j].Kind == TokKind.Word && Keywords.Contains(t[j].Text))) aliases[t[j].Text] = t[i].Text;
            }
        }

        string ColumnType(string qualifier, string column)
        {
            string table;
            TableInfo info;
            if (qualifier != null && aliases.TryGetValue(qualifier, out table) && catalog.Tables.TryGetValue(table, out info))
            {
                ColumnInfo c = info.Find(column);
                return c == null ? null : c.Type;
            }
            var types = new List<string>();
            if (qualifier == null)
                foreach (string name in aliases.Values.Distinct(StringComparer.OrdinalIgnoreCase))
                    if (catalog.Tables.TryGetValue(name, out info) && info.Find(column) != null) types.Add(info.Find(column).Type);
            if (types.Count == 0)
            {
                List<string> all;
                if (!catalog.TypesByColumn.TryGetValue(column, out all)) return null;
                types = all;
            }
            Cls cls = TsqlTypes.ClassOf(types[0]);
            return types.All(x => TsqlTypes.ClassOf(x) == cls) ? types[0] : null;
        }

        // ---- units: the operand next to an operator ----

        static int Match(List<Tok> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) depth++;
                else if (t[i].IsOp(")") && --depth == 0) return i;
            }
            throw new TsqlError(102, "Incorrect syntax: missing ')'.");
        }

        static int MatchBack(List<Tok> t, int close)
        {
            int depth = 0;
            for (int i = close; i >= 0; i--)
            {
                if (t[i].IsOp(")")) depth++;
                else if (t[i].IsOp("(") && --depth == 0) return i;
            }
            return -1;
        }

        static bool IsKeyword(Tok t) { return t.Kind == TokKind.Word && Keywords.Contains(t.Text); }

        static bool EndsOperand(Tok t)
        {
            return t.Kind == TokKind.Str || t.Kind == TokKind.Num || t.Kind == TokKind.Param || t.Kind == TokKind.Ident
                || t.IsOp(")") || t.Is("end") || t.Is("null") || (t.Kind == TokKind.Word && !IsKeyword(t));
        }

        /// <summary>Index just past the operand that starts at i, or -1.</summary>
        static int UnitEnd(List<Tok> t, int i)
        {
            if (i >= t.Count) return -1;
            Tok k = t[i];
            if (k.IsOp("-") || k.IsOp("+")) return UnitEnd(t, i + 1);
            if (k.IsOp("(")) return Match(t, i) + 1;
            if (k.Kind == TokKind.Str || k.Kind == TokKind.Num || k.Kind == TokKind.Param || k.Is("null")) return i + 1;
            if (k.Is("case"))
            {
                int depth = 0;
                for (int j = i; j < t.Count; j++)
                {
                    if (t[j].Is("case")) depth++;
                    else if (t[j].Is("end") && --depth == 0) return j + 1;
                }
                return -1;
            }
            if (!k.IsName || IsKeyword(k)) return -1;
            int e = i + 1;
            while (e + 1 < t.Count && t[e].IsOp(".") && (t[e + 1].IsName || t[e + 1].IsOp("*"))) e += 2;
            if (e == i + 1 && e < t.Count && t[e].IsOp("("))
            {
                e = Match(t, e) + 1;
                if (e + 1 < t.Count && t[e].Is("over") && t[e + 1].IsOp("(")) e = Match(t, e + 1) + 1;
            }
            return e;
        }

        /// <summary>Index of the first token of the operand that ends at e, or -1.</summary>
        static int UnitStart(List<Tok> t, int e)
        {
            if (e < 0) return -1;
            Tok k = t[e];
            if (k.IsOp(")"))
            {
                int s = MatchBack(t, e);
                if (s > 0 && t[s - 1].Is("over") && s > 1 && t[s - 2].IsOp(")")) s = MatchBack(t, s - 2);
                if (s > 0 && t[s - 1].IsName && !IsKeyword(t[s - 1])) s--;
                return s;
            }
            if (k.Is("end"))
            {
                int depth = 0;
                for (int j = e; j >= 0; j--)
                {
                    if (t[j].Is("end")) depth++;
                    else if (t[j].Is("case") && --depth == 0) return j;
                }
                return -1;
            }
            if (k.Kind == TokKind.Str || k.Kind == TokKind.Num || k.Kind == TokKind.Param || k.Is("null")) return e;
            if (!k.IsName || IsKeyword(k)) return -1;
            int st = e;
            while (st >= 2 && t[st - 1].IsOp(".") && t[st - 2].IsName) st -= 2;
            return st;
        }

        static List<int[]> Split(List<Tok> t, int s, int e)
        {
            var parts = new List<int[]>();
            int depth = 0, start = s;
            for (int i = s; i < e; i++)
            {
                if (t[i].IsOp("(")) depth++;
                else if (t[i].IsOp(")")) depth--;
                else if (depth == 0 && t[i].IsOp(",")) { parts.Add(new[] { start, i }); start = i + 1; }
            }
            parts.Add(new[] { start, e });
            return parts;
        }

        // ---- types of expressions ----

        /// <summary>The T-SQL type of the tokens s..e-1, or null when it can't be told.</summary>
        string TypeOf(List<Tok> t, int s, int e)
        {
            if (s >= e) return null;
            Tok k = t[s];
            if ((k.IsOp("-") || k.IsOp("+")) && e - s > 1) return TypeOf(t, s + 1, e);
            if (UnitEnd(t, s) != e)
            {
                int depth = 0;
                for (int i = s; i < e; i++)
                {
                    if (t[i].IsOp("(")) depth++;
                    else if (t[i].IsOp(")")) depth--;
                    else if (depth == 0 && t[i].IsOp("||")) return "nvarchar";
                }
                return null;
            }
            switch (k.Kind)
            {
                case TokKind.Str: return "varchar";
                case TokKind.Num:
                    long n;
                    // A literal with a decimal point and a whole number above int range are typed
                    // float and bigint here; SQL Server types both as numeric, and a 0x literal as
                    // varbinary rather than float.
                    return long.TryParse(k.Text, out n) ? (n <= int.MaxValue ? "int" : "bigint") : "float";
                case TokKind.Param:
                    if (k.Text.Equals("@@identity", StringComparison.OrdinalIgnoreCase)) return "numeric(38,0)";
                    Param p;
                    return parameters != null && parameters.TryGetValue(k.Text, out p) ? p.Type : null;
            }
            if (k.IsOp("("))
            {
                if (t[s + 1].Is("select")) return FirstItemType(t, s + 1, e - 1);
                return TypeOf(t, s + 1, e - 1);
            }
            if (k.Is("case")) return CaseType(t, s, e);
            if (k.Is("null")) return null;
            if (s + 1 < e && t[s + 1].IsOp("(")) return FunctionType(k.Text.ToLowerInvariant(), t, s + 1, Match(t, s + 1));
            if (t[e - 1].IsOp("*")) return null;
            return ColumnType(e - s >= 3 ? t[e - 3].Text : null, t[e - 1].Text);
        }

        string FunctionType(string name, List<Tok> t, int open, int close)
        {
            List<int[]> args = Split(t, open + 1, close);
            string a = args.Count > 0 && args[0][0] < args[0][1] ? TypeOf(t, args[0][0], args[0][1]) : null;
            switch (name)
            {
                // ISNULL, IFNULL and COALESCE all take the type of the first argument whose type
                // is known; SQL Server gives ISNULL the type of its first argument and COALESCE
                // the highest-precedence type among its arguments.
                case "isnull": case "ifnull": case "coalesce":
                    foreach (int[] arg in args)
                    {
                        string type = TypeOf(t, arg[0], arg[1]);
                        if (type != null) return type;
                    }
                    return null;
                case "getdate": case "dateadd": case "tsql_dtadd": case "todt": return "datetime";
                case "datediff": case "count": case "len": case "row_number": case "rank": case "dense_rank": case "charindex": return "int";
                case "sum": case "avg":
                    if (a == null) return null;
                    // SUM and AVG of bit are typed int here, while SQL Server refuses bit as an
                    // operand of SUM and AVG.
                    if (TsqlTypes.IsIntegral(a) || TsqlTypes.BaseName(a) == "bit") return TsqlTypes.BaseName(a) == "bigint" ? "bigint" : "int";
                    // AVG of decimal(p,s) gets decimal(38,s) just as SUM does, while SQL Server
                    // gives AVG a scale of at least 6, for example decimal(38,6) for
                    // decimal(10,2).
                    if (TsqlTypes.BaseName(a) == "decimal" || TsqlTypes.BaseName(a) == "numeric")
                        return "decimal(38," + (a.Contains(",") ? a.Substring(a.IndexOf(',') + 1).TrimEnd(')') : "0") + ")";
                    return TsqlTypes.ClassOf(a) == Cls.Num ? a : null;
                case "max": case "min": case "abs": return a;
                case "cast":
                    int at = t.FindIndex(open, close - open, x => x.Is("as"));
                    return at < 0 ? null : string.Concat(t.GetRange(at + 1, close - at - 1).Select(x => x.Text));
                case "newid": return "uniqueidentifier";
                case "upper": case "lower": case "ltrim": case "rtrim": case "substring": case "replace": case "str": return "nvarchar";
                default: return null;
            }
        }

        string CaseType(List<Tok> t, int s, int e)
        {
            string best = null;
            int depth = 0, start = -1;
            for (int i = s + 1; i < e; i++)
            {
                Tok k = t[i];
                if (k.IsOp("(")) depth++;
                else if (k.IsOp(")")) depth--;
                else if (k.Is("case")) depth++;
                else if (k.Is("end") && depth > 0) depth--;
                else if (depth == 0 && (k.Is("when") || k.Is("else") || k.Is("end") || k.Is("then")))
                {
                    if (start >= 0)
                    {
                        string type = TypeOf(t, start, i);
                        if (type != null && (best == null || TsqlTypes.Rank(type) > TsqlTypes.Rank(best))) best = type;
                    }
                    start = k.Is("then") || k.Is("else") ? i + 1 : -1;
                }
            }
            return best;
        }

        string FirstItemType(List<Tok> t, int select, int e)
        {
            int[] item = Items(t, select, e).FirstOrDefault();
            if (item == null) return null;
            int[] expr = WithoutAlias(t, item)[0];
            return TypeOf(t, expr[0], expr[1]);
        }

        // ---- select lists ----

        static int SkipSelectHead(List<Tok> t, int select)
        {
            int i = select + 1;
            if (i < t.Count && (t[i].Is("distinct") || t[i].Is("all"))) i++;
            if (i < t.Count && t[i].Is("top")) i = t[i + 1].IsOp("(") ? Match(t, i + 1) + 1 : i + 2;
            return i;
        }

        static List<int[]> Items(List<Tok> t, int select, int e)
        {
            int i = SkipSelectHead(t, select), depth = 0, end = e;
            for (int j = i; j < e; j++)
            {
                if (t[j].IsOp("(")) depth++;
                else if (t[j].IsOp(")")) depth--;
                else if (depth == 0 && t[j].Kind == TokKind.Word && ClauseEnds.Contains(t[j].Text)) { end = j; break; }
            }
            return Split(t, i, end);
        }

        /// <summary>[expression range, alias index or -1].</summary>
        static int[][] WithoutAlias(List<Tok> t, int[] item)
        {
            int s = item[0], e = item[1];
            if (e - s >= 3 && t[e - 2].Is("as")) return new[] { new[] { s, e - 2 }, new[] { e - 1 } };
            if (e - s >= 3 && t[s].IsName && t[s + 1].IsOp("=")) return new[] { new[] { s + 2, e }, new[] { s } };
            if (e - s >= 2 && (t[e - 1].IsName || t[e - 1].Kind == TokKind.Str) && !IsKeyword(t[e - 1]) && EndsOperand(t[e - 2]))
                return new[] { new[] { s, e - 1 }, new[] { e - 1 } };
            return new[] { new[] { s, e }, new[] { -1 } };
        }

        void SelectList(List<Tok> t, Translated r)
        {
            var items = Items(t, 0, t.Count);
            var hints = new string[items.Count];
            var names = new string[items.Count];
            var byAlias = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            bool star = false;
            for (int i = 0; i < items.Count; i++)
            {
                int s = items[i][0], e = items[i][1];
                if (s >= e) continue;
                if (t[e - 1].IsOp("*")) { star = true; continue; }
                int[][] parts = WithoutAlias(t, items[i]);
                int[] expr = parts[0];
                hints[i] = TypeOf(t, expr[0], expr[1]);
                bool column = Enumerable.Range(expr[0], expr[1] - expr[0]).All(j => t[j].IsName || t[j].IsOp("."));
                names[i] = parts[1][0] >= 0 ? t[parts[1][0]].Text : column ? t[expr[1] - 1].Text : "";
                if (parts[1][0] >= 0 && hints[i] != null) byAlias[names[i]] = hints[i];
            }
            if (star) r.AliasHints = byAlias;
            else { r.Hints = hints; r.Names = names; }
        }

        // ---- rewrites ----

        static Tok[] Call(string name, List<Tok> inner)
        {
            var list = new List<Tok> { Tok.W(name), Tok.O("(") };
            list.AddRange(inner);
            list.Add(Tok.O(")"));
            return list.ToArray();
        }

        static int Wrap(List<Tok> t, int s, int e, string function)
        {
            t.Insert(e, Tok.O(")"));
            t.Insert(s, Tok.O("("));
            t.Insert(s, Tok.W(function));
            return e + 3;
        }

        /// <summary>col += x (UPDATE SET) becomes col = col + (x).</summary>
        static void ExpandPlusAssign(List<Tok> t)
        {
            for (int i = 1; i < t.Count; i++)
            {
                if (!t[i].IsOp("+=")) continue;
                int s = UnitStart(t, i - 1);
                int depth = 0, e = i + 1;
                for (; e < t.Count; e++)
                {
                    if (t[e].IsOp("(")) depth++;
                    else if (t[e].IsOp(")")) depth--;
                    else if (depth == 0 && (t[e].IsOp(",") || t[e].Is("where") || t[e].Is("from"))) break;
                }
                var repl = new List<Tok> { Tok.O("=") };
                repl.AddRange(t.GetRange(s, i - s));
                repl.Add(Tok.O("+"));
                repl.Add(Tok.O("("));
                repl.AddRange(t.GetRange(i + 1, e - i - 1));
                repl.Add(Tok.O(")"));
                t.RemoveRange(i, e - i);
                t.InsertRange(i, repl);
            }
        }

        /// <summary>+ joins strings (||) when both sides are text; date + number adds days.</summary>
        void RewritePlus(List<Tok> t)
        {
            for (int i = 1; i + 1 < t.Count; i++)
            {
                if (!t[i].IsOp("+") || !EndsOperand(t[i - 1])) continue;
                int s = UnitStart(t, i - 1), e = UnitEnd(t, i + 1);
                if (s < 0 || e < 0) continue;
                Cls left = TsqlTypes.ClassOf(TypeOf(t, s, i)), right = TsqlTypes.ClassOf(TypeOf(t, i + 1, e));
                // Any date class, date and datetime2 included, takes + number as a count of days
                // via tsql_dtadd; SQL Server allows adding a number only to datetime and
                // smalldatetime and raises an operand type clash for date and datetime2.
                if ((left == Cls.Date) != (right == Cls.Date))
                {
                    List<Tok> date = left == Cls.Date ? t.GetRange(s, i - s) : t.GetRange(i + 1, e - i - 1);
                    List<Tok> days = left == Cls.Date ? t.GetRange(i + 1, e - i - 1) : t.GetRange(s, i - s);
                    date.Add(Tok.O(","));
                    date.AddRange(days);
                    Tok[] call = Call("tsql_dtadd", date);
                    t.RemoveRange(s, e - s);
                    t.InsertRange(s, call);
                    i = s + call.Length - 1;
                }
                else if ((left == Cls.Str && right != Cls.Num) || (right == Cls.Str && left != Cls.Num)) t[i] = Tok.O("||");
            }
        }

        static bool IsComparison(Tok t)
        {
            return t.Kind == TokKind.Op && (t.Text == "=" || t.Text == "<>" || t.Text == "!=" || t.Text == "<" || t.Text == ">" || t.Text == "<=" || t.Text == ">=");
        }

        static bool Free(List<Tok> t, int i)
        {
            return i < 0 || i >= t.Count || t[i].Kind != TokKind.Op || t[i].Text == "," || t[i].Text == "(" || t[i].Text == ")" || t[i].Text == ";";
        }

        bool IsText(List<Tok> t, int s, int e)
        {
            return e == s + 1 && (t[s].Kind == TokKind.Str || (t[s].Kind == TokKind.Param && TsqlTypes.ClassOf(TypeOf(t, s, e)) == Cls.Str));
        }

        /// <summary>Strings compared with dates become dates; values written to typed columns are converted.</summary>
        void Coerce(List<Tok> t, bool update)
        {
            int setFrom = t.Count, setTo = t.Count, depth = 0;
            if (update)
                for (int i = 0; i < t.Count; i++)
                {
                    if (t[i].IsOp("(")) depth++;
                    else if (t[i].IsOp(")")) depth--;
                    else if (depth == 0 && t[i].Is("set") && setFrom == t.Count) setFrom = i;
                    else if (depth == 0 && setFrom < t.Count && (t[i].Is("where") || t[i].Is("from"))) { setTo = i; break; }
                }
            for (int i = 1; i + 1 < t.Count; i++)
            {
                if (!IsComparison(t[i])) continue;
                int s = UnitStart(t, i - 1), e = UnitEnd(t, i + 1);
                if (s < 0 || e < 0 || !Free(t, s - 1) || !Free(t, e)) continue;
                string left = TypeOf(t, s, i);
                if (i > setFrom && i < setTo && t[i].IsOp("=")) { Value(t, i + 1, e, left); continue; }
                if (TsqlTypes.ClassOf(left) == Cls.Date && IsText(t, i + 1, e)) Wrap(t, i + 1, e, "todt");
                else if (TsqlTypes.ClassOf(TypeOf(t, i + 1, e)) == Cls.Date && IsText(t, s, i)) { Wrap(t, s, i, "todt"); i += 3; }
            }
        }

        /// <summary>Converts a value written into a column of the given type the way SQL Server would. Returns the new end.</summary>
        int Value(List<Tok> t, int s, int e, string target)
        {
            if (target == null || !IsText(t, s, e)) return e;
            Cls cls = TsqlTypes.ClassOf(target);
            bool bit = TsqlTypes.BaseName(target) == "bit";
            if (cls == Cls.Date) return Wrap(t, s, e, "todt");
            if (cls != Cls.Num) return e;
            if (t[s].Kind == TokKind.Param) return Wrap(t, s, e, bit ? "tsql_bit" : "tsql_num");
            string text = t[s].Text.Trim();
            // An empty or blank string becomes 0 for every numeric target; SQL Server converts ''
            // to 0 for int, float and money but raises a conversion error for decimal and numeric.
            if (text.Length == 0) t[s] = new Tok(TokKind.Num, "0");
            else if (bit && text.Equals("true", StringComparison.OrdinalIgnoreCase)) t[s] = new Tok(TokKind.Num, "1");
            else if (bit && text.Equals("false", StringComparison.OrdinalIgnoreCase)) t[s] = new Tok(TokKind.Num, "0");
            return e;
        }

        /// <summary>INSERT without a column list gets the non-IDENTITY columns; values are converted to the column types.</summary>
        void Insert(List<Tok> t)
        {
            int i = 1;
            if (i < t.Count && !t[i].Is("into")) t.Insert(i, Tok.W("into"));
            i++;
            if (i >= t.Count || !t[i].IsName) return;
            TableInfo table;
            catalog.Tables.TryGetValue(t[i].Text, out table);
            i++;
            var columns = new List<string>();
            if (i < t.Count && t[i].IsOp("("))
            {
                int close = Match(t, i);
                for (int j = i + 1; j < close; j++) if (t[j].IsName) columns.Add(t[j].Text);
                i = close + 1;
            }
            else if (table != null && i < t.Count && t[i].Is("values"))
            {
                var list = new List<Tok> { Tok.O("(") };
                foreach (ColumnInfo c in table.Columns.Where(c => !c.Identity))
                {
                    if (list.Count > 1) list.Add(Tok.O(","));
                    list.Add(new Tok(TokKind.Ident, c.Name));
                    columns.Add(c.Name);
                }
                list.Add(Tok.O(")"));
                t.InsertRange(i, list);
                i += list.Count;
            }
            if (table == null || i >= t.Count || !t[i].Is("values")) return;
            i++;
            while (i < t.Count && t[i].IsOp("("))
            {
                int close = Match(t, i);
                List<int[]> values = Split(t, i + 1, close);
                for (int v = values.Count - 1; v >= 0; v--)
                {
                    ColumnInfo c = v < columns.Count ? table.Find(columns[v]) : null;
                    if (c != null && UnitEnd(t, values[v][0]) == values[v][1]) Value(t, values[v][0], values[v][1], c.Type);
                }
                i = Match(t, i) + 1;
                if (i < t.Count && t[i].IsOp(",")) i++;
                else break;
            }
        }

        /// <summary>SELECT [DISTINCT] TOP n ... becomes SELECT [DISTINCT] ... LIMIT n at the end of its query.</summary>
        static void RewriteTop(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("select")) continue;
                int j = i + 1;
                if (j < t.Count && (t[j].Is("distinct") || t[j].Is("all"))) j++;
                if (j + 1 >= t.Count || !t[j].Is("top")) continue;
                int k = t[j + 1].IsOp("(") ? Match(t, j + 1) + 1 : j + 2;
                // TOP n PERCENT, which SQL Server supports, is refused here with error 102.
                if (k < t.Count && t[k].Is("percent")) throw new TsqlError(102, "Incorrect syntax near 'percent'.");
                List<Tok> count = t.GetRange(j + 1, k - j - 1);
                int depth = 0, end = t.Count;
                for (int x = k; x < t.Count; x++)
                {
                    if (t[x].IsOp("(")) depth++;
                    else if (t[x].IsOp(")") && depth-- == 0) { end = x; break; }
                }
                t.InsertRange(end, new[] { Tok.W("limit") }.Concat(count));
                t.RemoveRange(j, k - j);
            }
        }

        static void RewriteFunctions(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                Tok k = t[i];
                if (k.Kind == TokKind.Param && k.Text.Equals("@@identity", StringComparison.OrdinalIgnoreCase))
                {
                    t[i] = Tok.W("last_insert_rowid");
                    t.InsertRange(i + 1, new[] { Tok.O("("), Tok.O(")") });
                    continue;
                }
                if (k.Kind != TokKind.Word || i + 1 >= t.Count || !t[i + 1].IsOp("(")) continue;
                if (k.Is("isnull")) t[i] = Tok.W("ifnull");
                else if ((k.Is("datediff") || k.Is("dateadd")) && i + 2 < t.Count && t[i + 2].IsName)
                    t[i + 2] = new Tok(TokKind.Str, t[i + 2].Text.ToLowerInvariant());
                else if (k.Is("cast")) Cast(t, i);
            }
        }

        /// <summary>cast(x as nvarchar(n)) cuts to n characters; casts to dates and numbers use SQL Server's conversions.</summary>
        static void Cast(List<Tok> t, int i)
        {
            int close = Match(t, i + 1);
            int at = t.FindLastIndex(close, close - i, x => x.Is("as"));
            if (at < 0) return;
            List<Tok> value = t.GetRange(i + 2, at - i - 2);
            List<Tok> type = t.GetRange(at + 1, close - at - 1);
            string name = type[0].Text.ToLowerInvariant();
            Tok[] repl;
            switch (TsqlTypes.ClassOf(name))
            {
                case Cls.Date: repl = Call("todt", value); break;
                case Cls.Str:
                    if (name == "uniqueidentifier") return;
                    var text = new List<Tok> { Tok.W("cast"), Tok.O("(") };
                    text.AddRange(value);
                    text.AddRange(new[] { Tok.W("as"), Tok.W("text"), Tok.O(")") });
                    // char and nchar are cut to n characters like varchar but are not padded with
                    // spaces up to n, as SQL Server pads them.
                    string length = type.Count >= 4 ? type[2].Text : name == "text" || name == "ntext" ? "max" : "30";
                    if (length.Equals("max", StringComparison.OrdinalIgnoreCase)) repl = text.ToArray();
                    else
                    {
                        text.AddRange(new[] { Tok.O(","), new Tok(TokKind.Num, "1"), Tok.O(","), new Tok(TokKind.Num, length) });
                        repl = Call("substr", text);
                    }
                    break;
                case Cls.Num:
                    if (name == "bit") { repl = Call("tsql_bit", value); break; }
                    var number = new List<Tok>(value);
                    // Casts to decimal, numeric, money and float all become CAST AS REAL, so a
                    // declared precision and scale are not applied; SQL Server rounds to the
                    // scale, for example cast(2.567 as decimal(5,2)) gives 2.57.
                    number.AddRange(new[] { Tok.W("as"), Tok.W(TsqlTypes.IsIntegral(name) ? "integer" : "real") });
                    repl = Call("cast", number);
                    break;
                default: return;
            }
            t.RemoveRange(i, close + 1 - i);
            t.InsertRange(i, repl);
        }

        // ---- CREATE TABLE ----

        string CreateTable(List<Tok> t)
        {
            if (t.Count < 5 || !t[3].IsOp("(")) throw Parser.Syntax(t[Math.Min(3, t.Count - 1)]);
            string table = t[2].Text;
            int close = Match(t, 3);
            var columns = new List<string>();
            var constraints = new List<string>();
            List<string> key = null;
            string identity = null;
            long seed = 1;
            foreach (int[] part in Split(t, 4, close))
            {
                List<Tok> d = t.GetRange(part[0], part[1] - part[0]);
                if (d.Count == 0) continue;
                int k = d[0].Is("constraint") ? 2 : 0;
                if (d[k].Is("primary") || d[k].Is("unique"))
                {
                    int open = d.FindIndex(x => x.IsOp("("));
                    List<string> names = d.GetRange(open, Match(d, open) - open).Where(x => x.IsName && !x.Is("asc") && !x.Is("desc")).Select(x => x.Text).ToList();
                    if (d[k].Is("primary")) key = names;
                    else constraints.Add("UNIQUE (" + string.Join(", ", names.Select(n => new Tok(TokKind.Ident, n).Sql)) + ")");
                    continue;
                }
                // FOREIGN KEY and CHECK table constraints are dropped, and column-level CHECK and
                // REFERENCES are skipped below, so none of them is enforced as SQL Server enforces
                // them.
                if (d[k].Is("foreign") || d[k].Is("check")) continue;
                string name = d[0].Text;
                int i = 2;
                string type = d[1].Text.ToLowerInvariant();
                if (i < d.Count && d[i].IsOp("("))
                {
                    int end = Match(d, i);
                    // SQLite takes only numbers here: (max) is kept as (-1).
                    type += "(" + string.Join(",", d.GetRange(i + 1, end - i - 1).Where(x => !x.IsOp(","))
                        .Select(x => x.Is("max") ? "-1" : x.Text)) + ")";
                    i = end + 1;
                }
                if (type == "integer") type = "int";
                var col = new StringBuilder();
                bool primary = false;
                for (; i < d.Count; i++)
                {
                    Tok x = d[i];
                    if (x.Is("identity"))
                    {
                        identity = name;
                        if (i + 1 < d.Count && d[i + 1].IsOp("("))
                        {
                            // Only the seed is read from IDENTITY(seed, increment); the increment
                            // is ignored and values always step by 1, whereas SQL Server steps by
                            // the increment, for example 10 for IDENTITY(1,10).
                            long.TryParse(d[i + 2].Text, out seed);
                            i = Match(d, i + 1);
                        }
                    }
                    else if (x.Is("not") && i + 1 < d.Count && d[i + 1].Is("null")) { col.Append(" NOT NULL"); i++; }
                    else if (x.Is("primary")) { primary = true; i++; }
                    else if (x.Is("unique")) col.Append(" UNIQUE");
                    else if (x.Is("constraint") || x.Is("collate")) i++;
                    else if (x.Is("default"))
                    {
                        int end = d[i + 1].IsOp("(") ? Match(d, i + 1) + 1 : UnitEnd(d, i + 1);
                        List<Tok> value = d.GetRange(i + 1, end - i - 1);
                        col.Append(" DEFAULT " + DefaultValue(value, type));
                        i = end - 1;
                    }
                    else if (x.Is("check") || x.Is("references"))
                    {
                        int open = d.FindIndex(i, y => y.IsOp("("));
                        if (open >= 0) i = Match(d, open);
                    }
                }
                if (identity == name)
                {
                    // The IDENTITY column always becomes the table's primary key, and a declared
                    // key on other columns turns into UNIQUE below; in SQL Server IDENTITY implies
                    // no key or uniqueness, and the declared primary key stays the key.
                    columns.Add(new Tok(TokKind.Ident, name).Sql + " INTEGER PRIMARY KEY AUTOINCREMENT");
                    continue;
                }
                if (primary) key = new List<string> { name };
                Cls cls = TsqlTypes.ClassOf(type);
                if (cls == Cls.Str) col.Append(" COLLATE CI");
                string check = TsqlTypes.IsIntegral(type) ? "int" : cls == Cls.Num && TsqlTypes.BaseName(type) != "bit" ? "number" : null;
                if (check != null)
                    col.Append(" CONSTRAINT [" + check + ":" + name + "] CHECK (typeof(" + new Tok(TokKind.Ident, name).Sql + ") IN ('integer'"
                        + (check == "int" ? "" : ",'real'") + ",'null'))");
                columns.Add(new Tok(TokKind.Ident, name).Sql + " " + type + col);
            }
            if (key != null)
            {
                string keys = string.Join(", ", key.Select(n => new Tok(TokKind.Ident, n).Sql));
                if (identity == null) constraints.Add("PRIMARY KEY (" + keys + ")");
                else if (!(key.Count == 1 && key[0].Equals(identity, StringComparison.OrdinalIgnoreCase))) constraints.Add("UNIQUE (" + keys + ")");
            }
            string sql = "CREATE TABLE " + new Tok(TokKind.Ident, table).Sql + " (" + string.Join(", ", columns.Concat(constraints)) + ")";
            if (identity != null && seed != 1)
                sql += "; INSERT INTO sqlite_sequence (name, seq) VALUES ('" + table.Replace("'", "''") + "', " + (seed - 1) + ")";
            return sql;
        }

        static string DefaultValue(List<Tok> value, string type)
        {
            var inner = value.Where(x => !x.IsOp("(") && !x.IsOp(")")).ToList();
            if (inner.Count == 1 && inner[0].Is("getdate")) return "(" + Now + ")";
            if (inner.Count == 1 && inner[0].Is("newid")) return "(newid())";
            if (inner.Count == 1 && inner[0].Kind == TokKind.Str && TsqlTypes.ClassOf(type) == Cls.Date)
                return "'" + Dates.Format(Dates.Parse(inner[0].Text)) + "'";
            return "(" + Emit(value) + ")";
        }
    }
}
