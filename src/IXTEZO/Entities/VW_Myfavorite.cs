// Entity for view VW_Myfavorite.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed wrapper over one row of VW_Myfavorite. It pairs a folder name, a title and a URL with
    /// the UserID and ColumnID integers. Every value is read and written through the inherited Get
    /// and Set under a key equal to the property name.
    /// </summary>
    [Serializable]
    public class VW_Myfavorite : Entity
    {
        public const string Table = "VW_Myfavorite";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string FolderName { get { return Get<string>("FolderName"); } set { Set("FolderName", value); } }
        /// <summary>
        /// InputTime is typed DateTime and read through Get&lt;DateTime&gt;, so the property
        /// exposes a non-nullable value.
        /// </summary>
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }
        /// <summary>
        /// UserID and ColumnID are plain ints stored as given. Nothing in this class checks that
        /// they refer to an existing user or column.
        /// </summary>
        public int UserID { get { return Get<int>("UserID"); } set { Set("UserID", value); } }
        public int ColumnID { get { return Get<int>("ColumnID"); } set { Set("ColumnID", value); } }

        /// <summary>
        /// Every Field is built as (column name, view name) in that order. All is the only entry
        /// whose name is "*" rather than a column.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_Myfavorite";
            public static readonly Field All = new Field("*", "VW_Myfavorite");
            public static readonly Field ID = new Field("ID", "VW_Myfavorite");
            public static readonly Field FolderName = new Field("FolderName", "VW_Myfavorite");
            public static readonly Field InputTime = new Field("InputTime", "VW_Myfavorite");
            public static readonly Field Title = new Field("Title", "VW_Myfavorite");
            public static readonly Field URL = new Field("URL", "VW_Myfavorite");
            public static readonly Field UserID = new Field("UserID", "VW_Myfavorite");
            public static readonly Field ColumnID = new Field("ColumnID", "VW_Myfavorite");
        }
    }
}
