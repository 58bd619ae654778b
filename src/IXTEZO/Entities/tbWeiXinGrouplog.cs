// Entity for table tbWeiXinGrouplog.
using System;
using BlueCrystal.Data;
namespace IXTEZO.Entities
{
    /// <summary>
    /// Each property reads or writes its own column through the Entity base's Get and Set, keyed by
    /// a string equal to the property name, so renaming one without the other breaks the link.
    /// </summary>
    [Serializable]
    public class tbWeiXinGrouplog : Entity
    {
        /// <summary>
        /// Table holds the same name as _.TableName; the two are kept equal by hand.
        /// </summary>
        public const string Table = "tbWeiXinGrouplog";
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        public string GroupID { get { return Get<string>("GroupID"); } set { Set("GroupID", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int UID { get { return Get<int>("UID"); } set { Set("UID", value); } }
        /// <summary>
        /// Column descriptors for queries, one per column plus All for "*". OCache builds queries
        /// on other tables the same way, as From&lt;T&gt;().Where(T._.Column == value).
        /// </summary>
        public static class _
        {
            public const string TableName = "tbWeiXinGrouplog";
            public static readonly Field All = new Field("*", "tbWeiXinGrouplog");
            public static readonly Field ID = new Field("ID", "tbWeiXinGrouplog");
            public static readonly Field Content = new Field("Content", "tbWeiXinGrouplog");
            public static readonly Field GroupID = new Field("GroupID", "tbWeiXinGrouplog");
            public static readonly Field InputTime = new Field("InputTime", "tbWeiXinGrouplog");
            public static readonly Field UID = new Field("UID", "tbWeiXinGrouplog");
        }
    }
}
