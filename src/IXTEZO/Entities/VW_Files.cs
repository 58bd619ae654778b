// Entity for view VW_Files.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// The base class Entity must be serializable too, or serializing this class fails.
    /// </summary>
    [Serializable]
    public class VW_Files : Entity
    {
        /// <summary>
        /// Kept equal to _.TableName; as a const, its value is copied into callers at compile time.
        /// </summary>
        public const string Table = "VW_Files";

        /// <summary>
        /// Get&lt;T&gt; and Set from Entity hold the values under the exact column-name strings
        /// used below.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string Path { get { return Get<string>("Path"); } set { Set("Path", value); } }
        public string sid { get { return Get<string>("sid"); } set { Set("sid", value); } }

        /// <summary>
        /// Five column Fields plus a wildcard, each repeating the view name literally. Add or
        /// rename them together with the properties.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_Files";
            public static readonly Field All = new Field("*", "VW_Files");
            public static readonly Field ID = new Field("ID", "VW_Files");
            public static readonly Field InputTime = new Field("InputTime", "VW_Files");
            public static readonly Field OrderID = new Field("OrderID", "VW_Files");
            public static readonly Field Path = new Field("Path", "VW_Files");
            public static readonly Field sid = new Field("sid", "VW_Files");
        }
    }
}
