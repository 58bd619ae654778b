// Part of the stand-in for the BlueCrystal.Data ORM: values between .NET and SQLite. Parameters
// are stored as SQL Server would hand them back (bool -> 1/0, DateTime -> 'yyyy-MM-dd HH:mm:ss');
// results carry SQL Server's CLR types, chosen by the column's declared type (also through
// views); columns without one (count(*), expressions) get Int32 when their integers fit, else
// Int64, Double or String.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace BlueCrystal.Data
{
    internal static class DbValue
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private static readonly string[] DateFormats =
        {
            DateFormat, "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFF",
            "yyyy/M/d H:mm:ss", "yyyy/M/d H:mm", "yyyy/M/d", "yyyyMMdd"
        };

        public static DateTime? ParseDate(string s)
        {
            DateTime d;
            s = (s ?? "").Trim();
            if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                return d;
            return null;
        }

        /// <summary>A .NET value as a SQLite parameter.</summary>
        public static object ToParam(object v)
        {
            if (v == null) return DBNull.Value;
            // DateTime parameters lose their milliseconds here, which a SQL Server datetime column
            // would keep to about 3 ms.
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is DateTime) return ((DateTime)v).ToString(DateFormat, CultureInfo.InvariantCulture);
            // Decimals go through double here, so values beyond about 15 significant digits are
            // rounded, unlike SQL Server's decimal and money columns.
            if (v is decimal) return (double)(decimal)v;
            if (v is Enum) return Convert.ToInt64(v);
            if (v is Guid || v is char) return v.ToString();
            return v;
        }

        /// <summary>The CLR type for a declared column type; null when the column has none.</summary>
        public static Type ColumnType(string declared)
        {
            string d = (declared ?? "").Trim().ToLowerInvariant();
            int paren = d.IndexOf('(');
            if (paren >= 0) d = d.Substring(0, paren).Trim();
            switch (d)
            {
                case "": return null;
                // smallint and tinyint are read as Int32 here, while SqlClient returns Int16 and
                // Byte for SQL Server columns of these types.
                case "int": case "integer": case "smallint": case "tinyint": case "mediumint": return typeof(int);
                case "bigint": return typeof(long);
                case "bit": case "bool": case "boolean": return typeof(bool);
                case "datetime": case "date": case "smalldatetime": case "datetime2": return typeof(DateTime);
                case "money": case "smallmoney": case "decimal": case "numeric": return typeof(decimal);
                // real is read as Double here; SqlClient gives Single for a SQL Server real
                // column.
                case "float": case "real": case "double": return typeof(double);
                case "blob": case "image": case "binary": case "varbinary": return typeof(byte[]);
            }
            if (d.Contains("int")) return typeof(int);
            if (d.Contains("real") || d.Contains("floa") || d.Contains("doub")) return typeof(double);
            // uniqueidentifier ends here as String, where SqlClient returns Guid.
            return typeof(string);   // char, varchar, nvarchar, text, ntext, uniqueidentifier, ...
        }

        /// <summary>Converts a non-null value to t; a value that does not convert becomes null.</summary>
        public static object ChangeType(object v, Type t)
        {
            if (v == null || v is DBNull || t.IsInstanceOfType(v)) return v;
            try
            {
                if (t == typeof(string))
                    return v is DateTime ? ((DateTime)v).ToString(DateFormat, CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
                if (t == typeof(DateTime))
                    return v is string ? (object)ParseDate((string)v) : Convert.ToDateTime(v, CultureInfo.InvariantCulture);
                if (t == typeof(bool) && v is string)
                {
                    string s = ((string)v).Trim();
                    return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
                }
                if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt64(v, CultureInfo.InvariantCulture));
                if (v is string && ((string)v).Trim().Length == 0 && t.IsValueType) return null;
                return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
            }
            catch (FormatException) { return null; }
            catch (InvalidCastException) { return null; }
            catch (OverflowException) { return null; }
        }

        /// <summary>Reads a whole result into a DataTable typed as described above.</summary>
        public static DataTable Read(IDataReader r)
        {
            int n = r.FieldCount;
            var types = new Type[n];
            for (int i = 0; i < n; i++) types[i] = ColumnType(r.GetDataTypeName(i));
            var rows = new List<object[]>();
            while (r.Read())
            {
                var row = new object[n];
                for (int i = 0; i < n; i++)
                {
                    object v;
                    try { v = r.GetValue(i); } catch (Exception) { v = DBNull.Value; }
                    if (types[i] != null) v = ChangeType(v, types[i]) ?? DBNull.Value;
                    row[i] = v;
                }
                rows.Add(row);
            }
            var dt = new DataTable();
            for (int i = 0; i < n; i++)
            {
                Type t = types[i];
                if (t == null)
                {
                    // no declared type: decide by the values
                    var kinds = rows.Select(x => x[i]).Where(x => !(x is DBNull)).Select(x => x.GetType()).Distinct().ToList();
                    if (kinds.Count == 0) t = r.GetFieldType(i) == typeof(long) ? typeof(int) : r.GetFieldType(i) == typeof(double) ? typeof(double) : typeof(string);
                    else if (kinds.All(k => k == typeof(long)))
                        t = rows.All(x => x[i] is DBNull || ((long)x[i] >= int.MinValue && (long)x[i] <= int.MaxValue)) ? typeof(int) : typeof(long);
                    else if (kinds.All(k => k == typeof(long) || k == typeof(double))) t = typeof(double);
                    else if (kinds.Count == 1) t = kinds[0];
                    else t = typeof(string);
                    foreach (var row in rows) row[i] = ChangeType(row[i], t) ?? DBNull.Value;
                }
                string name = r.GetName(i), unique = name;
                for (int k = 1; dt.Columns.Contains(unique); k++) unique = name + k;
                dt.Columns.Add(unique, t);
            }
            dt.BeginLoadData();
            foreach (var row in rows) dt.Rows.Add(row);
            dt.EndLoadData();
            return dt;
        }

        /// <summary>One DataTable row as the values of a new entity.</summary>
        public static T ToEntity<T>(DataRow row) where T : Entity, new()
        {
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (DataColumn c in row.Table.Columns)
                values[c.ColumnName] = row[c];
            var e = new T();
            e.Load(values);
            return e;
        }
    }
}
