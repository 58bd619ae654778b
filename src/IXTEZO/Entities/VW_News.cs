// Entity for view VW_News.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed wrapper over one row of VW_News, the widest news projection. It carries page and
    /// detail-page URLs, photo and mobile paths, two DateTime values, four bool flags, counters,
    /// and the owning column's ID and name. Each property passes one literal key to the inherited
    /// Get&lt;T&gt; or Set.
    /// </summary>
    [Serializable]
    public class VW_News : Entity
    {
        /// <summary>
        /// Table and _.TableName hold the same text in two separate literals, and they have to be
        /// kept equal.
        /// </summary>
        public const string Table = "VW_News";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// The property, its key and the Field in _ are all spelled DetaiPageURL. All three must
        /// stay identical for the property and the field to name the same column.
        /// </summary>
        public string DetaiPageURL { get { return Get<string>("DetaiPageURL"); } set { Set("DetaiPageURL", value); } }
        public string PageURL { get { return Get<string>("PageURL"); } set { Set("PageURL", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        /// <summary>
        /// ShowTime and InputTime are separate DateTime keys. This class neither compares nor
        /// orders them, so setting one leaves the other unchanged.
        /// </summary>
        public DateTime ShowTime { get { return Get<DateTime>("ShowTime"); } set { Set("ShowTime", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        /// <summary>
        /// ColumnName is stored next to ColumnID, so one row carries both the column's int key and
        /// its name.
        /// </summary>
        public string ColumnName { get { return Get<string>("ColumnName"); } set { Set("ColumnName", value); } }
        public int Delay { get { return Get<int>("Delay"); } set { Set("Delay", value); } }
        /// <summary>
        /// Enable, isBest, isCommend and isTop are independent bools read through Get&lt;bool&gt;.
        /// The class enforces no rule among them, so any combination, such as isTop true with
        /// Enable false, can be set.
        /// </summary>
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// Hits, Delay and OrderID are stored exactly as given. No range is checked here, so zero
        /// or negative values pass through unchanged.
        /// </summary>
        public int Hits { get { return Get<int>("Hits"); } set { Set("Hits", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public bool isBest { get { return Get<bool>("isBest"); } set { Set("isBest", value); } }
        public bool isCommend { get { return Get<bool>("isCommend"); } set { Set("isCommend", value); } }
        public bool isTop { get { return Get<bool>("isTop"); } set { Set("isTop", value); } }
        public string MobilePath { get { return Get<string>("MobilePath"); } set { Set("MobilePath", value); } }
        /// <summary>
        /// MPageURL and MobilePath are keys separate from PageURL and PhotoPath. Setting the
        /// desktop value never fills in the mobile one.
        /// </summary>
        public string MPageURL { get { return Get<string>("MPageURL"); } set { Set("MPageURL", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string sid { get { return Get<string>("sid"); } set { Set("sid", value); } }

        /// <summary>
        /// _ mirrors the properties one to one, in the same order and with the same name literals.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_News";
            public static readonly Field All = new Field("*", "VW_News");
            public static readonly Field ID = new Field("ID", "VW_News");
            public static readonly Field DetaiPageURL = new Field("DetaiPageURL", "VW_News");
            public static readonly Field PageURL = new Field("PageURL", "VW_News");
            public static readonly Field PhotoPath = new Field("PhotoPath", "VW_News");
            public static readonly Field ShortDesc = new Field("ShortDesc", "VW_News");
            public static readonly Field ShowTime = new Field("ShowTime", "VW_News");
            public static readonly Field Title = new Field("Title", "VW_News");
            public static readonly Field ColumnID = new Field("ColumnID", "VW_News");
            public static readonly Field ColumnName = new Field("ColumnName", "VW_News");
            public static readonly Field Delay = new Field("Delay", "VW_News");
            public static readonly Field Enable = new Field("Enable", "VW_News");
            public static readonly Field Hits = new Field("Hits", "VW_News");
            public static readonly Field InputTime = new Field("InputTime", "VW_News");
            public static readonly Field isBest = new Field("isBest", "VW_News");
            public static readonly Field isCommend = new Field("isCommend", "VW_News");
            public static readonly Field isTop = new Field("isTop", "VW_News");
            public static readonly Field MobilePath = new Field("MobilePath", "VW_News");
            public static readonly Field MPageURL = new Field("MPageURL", "VW_News");
            public static readonly Field OrderID = new Field("OrderID", "VW_News");
            /// <summary>
            /// The last Field uses the lowercase name sid, matching the property key above.
            /// </summary>
            public static readonly Field sid = new Field("sid", "VW_News");
        }
    }
}
