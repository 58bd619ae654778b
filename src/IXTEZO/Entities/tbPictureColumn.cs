// Entity for table tbPictureColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    [Serializable]
    public class tbPictureColumn : Entity
    {
        public const string Table = "tbPictureColumn";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// ParentID takes any int; nothing in this class checks that it names an existing row or
        /// differs from ID, so a row may point to itself.
        /// </summary>
        public int ParentID { get { return Get<int>("ParentID"); } set { Set("ParentID", value); } }
        public string Path { get { return Get<string>("Path"); } set { Set("Path", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Every Get/Set key above has a Field here with the same text; a new column needs both, or
        /// the property and queries built from _ name different columns.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbPictureColumn";
            /// <summary>
            /// All uses "*" rather than a real column, so it matches no property and stands for the
            /// whole row.
            /// </summary>
            public static readonly Field All = new Field("*", "tbPictureColumn");
            public static readonly Field ID = new Field("ID", "tbPictureColumn");
            public static readonly Field Enable = new Field("Enable", "tbPictureColumn");
            public static readonly Field InputTime = new Field("InputTime", "tbPictureColumn");
            public static readonly Field OrderID = new Field("OrderID", "tbPictureColumn");
            public static readonly Field ParentID = new Field("ParentID", "tbPictureColumn");
            public static readonly Field Path = new Field("Path", "tbPictureColumn");
            public static readonly Field Title = new Field("Title", "tbPictureColumn");
        }
    }
}
