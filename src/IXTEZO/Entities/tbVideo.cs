// Entity for table tbVideo.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed view of one tbVideo row. Each property reads and writes the Entity base under a key
    /// equal to its name, so the class holds no state of its own.
    /// </summary>
    [Serializable]
    public class tbVideo : Entity
    {
        /// <summary>
        /// Same text as _.TableName and every Field's table argument, so they must change together.
        /// </summary>
        public const string Table = "tbVideo";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// This class applies no range check to Height or Width. Any int, including zero or a
        /// negative number, is handed to Set as given.
        /// </summary>
        public int Height { get { return Get<int>("Height"); } set { Set("Height", value); } }
        /// <summary>
        /// Hits is a plain settable int. Counting a view means reading it, adding one and setting
        /// it back, and this class does nothing to make that read-then-write atomic.
        /// </summary>
        public int Hits { get { return Get<int>("Hits"); } set { Set("Hits", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string KeyName { get { return Get<string>("KeyName"); } set { Set("KeyName", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        /// <summary>
        /// ShowMode is stored as a raw int, and this class defines no named values for it.
        /// </summary>
        public int ShowMode { get { return Get<int>("ShowMode"); } set { Set("ShowMode", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        /// <summary>
        /// URL, VideoCode and VideoURL are three separate string columns with their own keys.
        /// Setting one never updates the others.
        /// </summary>
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }
        public string VideoCode { get { return Get<string>("VideoCode"); } set { Set("VideoCode", value); } }
        public string VideoURL { get { return Get<string>("VideoURL"); } set { Set("VideoURL", value); } }
        public int Width { get { return Get<int>("Width"); } set { Set("Width", value); } }

        /// <summary>
        /// Field descriptors for the tbVideo columns. All uses "*" as its column name, and each
        /// other entry repeats the key used by the matching property above, so renaming a column
        /// means editing both places.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbVideo";
            public static readonly Field All = new Field("*", "tbVideo");
            public static readonly Field ID = new Field("ID", "tbVideo");
            public static readonly Field ColumnID = new Field("ColumnID", "tbVideo");
            public static readonly Field Enable = new Field("Enable", "tbVideo");
            public static readonly Field Height = new Field("Height", "tbVideo");
            public static readonly Field Hits = new Field("Hits", "tbVideo");
            public static readonly Field InputTime = new Field("InputTime", "tbVideo");
            public static readonly Field KeyName = new Field("KeyName", "tbVideo");
            public static readonly Field OrderID = new Field("OrderID", "tbVideo");
            public static readonly Field PhotoName = new Field("PhotoName", "tbVideo");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbVideo");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbVideo");
            public static readonly Field ShowMode = new Field("ShowMode", "tbVideo");
            public static readonly Field Title = new Field("Title", "tbVideo");
            public static readonly Field URL = new Field("URL", "tbVideo");
            public static readonly Field VideoCode = new Field("VideoCode", "tbVideo");
            public static readonly Field VideoURL = new Field("VideoURL", "tbVideo");
            public static readonly Field Width = new Field("Width", "tbVideo");
        }
    }
}
