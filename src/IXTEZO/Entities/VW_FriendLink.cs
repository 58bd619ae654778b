// Entity for view VW_FriendLink.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Serializing needs Entity to be serializable as well.
    /// </summary>
    [Serializable]
    public class VW_FriendLink : Entity
    {
        /// <summary>
        /// Must stay equal to _.TableName. Changing this const requires recompiling any assembly
        /// that reads it.
        /// </summary>
        public const string Table = "VW_FriendLink";

        /// <summary>
        /// Values live in Entity, reached through Get&lt;T&gt; and Set under the property's exact
        /// name. The key text, the property and the Field below must agree letter for letter.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string ColumnName { get { return Get<string>("ColumnName"); } set { Set("ColumnName", value); } }
        /// <summary>
        /// Enable is a plain bool, so it has only two states, unlike a bool? column.
        /// </summary>
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }

        /// <summary>
        /// Seven column Fields matching the seven properties, plus All. The view name is repeated
        /// as a literal in each one.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_FriendLink";
            /// <summary>
            /// "*" stands for every column of the view.
            /// </summary>
            public static readonly Field All = new Field("*", "VW_FriendLink");
            public static readonly Field ID = new Field("ID", "VW_FriendLink");
            public static readonly Field ColumnName = new Field("ColumnName", "VW_FriendLink");
            public static readonly Field Enable = new Field("Enable", "VW_FriendLink");
            public static readonly Field OrderID = new Field("OrderID", "VW_FriendLink");
            public static readonly Field PhotoPath = new Field("PhotoPath", "VW_FriendLink");
            public static readonly Field Title = new Field("Title", "VW_FriendLink");
            public static readonly Field URL = new Field("URL", "VW_FriendLink");
        }
    }
}
