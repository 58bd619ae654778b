// Entity for table tbWeiXinKeyWord.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Every property passes its own name to Get&lt;T&gt; or Set. The type argument fixes how the
    /// stored value is read back, so Hits and OrderID come back as int and Enable, IsGlobal and
    /// KeyType as bool.
    /// </summary>
    [Serializable]
    public class tbWeiXinKeyWord : Entity
    {
        /// <summary>
        /// Same value as _.TableName below; change both together.
        /// </summary>
        public const string Table = "tbWeiXinKeyWord";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// Hits is a plain int column; nothing in this class changes it by itself, so a caller must
        /// read, change and save it.
        /// </summary>
        public int Hits { get { return Get<int>("Hits"); } set { Set("Hits", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public bool IsGlobal { get { return Get<bool>("IsGlobal"); } set { Set("IsGlobal", value); } }
        public string Keys { get { return Get<string>("Keys"); } set { Set("Keys", value); } }
        /// <summary>
        /// KeyType is stored as a bool, read with Get&lt;bool&gt; like Enable and IsGlobal.
        /// </summary>
        public bool KeyType { get { return Get<bool>("KeyType"); } set { Set("KeyType", value); } }
        public string MTitle { get { return Get<string>("MTitle"); } set { Set("MTitle", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public int UID { get { return Get<int>("UID"); } set { Set("UID", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }

        /// <summary>
        /// Static Field descriptors, each tied to the table name, that queries compare and order
        /// by, e.g. tbWeiXinKeyWord._.Enable == true or tbWeiXinKeyWord._.OrderID.Asc. This is the
        /// form OCache uses with tbJobColumn and tbIMGroup.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbWeiXinKeyWord";
            /// <summary>
            /// All stands for "*", every column of the table.
            /// </summary>
            public static readonly Field All = new Field("*", "tbWeiXinKeyWord");
            public static readonly Field ID = new Field("ID", "tbWeiXinKeyWord");
            public static readonly Field Content = new Field("Content", "tbWeiXinKeyWord");
            public static readonly Field Enable = new Field("Enable", "tbWeiXinKeyWord");
            public static readonly Field Hits = new Field("Hits", "tbWeiXinKeyWord");
            public static readonly Field InputTime = new Field("InputTime", "tbWeiXinKeyWord");
            public static readonly Field IsGlobal = new Field("IsGlobal", "tbWeiXinKeyWord");
            public static readonly Field Keys = new Field("Keys", "tbWeiXinKeyWord");
            public static readonly Field KeyType = new Field("KeyType", "tbWeiXinKeyWord");
            public static readonly Field MTitle = new Field("MTitle", "tbWeiXinKeyWord");
            public static readonly Field OrderID = new Field("OrderID", "tbWeiXinKeyWord");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbWeiXinKeyWord");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbWeiXinKeyWord");
            public static readonly Field Title = new Field("Title", "tbWeiXinKeyWord");
            public static readonly Field UID = new Field("UID", "tbWeiXinKeyWord");
            public static readonly Field URL = new Field("URL", "tbWeiXinKeyWord");
        }
    }
}
