// Entity for table tbWeiXinSource.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Each property's getter and setter pass the same column name to the Entity base, and the type
    /// argument (string, int or DateTime) decides how the value is read back.
    /// </summary>
    [Serializable]
    public class tbWeiXinSource : Entity
    {
        public const string Table = "tbWeiXinSource";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string MediaID { get { return Get<string>("MediaID"); } set { Set("MediaID", value); } }
        public string MediaType { get { return Get<string>("MediaType"); } set { Set("MediaType", value); } }
        /// <summary>
        /// OverdueTime is a second DateTime column beside InputTime; this class does not compare
        /// the two itself.
        /// </summary>
        public DateTime OverdueTime { get { return Get<DateTime>("OverdueTime"); } set { Set("OverdueTime", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public int UID { get { return Get<int>("UID"); } set { Set("UID", value); } }

        /// <summary>
        /// Field descriptors for queries on tbWeiXinSource, with All for "*".
        /// </summary>
        public static class _
        {
            public const string TableName = "tbWeiXinSource";
            public static readonly Field All = new Field("*", "tbWeiXinSource");
            public static readonly Field ID = new Field("ID", "tbWeiXinSource");
            public static readonly Field Content = new Field("Content", "tbWeiXinSource");
            public static readonly Field InputTime = new Field("InputTime", "tbWeiXinSource");
            public static readonly Field MediaID = new Field("MediaID", "tbWeiXinSource");
            public static readonly Field MediaType = new Field("MediaType", "tbWeiXinSource");
            public static readonly Field OverdueTime = new Field("OverdueTime", "tbWeiXinSource");
            public static readonly Field Title = new Field("Title", "tbWeiXinSource");
            public static readonly Field UID = new Field("UID", "tbWeiXinSource");
        }
    }
}
