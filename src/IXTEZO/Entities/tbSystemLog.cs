// Entity for table tbSystemLog.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Gives typed access to one tbSystemLog row. Each value is written with Set and read with
    /// Get&lt;T&gt; under its column-name key.
    /// </summary>
    [Serializable]
    public class tbSystemLog : Entity
    {
        public const string Table = "tbSystemLog";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string ColumnName { get { return Get<string>("ColumnName"); } set { Set("ColumnName", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// LastIP is kept as a string, not a parsed address. Any text assigned is stored as given,
        /// and comparisons on it are text comparisons.
        /// </summary>
        public string LastIP { get { return Get<string>("LastIP"); } set { Set("LastIP", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        /// <summary>
        /// UserName here is its own column in tbSystemLog. Nothing in this class ties it to a
        /// tbUser row.
        /// </summary>
        public string UserName { get { return Get<string>("UserName"); } set { Set("UserName", value); } }

        /// <summary>
        /// Field descriptors for tbSystemLog. Their names must match the property keys above
        /// exactly for the two to refer to the same columns.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbSystemLog";
            public static readonly Field All = new Field("*", "tbSystemLog");
            public static readonly Field ID = new Field("ID", "tbSystemLog");
            public static readonly Field ColumnName = new Field("ColumnName", "tbSystemLog");
            public static readonly Field InputTime = new Field("InputTime", "tbSystemLog");
            public static readonly Field LastIP = new Field("LastIP", "tbSystemLog");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbSystemLog");
            public static readonly Field UserName = new Field("UserName", "tbSystemLog");
        }
    }
}
