// Entity for table tbMyFavoritesColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Entity for tbMyFavoritesColumn rows with nine columns, each read and written by name through
    /// the base Entity.
    /// </summary>
    [Serializable]
    public class tbMyFavoritesColumn : Entity
    {
        public const string Table = "tbMyFavoritesColumn";

        /// <summary>
        /// ID and FolderID are separate int columns, and this class keeps no relation between them.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public bool Flag { get { return Get<bool>("Flag"); } set { Set("Flag", value); } }
        public int FolderID { get { return Get<int>("FolderID"); } set { Set("FolderID", value); } }
        public string FolderName { get { return Get<string>("FolderName"); } set { Set("FolderName", value); } }
        /// <summary>
        /// FriendNum is a stored int that is set and returned as given, not computed by this class.
        /// </summary>
        public int FriendNum { get { return Get<int>("FriendNum"); } set { Set("FriendNum", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// isSystem and Flag are independent bools. The key "isSystem" keeps its lower-case start
        /// to match the column.
        /// </summary>
        public bool isSystem { get { return Get<bool>("isSystem"); } set { Set("isSystem", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// The key is "UserName" with a capital N, unlike "Username" on tbInviteLog. Each key must
        /// match its own table's column exactly.
        /// </summary>
        public string UserName { get { return Get<string>("UserName"); } set { Set("UserName", value); } }

        /// <summary>
        /// Field descriptors for all nine columns plus All ("*"), tied to "tbMyFavoritesColumn" and
        /// kept in step with the property keys.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbMyFavoritesColumn";
            public static readonly Field All = new Field("*", "tbMyFavoritesColumn");
            public static readonly Field ID = new Field("ID", "tbMyFavoritesColumn");
            public static readonly Field Flag = new Field("Flag", "tbMyFavoritesColumn");
            public static readonly Field FolderID = new Field("FolderID", "tbMyFavoritesColumn");
            public static readonly Field FolderName = new Field("FolderName", "tbMyFavoritesColumn");
            public static readonly Field FriendNum = new Field("FriendNum", "tbMyFavoritesColumn");
            public static readonly Field InputTime = new Field("InputTime", "tbMyFavoritesColumn");
            public static readonly Field isSystem = new Field("isSystem", "tbMyFavoritesColumn");
            public static readonly Field OrderID = new Field("OrderID", "tbMyFavoritesColumn");
            public static readonly Field UserName = new Field("UserName", "tbMyFavoritesColumn");
        }
    }
}
