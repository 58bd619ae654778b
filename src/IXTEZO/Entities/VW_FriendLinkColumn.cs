// Entity for view VW_FriendLinkColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// The base class Entity also needs to be serializable for this type to serialize.
    /// </summary>
    [Serializable]
    public class VW_FriendLinkColumn : Entity
    {
        /// <summary>
        /// Mirrors _.TableName, and the two strings must stay identical. The const is compiled into
        /// callers.
        /// </summary>
        public const string Table = "VW_FriendLinkColumn";

        /// <summary>
        /// Each key passed to Get&lt;T&gt; and Set is the exact column name. The matching Field in
        /// _ uses the same string.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// ParentID is a non-nullable int, so this property always yields an int and never null.
        /// </summary>
        public int ParentID { get { return Get<int>("ParentID"); } set { Set("ParentID", value); } }
        public string ReName { get { return Get<string>("ReName"); } set { Set("ReName", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string sid { get { return Get<string>("sid"); } set { Set("sid", value); } }

        /// <summary>
        /// Five column Fields and a wildcard, kept in step with the properties above.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_FriendLinkColumn";
            public static readonly Field All = new Field("*", "VW_FriendLinkColumn");
            public static readonly Field ID = new Field("ID", "VW_FriendLinkColumn");
            public static readonly Field ParentID = new Field("ParentID", "VW_FriendLinkColumn");
            public static readonly Field ReName = new Field("ReName", "VW_FriendLinkColumn");
            public static readonly Field ShortDesc = new Field("ShortDesc", "VW_FriendLinkColumn");
            public static readonly Field sid = new Field("sid", "VW_FriendLinkColumn");
        }
    }
}
