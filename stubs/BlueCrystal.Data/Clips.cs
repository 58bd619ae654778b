// Stand-in for BlueCrystal.Data's WhereClip and OrderByClip: the where and order-by parts of a
// query. Clips join with && / & (AND) and || / | (OR) for where, && / & for order-by. Text given
// to a constructor is T-SQL from the pages and passes through SqlRewriter; values compared with
// fields stay parameters until the query is written.
using System;
using System.Collections.Generic;
using System.Text;

namespace BlueCrystal.Data
{
    [Serializable]
    public class WhereClip
    {
        /// <summary>A value that becomes a SQL parameter when the clip is written.</summary>
        [Serializable]
        internal sealed class Param
        {
            public readonly object Value;
            public Param(object value) { Value = value; }
        }

        // SQL text pieces and Params, in order.
        private readonly object[] parts;

        /// <summary>A raw T-SQL condition, e.g. new WhereClip("1=1") or "[ID] IN(1,2)".</summary>
        public WhereClip(string sql)
        {
            parts = string.IsNullOrWhiteSpace(sql) ? new object[0] : new object[] { SqlRewriter.Rewrite(sql) };
        }

        internal WhereClip(object[] parts)
        {
            this.parts = parts;
        }

        internal static bool IsEmpty(WhereClip w) { return ReferenceEquals(w, null) || w.parts.Length == 0; }

        private static WhereClip Join(WhereClip a, string op, WhereClip b)
        {
            if (IsEmpty(a)) return b;
            if (IsEmpty(b)) return a;
            var p = new List<object> { "(" };
            p.AddRange(a.parts);
            p.Add(") " + op + " (");
            p.AddRange(b.parts);
            p.Add(")");
            return new WhereClip(p.ToArray());
        }

        public static WhereClip operator &(WhereClip a, WhereClip b) { return Join(a, "AND", b); }
        public static WhereClip operator |(WhereClip a, WhereClip b) { return Join(a, "OR", b); }
        // Neither true nor false: a && b and a || b always join both sides.
        public static bool operator true(WhereClip w) { return false; }
        public static bool operator false(WhereClip w) { return false; }
        /// <summary>True when the clip holds no condition (Mobile/User/Register: if (!whereClip)).</summary>
        public static bool operator !(WhereClip w) { return IsEmpty(w); }

        /// <summary>Writes the condition, adding its values to ps as @p0, @p1, ...</summary>
        internal string ToSql(List<object> ps)
        {
            var sb = new StringBuilder();
            foreach (var part in parts)
            {
                var p = part as Param;
                if (p == null) { sb.Append((string)part); continue; }
                sb.Append("@p").Append(ps.Count);
                ps.Add(p.Value);
            }
            return sb.ToString();
        }

        public override string ToString()
        {
            var ps = new List<object>();
            return ToSql(ps);
        }
    }

    [Serializable]
    public class OrderByClip
    {
        internal readonly string Sql;

        /// <summary>A raw T-SQL order-by list, e.g. "CHARINDEX(','+cast(ID AS varchar)+',',',5,2,',0) asc".</summary>
        public OrderByClip(string sql) : this(sql, true) { }

        internal OrderByClip(string sql, bool rewrite)
        {
            Sql = string.IsNullOrWhiteSpace(sql) ? "" : rewrite ? SqlRewriter.Rewrite(sql) : sql;
        }

        public static OrderByClip operator &(OrderByClip a, OrderByClip b)
        {
            if (ReferenceEquals(a, null) || a.Sql.Length == 0) return b;
            if (ReferenceEquals(b, null) || b.Sql.Length == 0) return a;
            return new OrderByClip(a.Sql + ", " + b.Sql, false);
        }
        public static bool operator true(OrderByClip o) { return false; }
        public static bool operator false(OrderByClip o) { return false; }

        public override string ToString() { return Sql; }
    }
}
