// Entity for table tbEndingColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps one row of the tbEndingColumn table onto typed properties, each stored through the
    /// inherited Get&lt;T&gt; and Set under its column name. The nested class _ mirrors every
    /// column as a Field tagged with the table name, plus a "*" Field. Property keys and Field
    /// names must match the column names exactly.
    /// </summary>
    [Serializable]
    public class tbEndingColumn : Entity
    {
        /// <summary>
        /// Duplicates _.TableName; both constants and every Field literal must change together.
        /// </summary>
        public const string Table = "tbEndingColumn";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// InputTime is a non-nullable DateTime, so it cannot be set to null.
        /// </summary>
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Each Field pairs a column name with "tbEndingColumn", one per property above, plus the
        /// "*" All Field.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbEndingColumn";
            public static readonly Field All = new Field("*", "tbEndingColumn");
            public static readonly Field ID = new Field("ID", "tbEndingColumn");
            public static readonly Field Enable = new Field("Enable", "tbEndingColumn");
            public static readonly Field InputTime = new Field("InputTime", "tbEndingColumn");
            public static readonly Field OrderID = new Field("OrderID", "tbEndingColumn");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbEndingColumn");
            public static readonly Field Title = new Field("Title", "tbEndingColumn");
        }
    }
}
