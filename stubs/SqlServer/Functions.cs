// Stand-in for SQL Server, used in place of the real server, which can't be had here.
// SQL Server's functions and conversions that SQLite lacks, registered on each SQLite connection,
// and the one text form dates are kept in ('yyyy-MM-dd HH:mm:ss.fff').
using System;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    static class Functions
    {
        public static void Register(SqliteConnection c)
        {
            // Ordering here is ordinal apart from case, so non-ASCII text such as Chinese sorts by
            // code point, not by the linguistic order of a SQL Server collation; trailing spaces
            // are ignored in both.
            c.CreateCollation("CI", (x, y) => string.Compare(x.TrimEnd(' '), y.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
            c.CreateFunction("getdate", () => Dates.Format(DateTime.Now), false);
            c.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
            c.CreateFunction("todt", (object v) => Null(v) ? null : Dates.Format(Dates.Parse(v)), true);
            c.CreateFunction("datediff", (string part, object a, object b) =>
                Null(a) || Null(b) ? null : (object)Dates.Diff(part, Dates.Parse(a), Dates.Parse(b)), true);
            c.CreateFunction("dateadd", (string part, object n, object d) =>
                Null(n) || Null(d) ? null : Dates.Format(Dates.Add(part, Number(n), Dates.Parse(d))), true);
            c.CreateFunction("tsql_dtadd", (object d, object days) =>
                Null(d) || Null(days) ? null : Dates.Format(Dates.Parse(d).AddDays(Number(days))), true);
            c.CreateFunction("tsql_num", (object v) => Null(v) ? null : NumberValue(v), true);
            c.CreateFunction("tsql_bit", (object v) => Null(v) ? null : (object)(Bit(v) ? 1L : 0L), true);
        }

        static bool Null(object v) { return v == null || v is DBNull; }

        static object NumberValue(object v)
        {
            if (v is long || v is double) return v;
            string s = v.ToString().Trim();
            long n;
            double d;
            if (s.Length == 0) return 0L;
            if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return n;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            throw new InvalidOperationException("245|Conversion failed when converting the nvarchar value '" + s + "' to a number.");
        }

        static double Number(object v)
        {
            return Convert.ToDouble(NumberValue(v), CultureInfo.InvariantCulture);
        }

        static bool Bit(object v)
        {
            string s = v.ToString().Trim();
            if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
            if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return false;
            return Number(v) != 0;
        }
    }

    static class Dates
    {
        public static readonly DateTime Base = new DateTime(1900, 1, 1);
        const string Canonical = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly string[] Formats =
        {
            "yyyy-M-d H:m:s.FFFFFFF", "yyyy-M-d H:m:s", "yyyy-M-d H:m", "yyyy-M-d",
            "yyyy/M/d H:m:s.FFFFFFF", "yyyy/M/d H:m:s", "yyyy/M/d H:m", "yyyy/M/d",
            "yyyy-M-dTH:m:s.FFFFFFF", "yyyy-M-dTH:m:s", "yyyyMMdd", "yyyyMMdd H:m:s", "yyyy.M.d", "yyyy.M.d H:m:s"
        };

        /// <summary>
        /// Dates are kept as this text, to the millisecond, where SQL Server's datetime is binary
        /// and rounds milliseconds to steps of .000, .003 or .007.
        /// </summary>
        public static string Format(DateTime d) { return d.ToString(Canonical, CultureInfo.InvariantCulture); }

        public static bool IsCanonical(string s)
        {
            DateTime d;
            return s.Length == Canonical.Length && DateTime.TryParseExact(s, Canonical, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
        }

        /// <summary>A date from the text forms the site writes ('' is 1900-01-01) or from a number of days since 1900.</summary>
        public static bool TryParse(object v, out DateTime d)
        {
            d = Base;
            if (v is long || v is double) { d = Base.AddDays(Convert.ToDouble(v)); return true; }
            string s = (v as string ?? "").Trim();
            if (s.Length == 0) return v is string;
            if (DateTime.TryParseExact(s, Canonical, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return true;
            if (DateTime.TryParseExact(s, Formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return true;
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return true;
            try
            {
                return DateTime.TryParse(s, CultureInfo.GetCultureInfo("zh-CN"), DateTimeStyles.AllowWhiteSpaces, out d);
            }
            catch (CultureNotFoundException)
            {
                return false;
            }
        }

        public static DateTime Parse(object v)
        {
            DateTime d;
            if (!TryParse(v, out d)) throw new InvalidOperationException("241|Conversion failed when converting date and/or time from character string.");
            return d;
        }

        /// <summary>DATEDIFF: the number of part boundaries crossed between a and b.</summary>
        public static long Diff(string part, DateTime a, DateTime b)
        {
            switch (part.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return b.Year - a.Year;
                case "quarter": case "qq": case "q": return (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3;
                case "month": case "mm": case "m": return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case "day": case "dd": case "d": case "dayofyear": case "dy": case "y": return (long)(b.Date - a.Date).TotalDays;
                case "week": case "wk": case "ww":
                    return (long)((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7);
                case "hour": case "hh": return Floor(b, TimeSpan.TicksPerHour) - Floor(a, TimeSpan.TicksPerHour);
                case "minute": case "mi": case "n": return Floor(b, TimeSpan.TicksPerMinute) - Floor(a, TimeSpan.TicksPerMinute);
                case "second": case "ss": case "s": return Floor(b, TimeSpan.TicksPerSecond) - Floor(a, TimeSpan.TicksPerSecond);
                // The difference is a long here, where SQL Server's DATEDIFF returns int and fails
                // with an overflow error once, for example, two times lie more than about 24.8
                // days apart in milliseconds.
                case "millisecond": case "ms": return Floor(b, TimeSpan.TicksPerMillisecond) - Floor(a, TimeSpan.TicksPerMillisecond);
                // Microsecond and nanosecond reach this error here and in Add, though SQL Server's
                // DATEDIFF and DATEADD both take them.
                default: throw new InvalidOperationException("155|'" + part + "' is not a recognized datediff option.");
            }
        }

        static long Floor(DateTime d, long unit) { return d.Ticks / unit; }

        public static DateTime Add(string part, double n, DateTime d)
        {
            int k = (int)Math.Truncate(n);
            switch (part.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return d.AddYears(k);
                case "quarter": case "qq": case "q": return d.AddMonths(3 * k);
                case "month": case "mm": case "m": return d.AddMonths(k);
                case "day": case "dd": case "d": case "dayofyear": case "dy": case "y": case "weekday": case "dw": return d.AddDays(k);
                case "week": case "wk": case "ww": return d.AddDays(7 * k);
                case "hour": case "hh": return d.AddHours(k);
                case "minute": case "mi": case "n": return d.AddMinutes(k);
                case "second": case "ss": case "s": return d.AddSeconds(k);
                case "millisecond": case "ms": return d.AddMilliseconds(k);
                default: throw new InvalidOperationException("155|'" + part + "' is not a recognized dateadd option.");
            }
        }
    }
}
