// Entity for table tbFiles.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// The attribute is not inherited, so each entity class carries its own marking. Property
    /// values are kept by the base Entity rather than in fields declared here.
    /// </summary>
    [Serializable]
    public class tbFiles : Entity
    {
        /// <summary>
        /// A compile-time constant, so its value is copied into any assembly that reads it.
        /// Renaming the table means recompiling those callers and also updating _.TableName, which
        /// repeats the same string.
        /// </summary>
        public const string Table = "tbFiles";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        /// <summary>
        /// ContentSize is a 32-bit int, so any value stored here is capped at int.MaxValue,
        /// 2147483647.
        /// </summary>
        public int ContentSize { get { return Get<int>("ContentSize"); } set { Set("ContentSize", value); } }
        public string Description { get { return Get<string>("Description"); } set { Set("Description", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public string Ext { get { return Get<string>("Ext"); } set { Set("Ext", value); } }
        public string FileName { get { return Get<string>("FileName"); } set { Set("FileName", value); } }
        /// <summary>
        /// InputTime and UpdateTime are read as non-nullable DateTime. Get&lt;DateTime&gt;
        /// therefore hands back a value type, and callers cannot test these properties for null.
        /// </summary>
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public bool IsThumb { get { return Get<bool>("IsThumb"); } set { Set("IsThumb", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string Path { get { return Get<string>("Path"); } set { Set("Path", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public DateTime UpdateTime { get { return Get<DateTime>("UpdateTime"); } set { Set("UpdateTime", value); } }

        /// <summary>
        /// Static descriptors for building queries against this table. Each Field pairs a column
        /// name with the table name, and all of them are created once, when _ is initialized.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbFiles";
            public static readonly Field All = new Field("*", "tbFiles");
            public static readonly Field ID = new Field("ID", "tbFiles");
            public static readonly Field ColumnID = new Field("ColumnID", "tbFiles");
            public static readonly Field ContentSize = new Field("ContentSize", "tbFiles");
            public static readonly Field Description = new Field("Description", "tbFiles");
            public static readonly Field Enable = new Field("Enable", "tbFiles");
            public static readonly Field Ext = new Field("Ext", "tbFiles");
            public static readonly Field FileName = new Field("FileName", "tbFiles");
            public static readonly Field InputTime = new Field("InputTime", "tbFiles");
            public static readonly Field IsThumb = new Field("IsThumb", "tbFiles");
            public static readonly Field OrderID = new Field("OrderID", "tbFiles");
            public static readonly Field Path = new Field("Path", "tbFiles");
            public static readonly Field Title = new Field("Title", "tbFiles");
            public static readonly Field UpdateTime = new Field("UpdateTime", "tbFiles");
        }
    }
}
