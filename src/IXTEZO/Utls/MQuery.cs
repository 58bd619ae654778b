using System.Data;
using System.Text.RegularExpressions;
using BlueCrystal.Data;

namespace IXTEZO.Utls
{
    /// <summary>
    /// 分页查询: a page of rows of a table or view, and the number of rows the condition matches.
    /// The condition is the list pages' text: a leading "and"/"or" is dropped and an empty one
    /// matches every row.
    /// </summary>
    public static partial class MQuery
    {
        private static readonly Regex LeadingJoin = new Regex(@"^\s*(and|or)\b\s*", RegexOptions.IgnoreCase);

        /// <summary>The condition as it can stand after WHERE.</summary>
        public static string AdjustWhere(string where)
        {
            where = LeadingJoin.Replace(where ?? string.Empty, string.Empty).Trim();
            return where.Length == 0 ? "1=1" : where;
        }

        /// <summary>Every row that matches, in the given order.</summary>
        public static DataTable GetBatch(string table, string fields, string order, string where)
        {
            string sql = string.Format("SELECT {0} FROM {1} WHERE {2}", fields, table, AdjustWhere(where));
            if (!string.IsNullOrEmpty(order)) sql += " ORDER BY " + order;
            return DbSession.Default.FromSql(sql).ToDataTable();
        }

        /// <summary>
        /// Page pageIndex (from 1) of pageSize rows; recordCount is set to the number of matching
        /// rows. The page is cut with ROW_NUMBER over the order (the key pk when no order is given).
        /// </summary>
        public static DataTable GetBatch(string table, string pk, string fields, string order, string where, int pageSize, int pageIndex, ref int recordCount)
        {
            where = AdjustWhere(where);
            // The key comes as "ID" or "[id]".
            string key = "[" + (string.IsNullOrEmpty(pk) ? "ID" : pk.Trim('[', ']')) + "]";
            if (string.IsNullOrEmpty(order)) order = key + " DESC";
            // The list's rows are ticked by their key, so it is read with the fields.
            if (fields.Trim() != "*" && fields.IndexOf(key, System.StringComparison.OrdinalIgnoreCase) < 0) fields = key + "," + fields;
            if (pageSize < 1) pageSize = 20;
            if (pageIndex < 1) pageIndex = 1;
            recordCount = DbSession.Default.FromSql(string.Format("SELECT COUNT(*) FROM {0} WHERE {1}", table, where)).ToScalar<int>();
            int first = (pageIndex - 1) * pageSize + 1, last = pageIndex * pageSize;
            DataTable dt = DbSession.Default.FromSql(string.Format(
                "SELECT * FROM (SELECT {0}, ROW_NUMBER() OVER (ORDER BY {1}) AS [__RowNumber] FROM {2} WHERE {3}) [__Page] WHERE [__RowNumber] BETWEEN {4} AND {5} ORDER BY [__RowNumber]",
                fields, order, table, where, first, last)).ToDataTable();
            if (dt.Columns.Contains("__RowNumber")) dt.Columns.Remove("__RowNumber");
            return dt;
        }
    }
}
