// Entity for table tbProductModel.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Row object for tbProductModel. Its three properties read and write the inherited Entity
    /// store, keyed by column name.
    /// </summary>
    [Serializable]
    public class tbProductModel : Entity
    {
        /// <summary>
        /// This constant is compiled into callers and must equal _.TableName and the table string
        /// in each Field.
        /// </summary>
        public const string Table = "tbProductModel";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }

        /// <summary>
        /// Column descriptors for building queries. Each Field pairs a column name with the literal
        /// table name.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbProductModel";
            /// <summary>
            /// All passes "*" as its column name, the SQL wildcard for every column, instead of one
            /// named column.
            /// </summary>
            public static readonly Field All = new Field("*", "tbProductModel");
            public static readonly Field ID = new Field("ID", "tbProductModel");
            public static readonly Field Title = new Field("Title", "tbProductModel");
            public static readonly Field Enable = new Field("Enable", "tbProductModel");
        }
    }
}
