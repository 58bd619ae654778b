// Entity for table tbDownloadSpreadLog.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps one row of the tbDownloadSpreadLog table onto typed properties, reading and writing
    /// each through the inherited Get&lt;T&gt; and Set keyed by column name. The nested class _
    /// gives the matching Field for every column, plus "*", each tagged with the table name, so
    /// queries reuse the same column strings. Renaming a column means changing the property's key
    /// and its Field together.
    /// </summary>
    [Serializable]
    public class tbDownloadSpreadLog : Entity
    {
        public const string Table = "tbDownloadSpreadLog";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// ActiveTime is a non-nullable DateTime. It is stored independently of the isActive flag,
        /// and nothing here keeps the two consistent.
        /// </summary>
        public DateTime ActiveTime { get { return Get<DateTime>("ActiveTime"); } set { Set("ActiveTime", value); } }
        /// <summary>
        /// DownloadID is an int, the same type as tbDownload.ID, and this class does not check the
        /// value.
        /// </summary>
        public int DownloadID { get { return Get<int>("DownloadID"); } set { Set("DownloadID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public bool isActive { get { return Get<bool>("isActive"); } set { Set("isActive", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// UserEmail and Username are free strings; no format or length check is made here.
        /// </summary>
        public string UserEmail { get { return Get<string>("UserEmail"); } set { Set("UserEmail", value); } }
        public string Username { get { return Get<string>("Username"); } set { Set("Username", value); } }

        /// <summary>
        /// One Field per property, each built with the column name first and "tbDownloadSpreadLog"
        /// second.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbDownloadSpreadLog";
            public static readonly Field All = new Field("*", "tbDownloadSpreadLog");
            public static readonly Field ID = new Field("ID", "tbDownloadSpreadLog");
            public static readonly Field ActiveTime = new Field("ActiveTime", "tbDownloadSpreadLog");
            public static readonly Field DownloadID = new Field("DownloadID", "tbDownloadSpreadLog");
            public static readonly Field Enable = new Field("Enable", "tbDownloadSpreadLog");
            public static readonly Field InputTime = new Field("InputTime", "tbDownloadSpreadLog");
            public static readonly Field isActive = new Field("isActive", "tbDownloadSpreadLog");
            public static readonly Field OrderID = new Field("OrderID", "tbDownloadSpreadLog");
            public static readonly Field UserEmail = new Field("UserEmail", "tbDownloadSpreadLog");
            public static readonly Field Username = new Field("Username", "tbDownloadSpreadLog");
        }
    }
}
