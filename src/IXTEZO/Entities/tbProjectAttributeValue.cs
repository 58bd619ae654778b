// Entity for table tbProjectAttributeValue.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Row object for tbProjectAttributeValue. It holds a title, a short description, an optional
    /// small photo name and path, and ordering and parent ints, all under column-name keys.
    /// </summary>
    [Serializable]
    public class tbProjectAttributeValue : Entity
    {
        /// <summary>
        /// This constant is inlined into callers at compile time and must stay equal to _.TableName
        /// and to each Field's table argument.
        /// </summary>
        public const string Table = "tbProjectAttributeValue";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// OrderID and ParentID are int with no range or existence check in this class, so zero and
        /// negative values pass through.
        /// </summary>
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public int ParentID { get { return Get<int>("ParentID"); } set { Set("ParentID", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        /// <summary>
        /// SmallPhotoName and SmallPhotoPath are separate strings. Setting one never updates the
        /// other, and neither is checked against the file system here.
        /// </summary>
        public string SmallPhotoName { get { return Get<string>("SmallPhotoName"); } set { Set("SmallPhotoName", value); } }
        public string SmallPhotoPath { get { return Get<string>("SmallPhotoPath"); } set { Set("SmallPhotoPath", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Column descriptors for queries. Each Field pairs the column string used by a property
        /// above with the literal table name.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbProjectAttributeValue";
            /// <summary>
            /// All uses "*", the SQL wildcard for every column of the table.
            /// </summary>
            public static readonly Field All = new Field("*", "tbProjectAttributeValue");
            public static readonly Field ID = new Field("ID", "tbProjectAttributeValue");
            public static readonly Field Enable = new Field("Enable", "tbProjectAttributeValue");
            public static readonly Field InputTime = new Field("InputTime", "tbProjectAttributeValue");
            public static readonly Field OrderID = new Field("OrderID", "tbProjectAttributeValue");
            public static readonly Field ParentID = new Field("ParentID", "tbProjectAttributeValue");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbProjectAttributeValue");
            public static readonly Field SmallPhotoName = new Field("SmallPhotoName", "tbProjectAttributeValue");
            public static readonly Field SmallPhotoPath = new Field("SmallPhotoPath", "tbProjectAttributeValue");
            public static readonly Field Title = new Field("Title", "tbProjectAttributeValue");
        }
    }
}
