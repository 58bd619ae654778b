// Entity for table tbProjectAttributeColumn.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Row object for tbProjectAttributeColumn. It carries display settings such as ControlType,
    /// ShowMode and ShowHelp, and two text columns, TxtValues and ValueList, each stored under its
    /// column name in the Entity store.
    /// </summary>
    [Serializable]
    public class tbProjectAttributeColumn : Entity
    {
        /// <summary>
        /// Callers compile this constant into their own code. Keep it equal to _.TableName and to
        /// the table string in every Field.
        /// </summary>
        public const string Table = "tbProjectAttributeColumn";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// ControlType is a free string. This class accepts any value and does not limit it to a
        /// known set.
        /// </summary>
        public string ControlType { get { return Get<string>("ControlType"); } set { Set("ControlType", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// isCommend, isTop, Enable and ShowHelp are bool, so they read only as true or false.
        /// </summary>
        public bool isCommend { get { return Get<bool>("isCommend"); } set { Set("isCommend", value); } }
        public bool isTop { get { return Get<bool>("isTop"); } set { Set("isTop", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// ParentID is an int with no check here that it refers to an existing row. A value of 0 or
        /// a negative number is stored unchanged.
        /// </summary>
        public int ParentID { get { return Get<int>("ParentID"); } set { Set("ParentID", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public bool ShowHelp { get { return Get<bool>("ShowHelp"); } set { Set("ShowHelp", value); } }
        /// <summary>
        /// ShowMode is an int with no range check, so every int value reaches the store as given.
        /// </summary>
        public int ShowMode { get { return Get<int>("ShowMode"); } set { Set("ShowMode", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        /// <summary>
        /// TxtValues and ValueList are plain strings. Any separator or list format inside them is
        /// neither enforced nor parsed here.
        /// </summary>
        public string TxtValues { get { return Get<string>("TxtValues"); } set { Set("TxtValues", value); } }
        public string ValueList { get { return Get<string>("ValueList"); } set { Set("ValueList", value); } }

        /// <summary>
        /// Static column descriptors for this table, created once and shared.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbProjectAttributeColumn";
            /// <summary>
            /// All names "*", the SQL wildcard for every column, rather than a single column.
            /// </summary>
            public static readonly Field All = new Field("*", "tbProjectAttributeColumn");
            public static readonly Field ID = new Field("ID", "tbProjectAttributeColumn");
            public static readonly Field ControlType = new Field("ControlType", "tbProjectAttributeColumn");
            public static readonly Field Enable = new Field("Enable", "tbProjectAttributeColumn");
            public static readonly Field InputTime = new Field("InputTime", "tbProjectAttributeColumn");
            public static readonly Field isCommend = new Field("isCommend", "tbProjectAttributeColumn");
            public static readonly Field isTop = new Field("isTop", "tbProjectAttributeColumn");
            public static readonly Field OrderID = new Field("OrderID", "tbProjectAttributeColumn");
            public static readonly Field ParentID = new Field("ParentID", "tbProjectAttributeColumn");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbProjectAttributeColumn");
            public static readonly Field ShowHelp = new Field("ShowHelp", "tbProjectAttributeColumn");
            public static readonly Field ShowMode = new Field("ShowMode", "tbProjectAttributeColumn");
            public static readonly Field Title = new Field("Title", "tbProjectAttributeColumn");
            public static readonly Field TxtValues = new Field("TxtValues", "tbProjectAttributeColumn");
            /// <summary>
            /// Each entry repeats "tbProjectAttributeColumn" as a literal, so renaming the table
            /// means editing every line here too.
            /// </summary>
            public static readonly Field ValueList = new Field("ValueList", "tbProjectAttributeColumn");
        }
    }
}
