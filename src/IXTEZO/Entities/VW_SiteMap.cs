// Entity for view VW_SiteMap.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps rows of the VW_SiteMap view onto typed properties. Each property reads and writes its
    /// value through the inherited Get and Set, using a column name written as a string. The nested
    /// class _ holds matching Field objects, so queries can name the same columns without retyping
    /// the strings. A property and its Field must spell the column the same way for both paths to
    /// agree.
    /// </summary>
    [Serializable]
    public class VW_SiteMap : Entity
    {
        /// <summary>
        /// Holds the same string as _.TableName; nothing ties the two together, so renaming the
        /// view means changing both.
        /// </summary>
        public const string Table = "VW_SiteMap";

        /// <summary>
        /// The string passed to Get and Set, not the property name, decides which column is
        /// touched. For example, ID reads the "ID" column and returns it as int through
        /// Get&lt;int&gt;, while Title uses the "Title" key.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string ChangeFreq { get { return Get<string>("ChangeFreq"); } set { Set("ChangeFreq", value); } }
        public string ColumnName { get { return Get<string>("ColumnName"); } set { Set("ColumnName", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string Priority { get { return Get<string>("Priority"); } set { Set("Priority", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }

        /// <summary>
        /// Nested static class named _, so field references read as VW_SiteMap._.Title. Each Field
        /// pairs a column name with the view name.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_SiteMap";
            /// <summary>
            /// Uses "*" as the column name, the SQL wildcard for every column of the view.
            /// </summary>
            public static readonly Field All = new Field("*", "VW_SiteMap");
            public static readonly Field ID = new Field("ID", "VW_SiteMap");
            public static readonly Field ChangeFreq = new Field("ChangeFreq", "VW_SiteMap");
            public static readonly Field ColumnName = new Field("ColumnName", "VW_SiteMap");
            public static readonly Field Enable = new Field("Enable", "VW_SiteMap");
            public static readonly Field InputTime = new Field("InputTime", "VW_SiteMap");
            public static readonly Field OrderID = new Field("OrderID", "VW_SiteMap");
            public static readonly Field Priority = new Field("Priority", "VW_SiteMap");
            public static readonly Field Title = new Field("Title", "VW_SiteMap");
            public static readonly Field URL = new Field("URL", "VW_SiteMap");
        }
    }
}
