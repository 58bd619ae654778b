// Entity for table tbPicture.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    [Serializable]
    public class tbPicture : Entity
    {
        /// <summary>
        /// Table is a const, so its text is copied into every assembly that reads it when that
        /// assembly is compiled; changing it needs those callers rebuilt, and it must match
        /// _.TableName.
        /// </summary>
        public const string Table = "tbPicture";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string Path { get { return Get<string>("Path"); } set { Set("Path", value); } }
        /// <summary>
        /// ContentSize is an int, so it holds at most 2,147,483,647; a size past that cannot be
        /// stored through this property.
        /// </summary>
        public int ContentSize { get { return Get<int>("ContentSize"); } set { Set("ContentSize", value); } }
        public int Revision { get { return Get<int>("Revision"); } set { Set("Revision", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }

        /// <summary>
        /// Each Field below is built once, when _ is first used, and then shared by every caller;
        /// readonly stops the references from being replaced.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbPicture";
            /// <summary>
            /// All pairs "*" with the table name to stand for every column at once; no property
            /// reads or writes it.
            /// </summary>
            public static readonly Field All = new Field("*", "tbPicture");
            public static readonly Field ID = new Field("ID", "tbPicture");
            public static readonly Field ColumnID = new Field("ColumnID", "tbPicture");
            public static readonly Field Title = new Field("Title", "tbPicture");
            public static readonly Field Path = new Field("Path", "tbPicture");
            public static readonly Field ContentSize = new Field("ContentSize", "tbPicture");
            public static readonly Field Revision = new Field("Revision", "tbPicture");
            public static readonly Field OrderID = new Field("OrderID", "tbPicture");
            public static readonly Field Enable = new Field("Enable", "tbPicture");
            public static readonly Field InputTime = new Field("InputTime", "tbPicture");
        }
    }
}
