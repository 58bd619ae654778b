// Entity for table tbWeiPage.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed view of one tbWeiPage row. Every property reads and writes the Entity base with its
    /// own name as key, so adding a column means adding both a property here and a Field in the
    /// nested class.
    /// </summary>
    [Serializable]
    public class tbWeiPage : Entity
    {
        /// <summary>
        /// Same text as _.TableName and the table argument of each Field below, so all of them must
        /// change together.
        /// </summary>
        public const string Table = "tbWeiPage";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// AddFooter, AddHead, AddKefu and AddLiuYan are four independent bool columns. This class
        /// imposes no relation among them, so any combination can be set.
        /// </summary>
        public bool AddFooter { get { return Get<bool>("AddFooter"); } set { Set("AddFooter", value); } }
        public bool AddHead { get { return Get<bool>("AddHead"); } set { Set("AddHead", value); } }
        public bool AddKefu { get { return Get<bool>("AddKefu"); } set { Set("AddKefu", value); } }
        public bool AddLiuYan { get { return Get<bool>("AddLiuYan"); } set { Set("AddLiuYan", value); } }
        /// <summary>
        /// Content, MetaDescription, MetaKeyword, PageTitle and QrCode are passed to Set as given.
        /// This class neither trims nor encodes them, nor checks their length.
        /// </summary>
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// Hits is a plain settable int. Counting a view takes a read, an add and a Set call, and
        /// this class does not make that sequence atomic.
        /// </summary>
        public int Hits { get { return Get<int>("Hits"); } set { Set("Hits", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string MetaDescription { get { return Get<string>("MetaDescription"); } set { Set("MetaDescription", value); } }
        public string MetaKeyword { get { return Get<string>("MetaKeyword"); } set { Set("MetaKeyword", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// PageTitle and Title are distinct columns with their own keys, so changing one never
        /// changes the other.
        /// </summary>
        public string PageTitle { get { return Get<string>("PageTitle"); } set { Set("PageTitle", value); } }
        public string QrCode { get { return Get<string>("QrCode"); } set { Set("QrCode", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }

        /// <summary>
        /// Field descriptors for tbWeiPage. All pairs "*" with the table name for every column, and
        /// each other entry uses the same text as the matching property's key.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbWeiPage";
            public static readonly Field All = new Field("*", "tbWeiPage");
            public static readonly Field ID = new Field("ID", "tbWeiPage");
            public static readonly Field AddFooter = new Field("AddFooter", "tbWeiPage");
            public static readonly Field AddHead = new Field("AddHead", "tbWeiPage");
            public static readonly Field AddKefu = new Field("AddKefu", "tbWeiPage");
            public static readonly Field AddLiuYan = new Field("AddLiuYan", "tbWeiPage");
            public static readonly Field Content = new Field("Content", "tbWeiPage");
            public static readonly Field Enable = new Field("Enable", "tbWeiPage");
            public static readonly Field Hits = new Field("Hits", "tbWeiPage");
            public static readonly Field InputTime = new Field("InputTime", "tbWeiPage");
            public static readonly Field MetaDescription = new Field("MetaDescription", "tbWeiPage");
            public static readonly Field MetaKeyword = new Field("MetaKeyword", "tbWeiPage");
            public static readonly Field OrderID = new Field("OrderID", "tbWeiPage");
            public static readonly Field PageTitle = new Field("PageTitle", "tbWeiPage");
            public static readonly Field QrCode = new Field("QrCode", "tbWeiPage");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbWeiPage");
            public static readonly Field Title = new Field("Title", "tbWeiPage");
            public static readonly Field URL = new Field("URL", "tbWeiPage");
        }
    }
}
