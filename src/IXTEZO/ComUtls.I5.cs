using System.Collections;
using System.Collections.Generic;

namespace IXTEZO
{
    public static partial class ComUtls
    {
        /// <summary>GetSQLWhere over the admin list's conditions (AdminPageSet.SLSQLWhere).</summary>
        public static string GetSQLWhere(SortedList<string, object> conditions)
        {
            return GetSQLWhere(new SortedList(conditions));
        }

        /// <summary>string.Format with this text as the format.</summary>
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
