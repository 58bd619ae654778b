// Entity for table tbAd.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps rows of the tbAd table onto typed properties. Each property reads and writes a single
    /// column by key through the inherited Get and Set. The nested class _ lists the same columns
    /// as Field objects tied to "tbAd", so query code can refer to them without spelling the
    /// strings. A new column needs both a property and a Field with an identical key, or the two
    /// paths will see different columns.
    /// </summary>
    [Serializable]
    public class tbAd : Entity
    {
        /// <summary>
        /// Equal to _.TableName; the two are separate literals and must be edited together.
        /// </summary>
        public const string Table = "tbAd";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// ColumnID is a non-nullable int. This class holds only the number and does not load any
        /// related row.
        /// </summary>
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// StartDate and EndDate are non-nullable DateTime values, so callers always get a date.
        /// This class does not compare them or check that one comes before the other.
        /// </summary>
        public DateTime EndDate { get { return Get<DateTime>("EndDate"); } set { Set("EndDate", value); } }
        public int Height { get { return Get<int>("Height"); } set { Set("Height", value); } }
        /// <summary>
        /// Hits is a plain int. This class only reads and writes it; any counting happens wherever
        /// Set is called with a new value.
        /// </summary>
        public int Hits { get { return Get<int>("Hits"); } set { Set("Hits", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// The JS column is carried as an uninterpreted string.
        /// </summary>
        public string JS { get { return Get<string>("JS"); } set { Set("JS", value); } }
        public string KeyName { get { return Get<string>("KeyName"); } set { Set("KeyName", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// Photo is an int, while PhotoName and PhotoPath are strings. The three are read and
        /// written independently, with no check tying them together.
        /// </summary>
        public int Photo { get { return Get<int>("Photo"); } set { Set("Photo", value); } }
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        /// <summary>
        /// This key is "shortDesc" with a lowercase s, unlike the "ShortDesc" used in other types.
        /// Keep it as it stands, both here and in the Field below.
        /// </summary>
        public string shortDesc { get { return Get<string>("shortDesc"); } set { Set("shortDesc", value); } }
        public DateTime StartDate { get { return Get<DateTime>("StartDate"); } set { Set("StartDate", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }
        /// <summary>
        /// Width and Height are ints, passed through unchanged in either direction.
        /// </summary>
        public int Width { get { return Get<int>("Width"); } set { Set("Width", value); } }

        /// <summary>
        /// Field objects for query building; each entry repeats a property key and pairs it with
        /// "tbAd".
        /// </summary>
        public static class _
        {
            public const string TableName = "tbAd";
            /// <summary>
            /// "*" in the column slot names every column of tbAd.
            /// </summary>
            public static readonly Field All = new Field("*", "tbAd");
            public static readonly Field ID = new Field("ID", "tbAd");
            public static readonly Field ColumnID = new Field("ColumnID", "tbAd");
            public static readonly Field Enable = new Field("Enable", "tbAd");
            public static readonly Field EndDate = new Field("EndDate", "tbAd");
            public static readonly Field Height = new Field("Height", "tbAd");
            public static readonly Field Hits = new Field("Hits", "tbAd");
            public static readonly Field InputTime = new Field("InputTime", "tbAd");
            public static readonly Field JS = new Field("JS", "tbAd");
            public static readonly Field KeyName = new Field("KeyName", "tbAd");
            public static readonly Field OrderID = new Field("OrderID", "tbAd");
            public static readonly Field Photo = new Field("Photo", "tbAd");
            public static readonly Field PhotoName = new Field("PhotoName", "tbAd");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbAd");
            public static readonly Field shortDesc = new Field("shortDesc", "tbAd");
            public static readonly Field StartDate = new Field("StartDate", "tbAd");
            public static readonly Field Title = new Field("Title", "tbAd");
            public static readonly Field URL = new Field("URL", "tbAd");
            public static readonly Field Width = new Field("Width", "tbAd");
        }
    }
}
