// Entity for view VW_ProductAttributeColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed wrapper over one row of VW_ProductAttributeColumn, holding only ID, Enable, OrderID
    /// and sid. Each property reads and writes the inherited Entity storage under a key equal to
    /// its own name.
    /// </summary>
    [Serializable]
    public class VW_ProductAttributeColumn : Entity
    {
        public const string Table = "VW_ProductAttributeColumn";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// OrderID is stored as given. This class imposes no ordering and no uniqueness across
        /// rows.
        /// </summary>
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string sid { get { return Get<string>("sid"); } set { Set("sid", value); } }

        /// <summary>
        /// These Fields name VW_ProductAttributeColumn as their view, so they are not
        /// interchangeable with the same-named Fields of VW_ProjectAttributeColumn.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_ProductAttributeColumn";
            public static readonly Field All = new Field("*", "VW_ProductAttributeColumn");
            public static readonly Field ID = new Field("ID", "VW_ProductAttributeColumn");
            public static readonly Field Enable = new Field("Enable", "VW_ProductAttributeColumn");
            public static readonly Field OrderID = new Field("OrderID", "VW_ProductAttributeColumn");
            public static readonly Field sid = new Field("sid", "VW_ProductAttributeColumn");
        }
    }
}
