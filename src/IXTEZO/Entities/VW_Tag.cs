// Entity for view VW_Tag.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed access to rows of the VW_Tag view. Properties read and write by column key through Get
    /// and Set, and the nested class _ repeats those keys as Field objects for queries.
    /// </summary>
    [Serializable]
    public class VW_Tag : Entity
    {
        public const string Table = "VW_Tag";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string ColumnName { get { return Get<string>("ColumnName"); } set { Set("ColumnName", value); } }
        /// <summary>
        /// The key "isTop" keeps its lowercase first letter and must match the isTop Field below.
        /// </summary>
        public bool isTop { get { return Get<bool>("isTop"); } set { Set("isTop", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }

        /// <summary>
        /// Field objects bound to "VW_Tag"; "*" in the first entry names every column.
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_Tag";
            public static readonly Field All = new Field("*", "VW_Tag");
            public static readonly Field ID = new Field("ID", "VW_Tag");
            public static readonly Field ColumnName = new Field("ColumnName", "VW_Tag");
            public static readonly Field isTop = new Field("isTop", "VW_Tag");
            public static readonly Field Title = new Field("Title", "VW_Tag");
            public static readonly Field URL = new Field("URL", "VW_Tag");
        }
    }
}
