// Entity for table tbWeiXinNews.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Every property reads or writes the column whose name it passes as a string to Get&lt;T&gt;
    /// or Set, so property names and column strings must stay equal.
    /// </summary>
    [Serializable]
    public class tbWeiXinNews : Entity
    {
        /// <summary>
        /// Matches _.TableName below; the two strings are kept in step by hand.
        /// </summary>
        public const string Table = "tbWeiXinNews";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Author { get { return Get<string>("Author"); } set { Set("Author", value); } }
        public string BaseURL { get { return Get<string>("BaseURL"); } set { Set("BaseURL", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// IsCoverPic is a bool column read with Get&lt;bool&gt;.
        /// </summary>
        public bool IsCoverPic { get { return Get<bool>("IsCoverPic"); } set { Set("IsCoverPic", value); } }
        /// <summary>
        /// PhotoMediaID and PhotoPath are two separate string columns; setting one does not touch
        /// the other.
        /// </summary>
        public string PhotoMediaID { get { return Get<string>("PhotoMediaID"); } set { Set("PhotoMediaID", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        /// <summary>
        /// PID is a string column, not an int like ID.
        /// </summary>
        public string PID { get { return Get<string>("PID"); } set { Set("PID", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public int UID { get { return Get<int>("UID"); } set { Set("UID", value); } }

        /// <summary>
        /// Query descriptors for every column of tbWeiXinNews, each built with the column name and
        /// the table name. Queries compare and order by them in the way OCache does for its own
        /// tables.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbWeiXinNews";
            public static readonly Field All = new Field("*", "tbWeiXinNews");
            public static readonly Field ID = new Field("ID", "tbWeiXinNews");
            public static readonly Field Author = new Field("Author", "tbWeiXinNews");
            public static readonly Field BaseURL = new Field("BaseURL", "tbWeiXinNews");
            public static readonly Field Content = new Field("Content", "tbWeiXinNews");
            public static readonly Field InputTime = new Field("InputTime", "tbWeiXinNews");
            public static readonly Field IsCoverPic = new Field("IsCoverPic", "tbWeiXinNews");
            public static readonly Field PhotoMediaID = new Field("PhotoMediaID", "tbWeiXinNews");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbWeiXinNews");
            public static readonly Field PID = new Field("PID", "tbWeiXinNews");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbWeiXinNews");
            public static readonly Field Title = new Field("Title", "tbWeiXinNews");
            public static readonly Field UID = new Field("UID", "tbWeiXinNews");
        }
    }
}
