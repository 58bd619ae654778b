using System.Collections;
using System.Collections.Generic;

namespace IXTEZO
{
    public static partial class ComUtls
    {
        /// <summary>The back end's list conditions (AdminPageSet.SLSQLWhere) as GetSQLWhere(SortedList) reads them.</summary>
        public static string GetSQLWhere(SortedList<string, object> conditions)
        {
            return GetSQLWhere(new SortedList(conditions));
        }
    }
}
