// Entity for table tbEmailTrafficColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps one row of the tbEmailTrafficColumn table onto three typed properties through the
    /// inherited Get&lt;T&gt; and Set keyed by column name. The nested class _ gives the matching
    /// Field objects.
    /// </summary>
    [Serializable]
    public class tbEmailTrafficColumn : Entity
    {
        public const string Table = "tbEmailTrafficColumn";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Traffic is a plain int column; this class places no range on it.
        /// </summary>
        public int Traffic { get { return Get<int>("Traffic"); } set { Set("Traffic", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }

        public static class _
        {
            public const string TableName = "tbEmailTrafficColumn";
            public static readonly Field All = new Field("*", "tbEmailTrafficColumn");
            public static readonly Field ID = new Field("ID", "tbEmailTrafficColumn");
            public static readonly Field Traffic = new Field("Traffic", "tbEmailTrafficColumn");
            public static readonly Field Enable = new Field("Enable", "tbEmailTrafficColumn");
        }
    }
}
