// Entity for table tbAdColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps rows of the tbAdColumn table onto typed properties through the inherited Get and Set.
    /// The nested class _ gives the same columns as Field objects for queries.
    /// </summary>
    [Serializable]
    public class tbAdColumn : Entity
    {
        /// <summary>
        /// Same text as _.TableName below.
        /// </summary>
        public const string Table = "tbAdColumn";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// OrderID and ParentID are non-nullable ints, so callers always get a number from them.
        /// </summary>
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public int ParentID { get { return Get<int>("ParentID"); } set { Set("ParentID", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Field list matching the seven property keys, plus "*" for all columns.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbAdColumn";
            /// <summary>
            /// "*" names every column of tbAdColumn.
            /// </summary>
            public static readonly Field All = new Field("*", "tbAdColumn");
            public static readonly Field ID = new Field("ID", "tbAdColumn");
            public static readonly Field Enable = new Field("Enable", "tbAdColumn");
            public static readonly Field InputTime = new Field("InputTime", "tbAdColumn");
            public static readonly Field OrderID = new Field("OrderID", "tbAdColumn");
            public static readonly Field ParentID = new Field("ParentID", "tbAdColumn");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbAdColumn");
            public static readonly Field Title = new Field("Title", "tbAdColumn");
        }
    }
}
