using System.Collections;

namespace NVTools
{
    // Members the back end uses (del_html.aspx empties these caches).
    public static partial class NTools
    {
        /// <summary>The field lists the list templates show, by column type (null: read again).</summary>
        public static Hashtable ShowedFields;

        /// <summary>The detail-page template in use.</summary>
        public static string DetailedPageTemp = string.Empty;

        /// <summary>Empties what NTools keeps between requests.</summary>
        public static void Clear()
        {
            ShowedFields = null;
        }
    }
}
