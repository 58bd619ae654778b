// Entity for view VW_Video.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Typed access to rows of the VW_Video view. Each property maps to one column through the
    /// inherited Get and Set. The nested class _ offers the same columns as Field objects for
    /// building queries.
    /// </summary>
    [Serializable]
    public class VW_Video : Entity
    {
        /// <summary>
        /// Same literal as _.TableName; both have to change together.
        /// </summary>
        public const string Table = "VW_Video";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string ColumnName { get { return Get<string>("ColumnName"); } set { Set("ColumnName", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string KeyName { get { return Get<string>("KeyName"); } set { Set("KeyName", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        /// <summary>
        /// ShowMode is an int. Nothing in this class gives meaning to its values, so it just passes
        /// through Get&lt;int&gt; and Set.
        /// </summary>
        public int ShowMode { get { return Get<int>("ShowMode"); } set { Set("ShowMode", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// One Field per property, each paired with "VW_Video".
        /// </summary>
        public static class _
        {
            public const string TableName = "VW_Video";
            /// <summary>
            /// "*" stands for every column of the view.
            /// </summary>
            public static readonly Field All = new Field("*", "VW_Video");
            public static readonly Field ID = new Field("ID", "VW_Video");
            public static readonly Field ColumnName = new Field("ColumnName", "VW_Video");
            public static readonly Field Enable = new Field("Enable", "VW_Video");
            public static readonly Field InputTime = new Field("InputTime", "VW_Video");
            public static readonly Field KeyName = new Field("KeyName", "VW_Video");
            public static readonly Field ShortDesc = new Field("ShortDesc", "VW_Video");
            public static readonly Field ShowMode = new Field("ShowMode", "VW_Video");
            public static readonly Field Title = new Field("Title", "VW_Video");
        }
    }
}
