// Part of the stand-in for the BlueCrystal.Data ORM: the T-SQL functions the pages' SQL calls,
// registered as SQLite functions (Mono.Data.Sqlite) for every connection the ORM opens.
// Dates are text 'yyyy-MM-dd HH:mm:ss' (local time), the form the ORM stores DateTime values in.
// DATEADD/DATEDIFF/CONVERT get their unit or type word as a string (SqlRewriter quotes it).
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace BlueCrystal.Data
{
    internal static class TSqlFunctions
    {
        private static readonly object gate = new object();
        private static bool registered;

        public static void Register()
        {
            lock (gate)
            {
                if (registered) return;
                foreach (var t in new[] { typeof(GetDate), typeof(DateAdd), typeof(DateDiff), typeof(Convert_), typeof(Len), typeof(CharIndex), typeof(NewId), typeof(ObjectId) })
                    SqliteFunction.RegisterFunction(t);
                registered = true;
            }
        }

        internal static object Date(object v)
        {
            if (v == null || v is DBNull) return null;
            DateTime? d = DbValue.ParseDate(Convert.ToString(v, CultureInfo.InvariantCulture));
            return d.HasValue ? (object)d.Value : null;
        }

        internal static string Text(DateTime d) { return d.ToString(DbValue.DateFormat, CultureInfo.InvariantCulture); }

        [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class GetDate : SqliteFunction
        {
            /// <summary>
            /// Returns text to whole seconds, where SQL Server's GETDATE returns a datetime with
            /// milliseconds.
            /// </summary>
            public override object Invoke(object[] args) { return Text(DateTime.Now); }
        }

        [SqliteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
        private class DateAdd : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                object d = Date(args[2]);
                if (d == null || args[1] is DBNull) return null;
                var t = (DateTime)d;
                double n = Convert.ToDouble(args[1], CultureInfo.InvariantCulture);
                switch (Convert.ToString(args[0]).ToLowerInvariant())
                {
                    case "year": case "yy": case "yyyy": t = t.AddYears((int)n); break;
                    case "quarter": case "qq": case "q": t = t.AddMonths(3 * (int)n); break;
                    case "month": case "mm": case "m": t = t.AddMonths((int)n); break;
                    case "week": case "wk": case "ww": t = t.AddDays(7 * (int)n); break;
                    case "hour": case "hh": t = t.AddHours((int)n); break;
                    case "minute": case "mi": case "n": t = t.AddMinutes((int)n); break;
                    case "second": case "ss": case "s": t = t.AddSeconds((int)n); break;
                    // Millisecond units (ms) also land here and add days, where SQL Server adds
                    // milliseconds; an unknown unit adds days instead of failing.
                    default: t = t.AddDays((int)n); break;   // day, dd, d, dayofyear, dy, y, weekday, dw
                }
                return Text(t);
            }
        }

        [SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
        private class DateDiff : SqliteFunction
        {
            // Counts the unit boundaries crossed between the two dates, as T-SQL does.
            public override object Invoke(object[] args)
            {
                object da = Date(args[1]), db = Date(args[2]);
                if (da == null || db == null) return null;
                DateTime a = (DateTime)da, b = (DateTime)db;
                switch (Convert.ToString(args[0]).ToLowerInvariant())
                {
                    case "year": case "yy": case "yyyy": return (long)(b.Year - a.Year);
                    case "quarter": case "qq": case "q": return (long)((b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3);
                    case "month": case "mm": case "m": return (long)((b.Year - a.Year) * 12 + b.Month - a.Month);
                    case "week": case "wk": case "ww": return (long)Math.Floor((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7);
                    case "hour": case "hh": return (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour;
                    case "minute": case "mi": case "n": return (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute;
                    case "second": case "ss": case "s": return (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond;
                    // ms and any other unlisted unit count days here; SQL Server counts
                    // milliseconds for ms and rejects an unknown unit.
                    default: return (long)(b.Date - a.Date).TotalDays;
                }
            }

            private static long Trunc(DateTime d, long unit) { return d.Ticks - d.Ticks % unit; }
        }

        // CONVERT('datetime', x): x as date text; CONVERT('varchar', x): x as text; other types: x.
        [SqliteFunction(Name = "CONVERT", Arguments = -1, FuncType = FunctionType.Scalar)]
        private class Convert_ : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                // A style argument (args[2]) is ignored, so CONVERT(varchar, d, 112) gives the
                // stored date text unchanged rather than SQL Server's styled form.
                if (args.Length < 2 || args[1] is DBNull) return null;
                string type = Convert.ToString(args[0]).ToLowerInvariant();
                if (type.Contains("date"))
                {
                    object d = Date(args[1]);
                    return d == null ? null : Text((DateTime)d);
                }
                if (type.Contains("char") || type.Contains("text"))
                    return Convert.ToString(args[1], CultureInfo.InvariantCulture);
                return args[1];
            }
        }

        // LEN(s): length without trailing spaces.
        [SqliteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Len : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] is DBNull) return null;
                return (long)Convert.ToString(args[0], CultureInfo.InvariantCulture).TrimEnd(' ').Length;
            }
        }

        // CHARINDEX(find, text[, start]): 1-based position of find in text from start, 0 if absent.
        [SqliteFunction(Name = "CHARINDEX", Arguments = -1, FuncType = FunctionType.Scalar)]
        private class CharIndex : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args.Length < 2 || args[0] is DBNull || args[1] is DBNull) return null;
                string find = Convert.ToString(args[0], CultureInfo.InvariantCulture), text = Convert.ToString(args[1], CultureInfo.InvariantCulture);
                int start = args.Length > 2 && !(args[2] is DBNull) ? Convert.ToInt32(args[2]) : 1;
                if (start < 1) start = 1;
                if (start > text.Length) return 0L;
                return (long)(text.IndexOf(find, start - 1, StringComparison.OrdinalIgnoreCase) + 1);
            }
        }

        [SqliteFunction(Name = "NEWID", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class NewId : SqliteFunction
        {
            /// <summary>
            /// Text, not a uniqueidentifier value as in SQL Server.
            /// </summary>
            public override object Invoke(object[] args) { return Guid.NewGuid().ToString(); }
        }

        // OBJECT_ID('[dbo].[tbX]') -> 'tbX', matched against the ID of the SysObjects subquery.
        [SqliteFunction(Name = "OBJECT_ID", Arguments = -1, FuncType = FunctionType.Scalar)]
        private class ObjectId : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args.Length < 1 || args[0] is DBNull) return null;
                string name = Convert.ToString(args[0]).Replace("[", "").Replace("]", "").Trim();
                if (name.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) name = name.Substring(4);
                // Returns the name even when no such table exists, where SQL Server returns NULL
                // for a missing object and an integer id otherwise.
                return name.Length == 0 ? null : name;
            }
        }
    }
}
