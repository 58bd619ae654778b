using System.Collections;
using System.Collections.Generic;

namespace IXTEZO
{
    public static partial class ComUtls
    {
        /// <summary>The WHERE text of the back end's conditions (AdminPageSet.SLSQLWhere), as for a SortedList.</summary>
        public static string GetSQLWhere(SortedList<string, object> conditions)
        {
            return GetSQLWhere(new SortedList(conditions));
        }
    }
}
