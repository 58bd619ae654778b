// Entity for table tbProjectAttribute.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Row object for tbProjectAttribute. It holds two int columns, KeyNameID and ProductID, plus
    /// the string KeyValue, and the class enforces no link between them and any other table.
    /// </summary>
    [Serializable]
    public class tbProjectAttribute : Entity
    {
        /// <summary>
        /// This constant is inlined into callers at compile time and must match _.TableName and
        /// each Field's table argument.
        /// </summary>
        public const string Table = "tbProjectAttribute";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int KeyNameID { get { return Get<int>("KeyNameID"); } set { Set("KeyNameID", value); } }
        /// <summary>
        /// KeyValue is stored verbatim as a string, whatever the column type it describes
        /// elsewhere.
        /// </summary>
        public string KeyValue { get { return Get<string>("KeyValue"); } set { Set("KeyValue", value); } }
        public int ProductID { get { return Get<int>("ProductID"); } set { Set("ProductID", value); } }

        /// <summary>
        /// Static descriptors built once on first use. The column strings must equal the property
        /// keys above.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbProjectAttribute";
            public static readonly Field All = new Field("*", "tbProjectAttribute");
            public static readonly Field ID = new Field("ID", "tbProjectAttribute");
            public static readonly Field InputTime = new Field("InputTime", "tbProjectAttribute");
            public static readonly Field KeyNameID = new Field("KeyNameID", "tbProjectAttribute");
            public static readonly Field KeyValue = new Field("KeyValue", "tbProjectAttribute");
            public static readonly Field ProductID = new Field("ProductID", "tbProjectAttribute");
        }
    }
}
