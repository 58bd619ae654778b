// Entity for table tbProjectDetailExtend.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Gives typed access to one tbProjectDetailExtend row. Each property setter passes its value
    /// to the base Entity's Set under a column-name string, and the getter reads it back with
    /// Get&lt;T&gt; under the same string, so a getter and setter agree only while both literals
    /// match. [Serializable] lets runtime formatters copy instances, and that also needs Entity and
    /// whatever it holds to be serializable.
    /// </summary>
    [Serializable]
    public class tbProjectDetailExtend : Entity
    {
        public const string Table = "tbProjectDetailExtend";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public int ProjectID { get { return Get<int>("ProjectID"); } set { Set("ProjectID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Holds one static Field per column. Each pairs a column name with this table's name, and
        /// All pairs the SQL wildcard "*" with it. Every name here must equal the key its property
        /// uses above, or the descriptor and the property refer to different columns.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbProjectDetailExtend";
            public static readonly Field All = new Field("*", "tbProjectDetailExtend");
            public static readonly Field ID = new Field("ID", "tbProjectDetailExtend");
            public static readonly Field Content = new Field("Content", "tbProjectDetailExtend");
            public static readonly Field InputTime = new Field("InputTime", "tbProjectDetailExtend");
            public static readonly Field OrderID = new Field("OrderID", "tbProjectDetailExtend");
            public static readonly Field ProjectID = new Field("ProjectID", "tbProjectDetailExtend");
            public static readonly Field Title = new Field("Title", "tbProjectDetailExtend");
        }
    }
}
