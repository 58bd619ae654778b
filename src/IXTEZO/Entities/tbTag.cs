// Entity for table tbTag.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Gives typed access to one tbTag row through the base Entity's Get&lt;T&gt; and Set, keyed by
    /// each column's name.
    /// </summary>
    [Serializable]
    public class tbTag : Entity
    {
        public const string Table = "tbTag";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// Hits is an int. Writing tag.Hits++ compiles to Get&lt;int&gt;("Hits") followed by
        /// Set("Hits", result), so a value of 41 becomes a Set of 42 on this object.
        /// </summary>
        public int Hits { get { return Get<int>("Hits"); } set { Set("Hits", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// The key "isTop" begins in lower case, and the Field in _ uses the same spelling. A key
        /// written as "IsTop" would not match it.
        /// </summary>
        public bool isTop { get { return Get<bool>("isTop"); } set { Set("isTop", value); } }
        /// <summary>
        /// Len is an int read with Get&lt;int&gt;. Nothing here derives it from Title or ShortDesc,
        /// so it changes only when assigned.
        /// </summary>
        public int Len { get { return Get<int>("Len"); } set { Set("Len", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }

        /// <summary>
        /// Field descriptors for each tbTag column, plus All pairing "*" with the table name. Every
        /// string must match its property key exactly, case included.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbTag";
            public static readonly Field All = new Field("*", "tbTag");
            public static readonly Field ID = new Field("ID", "tbTag");
            public static readonly Field ColumnID = new Field("ColumnID", "tbTag");
            public static readonly Field Enable = new Field("Enable", "tbTag");
            public static readonly Field Hits = new Field("Hits", "tbTag");
            public static readonly Field InputTime = new Field("InputTime", "tbTag");
            public static readonly Field isTop = new Field("isTop", "tbTag");
            public static readonly Field Len = new Field("Len", "tbTag");
            public static readonly Field OrderID = new Field("OrderID", "tbTag");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbTag");
            public static readonly Field Title = new Field("Title", "tbTag");
            public static readonly Field URL = new Field("URL", "tbTag");
        }
    }
}
